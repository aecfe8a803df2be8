/*
 * Defines the XML shape Hosori, then HosoriItems, then HosoriItem, where each item holds a
 * RyubokuId and a list of TakasaChokei entries with measurements and a position. readHosoriFile
 * deserializes hosori.xml from a given folder and returns null on any failure. ConvertPos then
 * rewrites the positions and Chokei in place into the same scaled, axis-swapped space that
 * GroundVtk uses for its points. The expected order is to read, check for null, and then convert
 * once.
 */
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;

using System.IO;

namespace Owl.Walker.Data
{
    /// <summary>
    /// 細掘削XMLの最上位要素(Hosori)を定義したクラス
    /// </summary>
    [System.Xml.Serialization.XmlRoot("Hosori")]
    public class Hosori
    {
        /// <summary>
        /// 細掘削ジョブの一つ一つを定義
        /// </summary>
        private List<HosoriItem> hosoriItmes;

        /// <summary>
        /// Hosoriタグ下のHosoriItemタグ郡を定義
        /// </summary>
        [XmlArray("HosoriItems")]
        [XmlArrayItem("HosoriItem")]
        public List<HosoriItem> HosoriItems
        {
            get { return hosoriItmes; }
            set { hosoriItmes = value; }
        }
    }

    /// <summary>
    /// 細掘削ジョブ用のクラス
    /// </summary>
    public class HosoriItem
    {
        /// <summary>
        /// 流木ID
        /// </summary>
        private int ryubokuId;

        /// <summary>
        /// 一つの流木IDに対し、複数の高さ＆傾斜チェック値を得る
        /// </summary>
        private List<TakasaChokei> takasaChokeis;

        /// <summary>
        /// 流木IDを取得設定する
        /// </summary>
        [XmlElement("RyubokuId")]
        public int RyubokuId
        {
            get { return ryubokuId; }
            set { ryubokuId = value; }
        }

        /// <summary>
        /// 高さ＆傾斜チェック要素を取得設定する
        /// TakasaChokeisタグ郡
        /// </summary>
        [XmlArray("TakasaChokeis")]
        [XmlArrayItem("TakasaChokei")]
        public List<TakasaChokei> TakasaChokeis
        {
            get { return takasaChokeis; }
            set { takasaChokeis = value; }
        }
    }

    /// <summary>
    /// 細掘削ジョブ内のTakasaChokeiタグのクラス
    /// </summary>
    public class TakasaChokei
    {
        private int takasa;

        private float chokei;

        private float jissokuChokei;

        private float x;

        private float y;

        private float z;

        /// <summary>
        /// 高さを取得設定する
        /// </summary>
        [XmlElement("Takasa")]
        public int Takasa
        {
            get { return takasa; }
            set { takasa = value; }
        }

        /// <summary>
        /// 傾斜チェック値を取得設定する
        /// </summary>
        [XmlElement("Chokei")]
        public float Chokei
        {
            get { return chokei; }
            set { chokei = value; }
        }

        /// <summary>
        /// 実測値を取得設定する
        /// </summary>
        [XmlElement("JissokuChokei")]
        public float JissokuChokei
        {
            get { return jissokuChokei; }
            set { jissokuChokei = value; }
        }

        /// <summary>
        /// X要素を取得設定する
        /// </summary>
        [XmlElement("X")]
        public float X
        {
            get { return x; }
            set { x = value; }
        }

        /// <summary>
        /// Y要素を取得設定する
        /// </summary>
        [XmlElement("Y")]
        public float Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Z要素を取得設定する
        /// </summary>
        [XmlElement("Z")]
        public float Z
        {
            get { return z; }
            set { z = value; }
        }
    }

    // 細掘削XMLを操作するメソッド郡
    public static class HosoriXML
    {
        /// <summary>
        /// 細掘削XMLファイル名
        /// </summary>
        public const string HOSORI_FILE_NAME = "hosori.xml";

        /// <summary>
        /// フォルダパス探索から細掘削XMLファイル読み込む
        /// </summary>
        /// <param name="folderPath">細掘削ジョブを含むフォルダパス</param>
        public static Hosori readHosoriFile(string folderPath)
        {
            StreamReader streamReader = null;
            // This empty instance is always overwritten, either by the deserialized result or by
            // null in the catch.
            Hosori hosori = new Hosori();
            // Only the folder varies, and the file name is always hosori.xml inside it.
            string hosoriPath = Path.Combine(folderPath, HOSORI_FILE_NAME);

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Hosori));
                streamReader = File.OpenText(hosoriPath);

                XmlReaderSettings settings = new XmlReaderSettings();
                // With DTDs prohibited and no resolver, a document containing a DOCTYPE throws and
                // ends in the catch, and no external resources are fetched.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                XmlReader xmlReader = XmlReader.Create(streamReader, settings);

                hosori = (Hosori)serializer.Deserialize(xmlReader);
                streamReader.Close();
            }
            catch
            {
                // A missing file, malformed XML or a wrong root all yield null instead of an
                // exception, so callers must check for null before ConvertPos.
                hosori = null;
            }

            return hosori;
        }

        /// <summary>
        /// Mutates the given object and returns that same object. Calling it twice scales and swaps
        /// the axes again. For example, X=8, Y=4, Z=12 and Chokei=6 become X=2, Y=3, Z=-1 and
        /// Chokei=1.5. Takasa and JissokuChokei are not touched.
        /// </summary>
        public static Hosori ConvertPos(Hosori hosori)
        {
            // Requires HosoriItems and each item's TakasaChokeis to be non-null, or the loop
            // throws.
            for (int i = 0; i < hosori.HosoriItems.Count; i++)
            {
                List<TakasaChokei> takasaChikeis = hosori.HosoriItems[i].TakasaChokeis;

                for (int j = 0, n = takasaChikeis.Count; j < n; j++)
                {
                    // All originals are captured first because Y and Z are overwritten with each
                    // other's values below.
                    float posX = takasaChikeis[j].X;
                    float posY = -takasaChikeis[j].Y;
                    float posZ = takasaChikeis[j].Z;
                    float chokei = takasaChikeis[j].Chokei;

                    // 墜下位置補正 → X
                    takasaChikeis[j].X = posX / 4f;

                    // 墜下位置補正 → Z
                    takasaChikeis[j].Z = posY / 4f;

                    // 墜下位置補正 → Y
                    takasaChikeis[j].Y = posZ / 4f;

                    // Chokei is divided by the same factor of 4 as the coordinates, keeping it in
                    // the same scale as the converted position.
                    takasaChikeis[j].Chokei = chokei / 4f;
                }

                // Assigns back the same list that was already changed in place.
                hosori.HosoriItems[i].TakasaChokeis = takasaChikeis;
            }

            return hosori;
        }
    }
}
