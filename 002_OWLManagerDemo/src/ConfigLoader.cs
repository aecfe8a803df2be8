using System;
using System.IO;
using System.Xml.Serialization;

namespace OWLManager
{
    /// <summary>
    /// 設定ファイル（XML）の読み込み
    /// </summary>
    public static class ConfigLoader
    {
        /// <summary>
        /// XMLファイルを指定した型のオブジェクトに逆シリアル化する。読み込めない場合は null を返す。
        /// </summary>
        public static object Deserialize(string path, Type type)
        {
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(type);
                    return serializer.Deserialize(stream);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// 設定ファイル（XML）の書き込み
    /// </summary>
    public static class ConfigSaver
    {
        /// <summary>
        /// オブジェクトを指定した型としてXMLファイルにシリアル化する。
        /// </summary>
        public static void Serialize(string path, Type type, object obj)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer serializer = new XmlSerializer(type);
                serializer.Serialize(stream, obj);
            }
        }
    }

    /// <summary>
    /// 設定の保存先
    /// </summary>
    public static class SettingsKeyBuilder
    {
        /// <summary>
        /// 設定の保存先ファイルパスを返す。
        /// </summary>
        public static string GetKey(OWLSetting setting)
        {
            return setting.FilePath;
        }
    }
}
