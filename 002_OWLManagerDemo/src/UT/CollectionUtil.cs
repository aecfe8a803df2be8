using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace OWLManager.UT
{
    /// <summary>
    /// コレクション操作ユーティリティ
    /// </summary>
    public static class CollectionUtil
    {
        /// <summary>
        /// リストの要素を複製してコピー先に追加します
        /// </summary>
        /// <param name="fromList">コピー元</param>
        /// <param name="toList">コピー先</param>
        public static void CopyList<T>(List<T> fromList, List<T> toList)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<T>));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, fromList);
                stream.Position = 0;
                toList.AddRange((List<T>)serializer.Deserialize(stream));
            }
        }
    }
}
