/*
 * Loads a point cloud from a PCD file into arrays of positions and colours in OpenGL coordinates.
 * It can also thin the points by distance and cache the thinned result as a new PCD file.
 * ParsePcdFile drives the work: it picks either an existing cached stepped file or the original,
 * opens it with OpenPcdStream, reads the header with ParsePcdHeader, then pulls one point at a
 * time with ParsePcdData. When stepping, each kept point's raw record goes to a temporary file
 * through WritePcdBinary, and CreatePointsStepPcd then writes a fresh header plus those records to
 * the cache file. The step interval is static, so every instance shares it through SetPcdStep.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using OpenTK;
using OpenTK.Graphics.OpenGL;

using Owl.Walker.Data;
using Owl.Walker.DrawParameters;

namespace Owl.Walker.Data
{
	/// <summary>
	/// 点群(PCDファイル)
	/// </summary>
	public class PointCloud
	{

      /// <summary>
      /// PCDをステップ化するときのPCD間隔[m]。
      /// </summary>
      /// <remarks>
      /// 無効にしたいときは0以下かFloat.NaNを設定する。
      /// </remarks>
      static float _pcdStep;

      /// <summary>
      /// 点群ファイル名
      /// </summary>
      public string PcdFilename
      {
         get;
         private set;
      }

      /// <summary>
      /// PCDヘッダーの点群数
      /// </summary>
      public int NumValidData
      {
         get;
         private set;
      }

      /// <summary>
      /// 点群データ
      /// </summary>
      public Vector3[] Points
      {
         get;
         private set;
      }

      /// <summary>
      /// 点群の色
      /// </summary>
      public ByteColor[] Colors
      {
         get;
         private set;
      }

      /// <summary>
      /// PCデータの読み込みに成功したら、True。
      /// 失敗していたら、False。
      /// </summary>
      public bool ReadPcd
      {
         get;
         private set;
      }

      /// <summary>
      /// ステップ化したPCDを作成したら、True。
      /// 作成していなければ、False。
      /// </summary>
      public bool CreateStepPcd
      {
         get;
         private set;
      }

		/// <summary>
		/// 指定されたパスから、点群を作成する。
		/// </summary>
		/// <param name="filename">PCDファイルのフルパス</param>
		public PointCloud(string filename)
		{
         //> PCDファイルの読み込み
         ParsePcdFile(filename);
		}

		/// <summary>
		/// PCDファイルのパースを行う
		/// </summary>
		public void ParsePcdFile(string filename)
		{
			// Both names stay empty unless stepping is active, and only the stepping path uses
			// them.
			string cachename = "";
			string tempname = "";
			FileStream tempStream = null;

			this.CreateStepPcd = false;

			//> ステップ化の判定
			bool doStep = PointCloud._pcdStep > 0f;

			// Stepping happens only for a strictly positive interval; zero, negatives and NaN all
			// compare false here and disable it.
			if ( doStep )
			{
				//> ステップ化した点群ファイル名
				cachename = PointCloud.CreateStepPcdFileName(filename);
				// The temp name is the cache name plus a fixed suffix, so both files land in the
				// same directory.
				tempname = cachename + StringResources.GetString(18576);

				// An existing cache file for this interval is loaded instead of the original and
				// is not thinned again.
				if ( File.Exists(cachename) )
				{
					filename = cachename;

					//> 1度以上ステップ化したPCDは、ステップ化の必要なし
					PointCloud.SetPcdStep(0f);
					// SetPcdStep(0) resets the shared static interval, so every later PointCloud
					// in the process also skips stepping until SetPcdStep is called again.
					doStep = false;
				}
				else
				{
					//> ステップ化した点群の一時ファイル
					tempStream = new FileStream(tempname, FileMode.Create);
				}
			}

			// Records the file actually read, which is the cache path when one was found.
			this.PcdFilename = filename;

			//> PCDファイル読込
			Stream stream = PointCloud.OpenPcdStream(filename);

			// When stepping, points go only to the temp file, so these lists stay empty and Points
			// and Colors end up as empty arrays.
			List<Vector3> vertexPos = new List<Vector3>();
			List<ByteColor> vertexCol = new List<ByteColor>();
			int numRead = 0;
			bool bPcdBinary = true;	//PCDファイル内データのバイナリ判定
			// Reference point for the distance filter; because it starts at the origin, a first
			// point within one step of the origin is dropped.
			Vector3 lastPos = Vector3.Zero;
			int numPoints = 0;

			// Assumed successful until an exception in the read below clears it.
			this.ReadPcd = true;

			try
			{
				//> ヘッダーの解析
				PointCloud.ParsePcdHeader(ref stream, out numPoints, out bPcdBinary);
				// Declared point count from the header; the loop stops once this many points have
				// been accepted.
				this.NumValidData = numPoints;

				while ( stream.Position < stream.Length )
				{
					Vector3 position;
					ByteColor color;

					//> 点群データの取得
					byte[] buffer = PointCloud.ParsePcdData(bPcdBinary, ref stream, out position, out color);

					//> PCDの点群ステップ化
					if ( doStep )
					{
						// The effective threshold is the configured interval scaled by a constant
						// from the resource table, compared against the straight-line distance in
						// OpenGL coordinates.
						float step = PointCloud._pcdStep * ResourceArrays.GetSingle(4);
						Vector3 diff = Vector3.Subtract(position, lastPos);

						//> lastPosから離れていない点は使わない
						if ( diff.Length <= step )
						{
							// Skipped points do not move lastPos, so each point is measured
							// against the last kept one. Example: with threshold 1 and points at x
							// = 0.5, 0.9, 1.2, only 1.2 is kept.
							continue;
						}

						lastPos = position;
					}

					if ( doStep == false )
					{
						vertexPos.Add(position);
						vertexCol.Add(color);
					}

					// Only accepted points are counted, so when thinning, the loop usually runs to
					// the end of the stream, and numRead becomes the point count written into the
					// new header.
					numRead += 1;

					if ( doStep )
					{
						//> ステップ化した点を一時ファイルへ書き込む
						Stream tempWork = tempStream;
						// The raw source record is written, not the converted position, so the
						// cached file keeps the source's axis order and data format.
						PointCloud.WritePcdBinary(buffer, bPcdBinary, ref tempWork);
					}

					if ( numRead >= this.NumValidData )
					{
						break;
					}
				}
			}
			catch
			{
				// Any failure lands here, including a missing file, because the null stream throws
				// on the first header read. The error dialog is shown and ReadPcd becomes false.
				this.ReadPcd = false;
				FormMain.ShowReadFileError(FormMain.eReadFileType.Pcd);
			}

			// Missing file: only the temp stream needs closing, and Points and Colors are not
			// assigned by this call.
			if ( stream == null )
			{
				if ( tempStream != null )
				{
					tempStream.Close();
				}
				return;
			}

			stream.Close();

			if ( doStep )
			{
				tempStream.Close();
			}

			// PCDステップ実施時
			if ( doStep && this.ReadPcd )
			{
				// The new header's data type mirrors the source format, because the copied records
				// are in that same format.
				string dataType = bPcdBinary ? StringResources.GetString(18572) : StringResources.GetString(18582);

				//Save点群
				CreatePointsStepPcd( cachename, tempname, numRead, dataType );

				this.CreateStepPcd = true;
			}

			//> 配列へ格納する。
			this.Points = vertexPos.ToArray();

			this.Colors = vertexCol.ToArray();
		}

      /// <summary>
      /// PCDファイルを開く
      /// </summary>
      /// <param name="filename">PCDファイル名</param>
      /// <returns>ファイルがなければ、null</returns>
      private static Stream OpenPcdStream(string filename)
      {
         Stream stream;
         FileInfo fi;
         float fileSize;

         if (File.Exists(filename) == false)
         {
            return null;
         }

         fi = new FileInfo(filename);
         // The file length, divided three times by the same constant, gives a size in a larger
         // unit that is compared with the threshold below.
         fileSize = fi.Length / ResourceArrays.GetSingle(5) / ResourceArrays.GetSingle(5) / ResourceArrays.GetSingle(5);

         if ( fileSize >= ResourceArrays.GetSingle(6) )
         {
            // Files at or above the threshold are streamed from disk; smaller ones are read wholly
            // into memory.
            stream = new FileStream(filename, FileMode.Open);
         }
         else
         {
            //> サイズが小さい場合はメモリ上に読み込む
            stream = new MemoryStream(File.ReadAllBytes(filename));
         }

         return stream;
      }

      /// <summary>
      /// PCDの書式を解析し点群数を返す
      /// ※Close処理はしない。
      /// </summary>
      /// <param name="stream"></param>
      /// <param name="numPoints">POINTSの点群数</param>
      /// <param name="isBinary">読んだデータがバイナリフォーマットならTrue</param>
      private static void ParsePcdHeader(
                                 ref Stream stream, 
                                 out int numPoints,
                                 out bool isBinary )
      {
         numPoints = 0;
         isBinary = true;

         // Each header line must fit in this buffer.
         byte[] buffer = new byte[ResourceArrays.GetInt32(5)];
         bool isHeader = true;

         // Lines are read until the data-type key appears; that line ends the header and leaves
         // the stream at the first point record.
         while ( isHeader )
         {
            int length = 0;
            int value;

            //> 1行分読み込む
            do
            {
               value = stream.ReadByte();
               buffer[length] = (byte)value;
               length += 1;
            } while ( value != '\n' );

            // Tokens are split on single spaces, so the first token is the key and the second is
            // its value.
            string line = Encoding.ASCII.GetString(buffer, 0, length);
            string[] vertex = line.Split(new char[] { ' ' });
            string key = vertex[0].Trim();

            // Point-count line: a non-integer value throws, and ParsePcdFile treats that as a read
            // failure.
            if ( key == StringResources.GetString(18557) )
            {
               int number = 0;

               if ( int.TryParse( vertex[1].Trim(), out number ) == false )
               {
                  throw new Exception( StringResources.GetString(18616) );
               }

               numPoints = number;
            }
            else if ( key == StringResources.GetString(18563) )
            {
               // The data counts as binary only when the value matches the binary keyword exactly;
               // anything else is read as text.
               isBinary = vertex[1].Trim() == StringResources.GetString(18572);
               isHeader = false;
            }
         }
      }

      /// <summary>
      /// 点群データを1点分読み込む
      /// </summary>
      /// <param name="isBinary">バイナリフォーマットならTrue</param>
      /// <param name="stream"></param>
      /// <param name="vertexPos">座標</param>
      /// <param name="vertexCol">色</param>
      /// <returns>読み込んだデータ</returns>
      private static Byte[] ParsePcdData(
                              bool isBinary,
                              ref Stream stream,
                              out Vector3 vertexPos, 
                              out ByteColor vertexCol  )
      {
         float x, y, z;
         byte red, green, blue, alpha;
         byte[] data;
         byte[] buffer = new byte[ResourceArrays.GetInt32(5)];
         string line = "";

         if ( isBinary )
         {
            //--> バイナリデータ読込み(4byte*3座標+4byte色) <--
            stream.Read(buffer, 0, 16);

            // A binary record is 16 bytes: three 4-byte floats at offsets 0, 4 and 8, then colour
            // bytes at 12, 13 and 14 holding blue, green and red.
            x = BitConverter.ToSingle(buffer, 0);
            y = BitConverter.ToSingle(buffer, 4);
            z = BitConverter.ToSingle(buffer, 8);

            int colorPos = 12;
            alpha = 255;
            red = buffer[colorPos + 2];
            green = buffer[colorPos + 1];
            blue = buffer[colorPos];

            // The whole working buffer is returned, but WritePcdBinary copies only its first 16
            // bytes.
            data = buffer;
         }
         else
         {
            //--> テキストファイルの場合 <--
            int length = 0;
            int value;

            // Reads one text line including its newline, stopping early at the end of the stream.
            do
            {
               value = stream.ReadByte();
               if ( value < 0 ) break;
               buffer[length] = (byte)value;
               length += 1;
            } while ( value != '\n' );

            line = Encoding.ASCII.GetString(buffer, 0, length);

            string[] vertex = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // Empty tokens are removed, so runs of spaces collapse and the first three tokens are
            // x, y and z in file order.
            x = float.Parse(vertex[0]);
            y = float.Parse(vertex[1]);
            z = float.Parse(vertex[2]);

            // The fourth token is cut at a separator character, and its first part is parsed as a
            // packed integer colour. Example: 1223476 (0x12AB34) gives red 18, green 171 and blue
            // 52.
            string[] rgbItems = vertex[3].Split(new char[] { (char)ResourceArrays.GetInt32(12) });
            int rgb = int.Parse(rgbItems[0]);
            int r = (rgb & 0xFF0000) >> 16;
            int g = (rgb & 0xFF00) >> 8;
            int b = rgb & 0xFF;

            alpha = 255;
            red = (byte)r;
            green = (byte)g;
            blue = (byte)b;

            // The text line, newline included, is kept as the record to copy into a stepped file.
            data = Encoding.ASCII.GetBytes(line);
         }

         //> 赤成分がない場合は色を補正する
         if ( red == 0 )
         {
            // Points with no red get a brightened, bluish tint, and the later steps use the
            // already updated green. Example: green 100 and blue 40 give green 177, blue 64 and
            // red 44.
            green = (byte)(green + (255 - green) / 2);
            blue = (byte)(blue / 2 + green / 4);
            red = (byte)(green / 4);
         }

         vertexPos = PointCloud.ConvertVec3(new Vector3(x, y, z));
         vertexCol = new ByteColor(red, green, blue, alpha);

         return data;
      }

		/// <summary>
		/// 読み込んだ点群データを書き込む
		/// </summary>
		private static void WritePcdBinary( Byte[] buffer, bool isBinary, ref Stream stream )
		{
			// Binary records are always written as 16 bytes whatever the buffer size; text records
			// are written as the whole line.
			if (isBinary)
			{
				stream.Write(buffer, 0, 16);
			}
			else
			{
				stream.Write(buffer, 0, buffer.Length);
			}
		}

      /// <summary>
      /// デカルト座標系（右手系）→座標変換→OpenGL座標系（右手系）に変換する
      /// </summary>
      /// <param name="vertexPos"></param>
      /// <returns></returns>
		private static Vector3 ConvertVec3( Vector3 vertexPos)
		{
			// Source Z becomes OpenGL Y, and source Y becomes negative OpenGL Z. Example: (1, 2,
			// 3) becomes (1, 3, -2).
			return new Vector3((float)vertexPos.X, (float)vertexPos.Z, -(float)vertexPos.Y);
		}

		/// <summary>
		/// ステップ化したPCDファイルを保存する
		/// </summary>
		/// <param name="filename">ステップ化したPCDファイル名</param>
		/// <param name="tempname">点群データの一時ファイル名</param>
		/// <param name="numPoints">点群数</param>
		/// <param name="dataType">データ形式</param>
		private void CreatePointsStepPcd( string filename, string tempname, int numPoints, string dataType )
		{
			// FileMode.Create overwrites any existing file at the cache path.
			FileStream output = new FileStream(filename, FileMode.Create);

			//> ヘッダーの作成
			StringBuilder header = new StringBuilder();
			header.Append(StringResources.GetString(18592));
			header.Append(StringResources.GetString(18698));
			header.Append(StringResources.GetString(18754));
			header.Append(StringResources.GetString(18773));
			header.Append(StringResources.GetString(18776));
			header.Append(StringResources.GetString(18716));
			// The accepted point count fills two header fields, and the data type is appended
			// last.
			header.AppendFormat(StringResources.GetString(18682), numPoints);
			header.Append(StringResources.GetString(18659));
			header.Append(StringResources.GetString(18736));
			header.AppendFormat(StringResources.GetString(18678), numPoints);
			header.AppendFormat(StringResources.GetString(18693), dataType);

			byte[] headerBytes = Encoding.ASCII.GetBytes(header.ToString());
			output.Write(headerBytes, 0, headerBytes.Length);

			//> 一時ファイルの点群データを追加
			FileStream input = new FileStream(tempname, FileMode.Open);
			// Appends the temporary records after the header; the temp file is deleted only after
			// both streams are closed.
			input.CopyTo(output);
			input.Close();
			output.Close();

			File.Delete(tempname);
		}

		/// <summary>
		/// PCDのステップ化した名称を取得する
		/// </summary>
		/// <param name="originalPcdFileName">オリジナルのPCDファイル名</param>
		/// <returns>ステップ化したPCDファイル</returns>
		public static string CreateStepPcdFileName( string originalPcdFileName )
		{
			string stepPcdFileName;

			//> ファイル名変更
			if ( !(PointCloud._pcdStep < 0f) )
			{
				string cached_dir = Path.GetDirectoryName( originalPcdFileName );
				string cached_file = Path.GetFileNameWithoutExtension( originalPcdFileName );
				string cached_ext = Path.GetExtension( originalPcdFileName );

				// Joins the directory, a fixed separator, the base name, another fixed piece, the
				// interval and the original extension. The interval is formatted with the current
				// culture, so 0.5 may appear as 0,5 in some locales.
				stepPcdFileName = string.Concat( cached_dir, StringResources.GetString(18805), cached_file,
					StringResources.GetString(18803), PointCloud._pcdStep, cached_ext );

			}
			else
			{
				//> ファイル名を変更しない
				stepPcdFileName = originalPcdFileName;
			}

			return stepPcdFileName;
		}

      /// <summary>
      /// PCDをステップ化するときのPCD間隔[m]を設定する。
      /// </summary>
      /// <remarks>
      /// ステップ化しない時は、Float.NaNを設定する。
      /// </remarks>
      /// <param name="pcdStep">PCD間隔[m]</param>
      public static void SetPcdStep( float pcdStep )
      {
         // Affects every PointCloud created afterwards; ParsePcdFile itself resets it to 0 when it
         // finds a cache file.
         PointCloud._pcdStep = pcdStep;
      }
	}

}
