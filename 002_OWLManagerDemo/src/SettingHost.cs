using System.Xml.Serialization;

namespace OWLManager
{
    public class SettingHost
    {
        /// <summary>
        /// 配置类中的数据容器
        /// </summary>
        private OWLSetting setting = null;
        /// <summary>
        /// 读写属性，得到或设置配置类的实例
        /// </summary>
        public OWLSetting Setting
        { get { return this.setting; } set { this.setting = value; } }
        /// <summary>
        /// 构造函数
        /// </summary>
        private SettingHost()
        {
        }
        /// <summary>
        /// 得到配置类操作辅助类的实例
        /// </summary>
        /// <returns></returns>
        public static SettingHost GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// 得到配置文件类的实例
        /// </summary>
        /// <returns></returns>
        public static OWLSetting GetSetting()
        {
            return SettingHost.GetInstance().setting;
        }
        // Private Singleton implementation
        private static SettingHost instance = new SettingHost();
    }
}
