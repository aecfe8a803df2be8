using System.IO;
using System.Windows.Forms;
using OWLManager.OptionItem;

namespace OWLManager.UT
{
    /// <summary>
    /// 役割（機能）の管理
    /// </summary>
    public class RoleManager
    {
        /// <summary>役割</summary>
        public enum FeatureValue
        {
            /// <summary>参照のみ</summary>
            CanRead,
            /// <summary>参照・編集（開発用）</summary>
            CanRead_CanWrite,
        }

        public static readonly int MODE_STANDARD = 1 << 1;
        public static readonly int MODE_DEVELOP = 1 << 2;

        // 機能一覧
        public static readonly int ROLE_ENABLE_VERIFY = MODE_DEVELOP;

        private static RoleManager instance = new RoleManager();

        private FeatureValue currentRole = FeatureValue.CanRead;

        private RoleManager()
        {
        }

        public static RoleManager GetInstance()
        {
            return instance;
        }

        /// <summary>現在の役割</summary>
        public FeatureValue CurrentRole
        {
            get { return this.currentRole; }
            set { this.currentRole = value; }
        }

        /// <summary>現在の役割のモード値</summary>
        public int Mode
        {
            get { return this.currentRole == FeatureValue.CanRead_CanWrite ? MODE_DEVELOP : MODE_STANDARD; }
        }

        /// <summary>
        /// 現在の役割で機能が有効かどうか
        /// </summary>
        public bool HasRole(int roleID)
        {
            return (this.Mode & roleID) != 0;
        }

        /// <summary>
        /// 機能設定ファイル（アプリケーションフォルダのオプション項目ファイル）の内容
        /// </summary>
        public class RoleManagerInfo
        {
            private static RoleManagerInfo instance;

            private OptionDefine optionDefine;

            /// <summary>機能設定（読み込めなかった場合は null）</summary>
            public OptionDefine OptionDefine
            {
                get { return this.optionDefine; }
            }

            private RoleManagerInfo()
            {
                OptionModelManager optionModelManager = OptionModelManager.GetInstance();
                if (optionModelManager.LoadXmlFile(Path.Combine(Application.StartupPath, Const.OPTION_ITEM_XML_FILENAME)))
                {
                    this.optionDefine = optionModelManager.OptionDefine;
                }
            }

            public static RoleManagerInfo GetInstance()
            {
                if (instance == null)
                {
                    instance = new RoleManagerInfo();
                }
                return instance;
            }
        }
    }
}
