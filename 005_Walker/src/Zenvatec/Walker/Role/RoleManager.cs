/*
 * Keeps one process-wide current mode, stored as a single bit, and tests feature masks against it.
 * Each ROLE constant ORs together the mode bits in which its feature is on, and RoleCheck ANDs
 * that mask with the current mode. SetFeature turns a license feature ID into one mode bit and
 * falls back to demo.
 */
namespace Zenvatec.Walker.Role
{
    public class RoleManager
    {
        /// <summary>
        /// The modes are distinct single bits (1, 2, 4), so they can be ORed into role masks
        /// without overlapping.
        /// </summary>
        public static readonly int MODE_DEMO = 1 << 0;
        public static readonly int MODE_STANDARD = 1 << 1;
        public static readonly int MODE_DEVELOP = 1 << 2;

        /// <summary>機能選択値</summary>
        public enum FeatureValue
        {
            FeatureInvalid = -1,    // Invalid
            FeatureDemo = 0,        // ロボットコントローラ指定無し (デモ)
            FeatureStandard,        // ロボットコントローラ指定有り (正式)
            FeatureDevelop,         // 開発用
        }

        // 機能一覧
        public static readonly int ROLE_ENABLE_VERIFY = MODE_DEVELOP;
        /// <summary>
        /// Example: this mask is 2|4 = 6. In standard mode, 2 &amp; 6 = 2, which is nonzero, so the
        /// feature is enabled; in demo mode, 1 &amp; 6 = 0, so it is disabled.
        /// </summary>
        public static readonly int ROLE_SHOW_DATA_CONVERT_TIME = MODE_STANDARD | MODE_DEVELOP;
        public static readonly int ROLE_RYUBOKU_CSV_OUT_XY = MODE_STANDARD;
        public static readonly int ROLE_ENABLE_2CMKATUYAKU_SELECT = MODE_STANDARD | MODE_DEMO;
        public static readonly int ROLE_ENABLE_EASY_PRINT = MODE_DEVELOP;
        public static readonly int ROLE_ENABLE_PCD_FILE_OPEN = MODE_STANDARD | MODE_DEVELOP;
        public static readonly int ROLE_ENABLE_CHANGE_RYUBOKU_STATUS = MODE_STANDARD | MODE_DEVELOP;
        public static readonly int ROLE_USE_DEMO_MODE_MANUAL = MODE_DEMO;

        // シングルトン生成
        private static RoleManager sManager = new RoleManager();
        /// <summary>
        /// The static initializer creates the only instance, and the private constructor keeps
        /// other code from making more.
        /// </summary>
        public static RoleManager GetInstance()
        {
            return sManager;
        }

        // 機能値
        private int mCurrentMode = MODE_DEMO;
        /// <summary>
        /// Reads as demo (1) until SetFeature is called.
        /// </summary>
        public int CurrentMode { get { return mCurrentMode; } }

        private RoleManager()
        {
        }

        public void SetFeature(int featureID)
        {
            switch (featureID)
            {
                case (int)FeatureValue.FeatureDemo:
                    mCurrentMode = MODE_DEMO;
                    break;
                case (int)FeatureValue.FeatureStandard:
                    mCurrentMode = MODE_STANDARD;
                    break;
                case (int)FeatureValue.FeatureDevelop:
                    mCurrentMode = MODE_DEVELOP;
                    break;
                // Any ID outside 0 to 2, including FeatureInvalid (-1), falls back to demo.
                default:
                    mCurrentMode = MODE_DEMO;
                    break;
            }
        }

        // 機能が有効かチェック
        public bool RoleCheck(int roleID)
        {
            // OR検査
            return (mCurrentMode & roleID) != 0;
        }
    }
}
