/*
 * Keeps one shared OptionModelManager created when the type is initialized, and holds the option
 * definition loaded from an XML file. LoadXmlFile replaces the whole OptionDefine object on
 * success and reports failure as false without throwing. GetOptionsModel forwards to whichever
 * OptionDefine is current. Before a successful load, that object's list is null.
 */
using System;

using System.Xml.Serialization;
using System.IO;

namespace OWLManager.OptionItem
{
    /// <summary>
    /// 機能名　：OptionManager<br/>
    /// 処理内容：オプションマネージャークラス
    /// </summary>
    public class OptionModelManager
    {
        /// <summary>
        /// 機能名　：OptionXMLの内容<br/>
        /// 処理内容：OptionXMLの内容
        /// </summary>
        public OptionDefine OptionDefine
        {
            // Returns the current object. A load assigns a new object rather than changing this
            // one, so references taken earlier still show the old data.
            get { return m_OptionDefine; }
        }
        /// <summary>
        /// OptionXMLの内容
        /// </summary>
        OptionDefine m_OptionDefine = new OptionDefine();
        /// <summary>
        /// 内部グローバルインスタンス変数
        /// </summary>

        private static OptionModelManager gm_Instance = new OptionModelManager();

        /// <summary>
        /// 機能名　　　：OptionManagerのオプションを取得<br/>
        /// 処理内容　　：OptionManagerのオプションを取得<br/>
        /// 引数　　　　：<br/>
        /// 戻り値　　　：OptionManagerの値
        /// 補足説明　　：
        /// </summary>
        public static OptionModelManager GetInstance()
        {
            // Same instance on every call. Loads through it affect all callers.
            return gm_Instance;
        }

        /// <summary>
        /// コントロールクラス引数なしコンストラクタ
        /// </summary>
        private OptionModelManager()
        {
        }

        /// <summary>
        /// 指定したxmlファイルからmap要素をロードしてオブジェクトマップに追加する。
        /// </summary>
        /// <param name="xmlFilePath">xmlファイルのパス</param>
        public bool LoadXmlFile(string xmlFilePath)
        {
            System.Xml.Serialization.XmlSerializer cXmlSerializer;

            // FileMode.Open throws when the file is missing. Like malformed XML, that ends up in
            // the catch block.
            try
            {
                //XmlSerializerオブジェクトを作成
                //OptionDefine型のオブジェクトをシリアル化/逆シリアル化することができるXmlSerializerの作成
                using (System.IO.FileStream cFileStream = new System.IO.FileStream(xmlFilePath, System.IO.FileMode.Open))
                {
                    cXmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(OptionDefine));
                    System.Xml.XmlReaderSettings cReaderSettings = new System.Xml.XmlReaderSettings();
                    // DTDs are rejected and no resolver is set, so the reader neither processes
                    // inline DTDs nor fetches external entities. A file that contains a DOCTYPE
                    // fails to load and returns false.
                    cReaderSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    cReaderSettings.XmlResolver = null;
                    //読み込んで逆シリアル化し、オブジェクトを取得する
                    using (System.Xml.XmlReader cXmlReader = System.Xml.XmlReader.Create(cFileStream, cReaderSettings))
                    {
                        // Assigned only after Deserialize completes, so a failed load leaves the
                        // previously loaded definition in place.
                        m_OptionDefine = (OptionDefine)cXmlSerializer.Deserialize(cXmlReader);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Every exception is swallowed. Callers can only see false, not the cause.
                return false;
            }
        }

        /// <summary>
        /// 引数に指定された名前のoptionエレメントを返す。
        /// 指定されたoptionが存在しない場合、nullを返す。
        /// </summary>
        /// <param name="optionName">optionの名前</param>
        public OptionsModel GetOptionsModel(string optionName)
        {
            // Throws if no successful load has happened yet, because the initial OptionDefine has
            // a null list.
            return m_OptionDefine.GetOptionsModel(optionName);
        }

    }
}
