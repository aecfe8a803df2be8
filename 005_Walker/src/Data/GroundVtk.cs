/*
 * Parses a line-based text mesh in the constructor: a "CELLS" block becomes vertex positions with
 * one fixed color, and a "LINES" block becomes index pairs that outline each triangle. ReadFile
 * runs a small state machine, where a header line sets the mode and the row count and the
 * following lines are consumed as one block. Points and Colors stay null without a CELLS header,
 * and Indices stays null without a LINES header. CheckReadGroundVtkData reports whether all three
 * were filled. LineColor is static and shared by every instance, and nothing here assigns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using OpenTK;

namespace Owl.Walker.Data
{
    /// <summary>
    /// 地盤データ(*.vtk)クラス
    /// </summary>
    public class GroundVtk
    {
        /// <summary>
        /// 三角形の頂点座標
        /// </summary>
        private OpenTK.Vector3[] vtkPoints;

        /// <summary>
        /// 色情報
        /// </summary>
        private ByteColor[] vtkColors;

        /// <summary>
        /// 線分の頂点インデックス
        /// </summary>
        private int[] vtkIndices;

        /// <summary>
        /// 線の色
        /// </summary>
        private static ByteColor vtkLineColor;

        /// <summary>
        /// 地盤データの頂点座標
        /// </summary>
        public Vector3[] Points { get { return vtkPoints; } private set { vtkPoints = value; } }

        /// <summary>
        /// 地盤データの色情報
        /// </summary>
        public ByteColor[] Colors { get { return vtkColors; } private set { vtkColors = value; } }

        /// <summary>
        /// 地盤データの線分インデックス
        /// </summary>
        public int[] Indices { get { return vtkIndices; } private set { vtkIndices = value; } }

        /// <summary>
        /// 線色
        /// </summary>
        public static ByteColor LineColor { get { return vtkLineColor; } set { vtkLineColor = value; } }

        public GroundVtk(string vtkfilename)
        {
            ReadFile(vtkfilename);
        }

        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <param name="filename">ファイル名</param>
        private void ReadFile(string filename)
        {
            // Header lines are split without RemoveEmptyEntries, so the count must follow its
            // keyword after exactly one space.
            char[] sepalator = new char[] { ' ' };
            bool isReading = false;
            int readMode = -1;
            int numPoints = 0;
            int numPolygons = 0;

            using (StreamReader textFile = File.OpenText(filename))
            {
                while (!textFile.EndOfStream)
                {
                    // The trimmed line is kept because, right after a header, it serves as the
                    // first data row of the block.
                    string textLine = textFile.ReadLine().Trim();
                    string[] params_ = textLine.Split(sepalator);

                    // Outside a block, only lines starting with CELLS or LINES matter, and every
                    // other line, including blank ones, is skipped.
                    if (!isReading) // vtkデータ読み取り中じゃない場合
                    {
                        switch (params_[0].Trim())
                        {
                            case "CELLS":
                                readMode = 1;
                                // The header count sizes both arrays, so "CELLS 3" allocates three
                                // points and three colors.
                                numPoints = int.Parse(params_[1].Trim());
                                Points = new Vector3[numPoints];
                                Colors = new ByteColor[numPoints];
                                isReading = true;
                                break;
                            case "LINES":
                                readMode = 2;
                                numPolygons = int.Parse(params_[1].Trim());
                                isReading = true;
                                break;
                        }
                        // Skips parsing the header itself as data, so the next line read at the
                        // top of the loop becomes row 0 of the block.
                        continue;
                    }

                    switch (readMode)
                    {
                        case 1:// 頂点情報
                            for (int i = 0; i < numPoints; i++)
                            {
                                // Row 0 is the line already read at the loop top, and later rows
                                // are read here directly, so the whole block is consumed in one
                                // pass and must have at least the announced number of lines.
                                if (i != 0)
                                {
                                    textLine = textFile.ReadLine();
                                }
                                params_ = textLine.Split(sepalator, StringSplitOptions.RemoveEmptyEntries);

                                // Maps file (x, y, z) to (x/4, z/4, -y/4), so "8 4 12" becomes (2,
                                // 3, -1). HosoriXML.ConvertPos applies the same mapping to its
                                // points.
                                Points[i] = new Vector3(float.Parse(params_[0]) / 4.0f, float.Parse(params_[2]) / 4.0f, -float.Parse(params_[1]) / 4.0f);
                                // Every vertex gets the same color, with alpha left at its default
                                // of 255.
                                Colors[i] = new ByteColor(0x2e, 0x45, 0x55);
                            }
                            isReading = false;
                            break;
                        case 2:// 要素情報
                            List<int> indexList = new List<int>();
                            for (int i = 0; i < numPolygons; i++)
                            {
                                if (i != 0)
                                {
                                    textLine = textFile.ReadLine();
                                }
                                params_ = textLine.Split(sepalator, StringSplitOptions.RemoveEmptyEntries);

                                // The first token of each row is not used, and tokens 1 to 3 are
                                // read as the triangle's vertex indices.
                                int vertex0 = int.Parse(params_[1]);
                                int vertex1 = int.Parse(params_[2]);
                                int vertex2 = int.Parse(params_[3]);

                                // A row with any negative index is dropped, so Indices can hold
                                // fewer than six entries per announced row.
                                if (vertex0 < 0 || vertex1 < 0 || vertex2 < 0) continue;

                                // Each triangle becomes three segments (v0,v1), (v1,v2) and
                                // (v2,v0), so the row "3 0 1 2" adds 0,1,1,2,2,0.
                                indexList.Add(vertex0);
                                indexList.Add(vertex1);
                                indexList.Add(vertex1);
                                indexList.Add(vertex2);
                                indexList.Add(vertex2);
                                indexList.Add(vertex0);
                            }
                            // Assigned even when every row was dropped, giving an empty array
                            // rather than null.
                            Indices = indexList.ToArray();
                            isReading = false;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 読み込んだ地盤データをチェックする
        /// </summary>
        public bool CheckReadGroundVtkData()
        {
            bool isRead = true;
            // Stays true only if both a CELLS and a LINES block were read.
            isRead &= (Points != null) == true;
            isRead &= (Colors != null) == true;
            isRead &= (Indices != null) == true;
            return isRead;
        }
    }
}
