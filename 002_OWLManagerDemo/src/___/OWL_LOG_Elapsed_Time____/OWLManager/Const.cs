namespace OWLManager
{
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    public class Const
    {
        public const string COMBOBOX_RYUBOKU_TEXT = "(立木ID) [立木番号]";
        public const string COMBOBOX_SCAN_TEXT = "<スキャン順序> (OWL番号)";
        public static readonly string EXPLORER_OPEN_COMMANDLINE = "/root,\"{0}\"";
        public static readonly string COLUMN_TYPE_DISPLAY = "COLUMN_TYPE_DISPLAY";
        public static readonly string COLUMN_TYPE_VALUE = "COLUMN_TYPE_VALUE";
        public static readonly string DATA_TABLE_JYUSHU_ID = "JYUSHU";
        public static readonly string DATA_TABLE_STATUS_ID = "STATUS";
        public static readonly string DATA_TABLE_REFLECTER_BEHAIOR_ID = "STATUS";
        public static readonly string OWL_INFO_FILENAME = "OWLInfo.txt";
        public static readonly string ANALYSIS_CALC_FOLDERNAME = "CALC";
        public static readonly string OPTION_ITEM_XML_FILENAME = "OWLManagerItems.xml";
        public static readonly string ENVIROMENT_XML_FILENAME = "OWLManagerEnviroment.xml";
        public static readonly string CUSTOM_COLOR_XML_FILENAME = "OWLManagerColor.xml";
        public static readonly string ANALYSIS_TIME_COUNT_XML_FILENAME = "OWLAnalizeTime.xml";
        public static readonly string CALC_SINGLEPOS_LOG_FILENAME = "CALC_SINGLEPOS.LOG";
        public static readonly string CALC_SINGLEPOS_CFG_FILENAME = "CALC_SINGLEPOS.cfg";
        public static readonly string CALC_SINGLEPOS_FOLDERNAME_FORMAT = "{0}_{1}";
        public static readonly string CALC_SINGLEPOS_FOLDERNAME = "CALC_SINGLEPOS";
        public static readonly string CALC_SCANMATCHTREES_LOG_FILENAME = "CALC_SCANMATCHTREES.LOG";
        public static readonly string CALC_SCANMATCHTREES_CFG_FILENAME = "CALC_SCANMATCHTREES.cfg";
        public static readonly string CALC_SCANMATCHTREES_FOLDERNAME = "CALC_SCANMATCHTREES";
        public static readonly string CALC_REGIONINFO_FILENAME = "regionInfo.txt";
        public static readonly string CALC_NUMBERING_FILENAME = "numbering.txt";
        public static readonly string CALC_SINGLEPOS_CFG_P_FILENAME = "CALC_SINGLEPOS_p.cfg";
        public static readonly string CALC_SCANMATCHTREES_CFG_P_FILENAME = "CALC_SCANMATCHTREES_p.cfg";
        public static readonly string OWL_ANALYSIS_DLL = "OWL_Analysis_Library.dll";
        public static readonly string OWL_CALCSINGLEPOSLIB_DLL = "calc_single_pos_library.dll";
        public static readonly string OWL_SCANMATCHTREESLIB_DLL = "scan_match_trees_library.dll";
        public static readonly string OWL_ANALYSIS_DLL_MODULE_NAME = "OWL_Analysis_Library.dll";
        public static readonly string OWL_ANALYSIS_DLL_PARK_FOLDER_NAME = "Analysis";
        public static readonly string OWL_ANALYSIS_DLL_PARK = System.IO.Path.Combine(OWL_ANALYSIS_DLL_PARK_FOLDER_NAME, OWL_ANALYSIS_DLL);
        public static readonly string OWL_CALCSINGLEPOS_DLL_PARK = System.IO.Path.Combine(OWL_ANALYSIS_DLL_PARK_FOLDER_NAME, OWL_CALCSINGLEPOSLIB_DLL);
        public static readonly string OWL_SCANMATCHTREES_DLL_PARK = System.IO.Path.Combine(OWL_ANALYSIS_DLL_PARK_FOLDER_NAME, OWL_SCANMATCHTREESLIB_DLL);
        public static readonly string OWL_GETOPT_DLL_PARK = System.IO.Path.Combine(OWL_ANALYSIS_DLL_PARK_FOLDER_NAME, "getoptlib.dll");
        public static readonly string NODE_NAME_ROOT = "OWLManager";
        public static readonly string NODE_NAME_CHOSA = "調査";
        public static readonly string OPTION_DATA_KEY_JYUSHU = "樹種";
        public static readonly string OPTION_DATA_MODEL_CHOSA_DATA = "調査データ";
        public static readonly string OPTION_DATA_MODEL_PARENT_NODE = "親ノード";
        public static readonly string OPTION_DATA_MODEL_CHILD_NODE = "子ノード";
        public static readonly string OPTION_DATA_ITEM_MODEL_DEFAULT_ITEM_LIST = "DefaultItemList";
        public static readonly int RYUBOKU_STATUS_NORMAL = 0;
        public static readonly int RYUBOKU_STATUS_KOSON = 1;
        public static readonly int RYUBOKU_STATUS_BYOCHUGAI = 2;
        public static readonly int RYUBOKU_JYUSHU_FUMEI = 0;
        public static readonly int REFLECTER_BEHAVIOR_NONE = 0;
        public static readonly int REFLECTER_BEHAVIOR_PENDING = 1;
        public static readonly int REFLECTER_BEHAVIOR_AREA = 2;
        public static readonly int REFLECTER_BEHAVIOR_KANBATSU = 3;
        public static readonly int REFLECTER_BEHAVIOR_KOSON = ResourceTables.GetInt(17);
        public static readonly int REFLECTER_BEHAVIOR_BYOGAICHU = ResourceTables.GetInt(20);
        public static readonly int REFLECTER_BEHAVIOR_COMMENT = ResourceTables.GetInt(23);
        public static readonly int REFLECTER_BEHAVIOR_DELETE = ResourceTables.GetInt(26);
        public static readonly string INI_PARENTNODE_RINPAN_NUMBER = "RINPAN_NUMBER";
        public static readonly string INI_PARENTNODE_PREF_NAME = "PREF_NAME";
        public static readonly string INI_PARENTNODE_AREA_NAME = "AREA_NAME";
        public static readonly string INI_CHILDNODE_SYOUHAN_NUMBER = "SYOUHAN_NUMBER";
        public static readonly string INI_CHILDNODE_JYUSHU_NAME = "JYUSHU_NAME";
        public static readonly string INI_CHILDNODE_SQUAREMEASURE_NAME = "SQUAREMEASURE_NAME";
        public static readonly string INI_CHILDNODE_JYUKO_AVE_NAME = "JYUKO_AVE_NAME";
        public static readonly string INI_CHILDNODE_NUMBER_NAME = "NUMBER_NAME";
        public static readonly string INI_CHILDNODE_ZAISEKI_NAME = "ZAISEKI_NAME";
        public static readonly string PCD_FILENAME = "pcd.txt";
        public static readonly string OWL_WALKER_PROCESS_TITLE = "OWL Walker";
        public static readonly string OWL_WALKER_PROCESS_NAME = "Walker";
        public static readonly int NODE_LEVEL_PARENT = 1;
        public static readonly int NODE_LEVEL_CHILD = 2;
        public static readonly int NODE_LEVEL_CHOSA = 3;
        public static readonly int LONLAT_ROUND_DIGIT = ResourceTables.GetInt(10);
        public static readonly int MXMY_ROUND_DIGIT = 3;
        public static readonly double LAT_PER_ONEMETER = ResourceTables.GetDouble(112);
        public static readonly double LON_PER_ONEMETER = ResourceTables.GetDouble(113);
        public static readonly float INPUT_MIN_CHOKEI = ResourceTables.GetFloat(31);
        public static readonly float INPUT_MAX_CHOKEI = ResourceTables.GetFloat(13);
        public static readonly float INPUT_MIN_JYUKO = ResourceTables.GetFloat(39);
        public static readonly float INPUT_MAX_JYUKO = ResourceTables.GetFloat(38);
        public static readonly float INPUT_MIN_YADAKA = ResourceTables.GetFloat(3);
        public static readonly float INPUT_MAX_YADAKA = ResourceTables.GetFloat(27);
        public static readonly int INPUT_MIN_RYUBOKUNO = -1;
        public static readonly int INPUT_MAX_RYUBOKUNO = ResourceTables.GetInt(425);
        public static readonly string PRJ_FOLDER = "RPJ";
        public static readonly int CHOSA_DATA_VERSION = 1;
        public static DataTable GetRyubokuStatusDataTable()
        {
            DataTable table = new DataTable(DATA_TABLE_STATUS_ID);
            table.Columns.Add(COLUMN_TYPE_DISPLAY, typeof(string));
            table.Columns.Add(COLUMN_TYPE_VALUE, typeof(int));
            table.Rows.Add(new object[] { "正常", RYUBOKU_STATUS_NORMAL });
            table.Rows.Add(new object[] { "項ナシ/調査欠", RYUBOKU_STATUS_KOSON });
            table.Rows.Add(new object[] { "病虫害", RYUBOKU_STATUS_BYOCHUGAI });
            return table;
        }

        public static DataTable GetReflecterBehaviorStatusDataTable()
        {
            DataTable table = new DataTable(DATA_TABLE_REFLECTER_BEHAIOR_ID);
            table.Columns.Add(COLUMN_TYPE_DISPLAY, typeof(string));
            table.Columns.Add(COLUMN_TYPE_VALUE, typeof(int));
            table.Rows.Add(new object[] { "選択しない", REFLECTER_BEHAVIOR_NONE });
            table.Rows.Add(new object[] { "保留", REFLECTER_BEHAVIOR_PENDING });
            table.Rows.Add(new object[] { "地区名反映", REFLECTER_BEHAVIOR_AREA });
            table.Rows.Add(new object[] { "標準木選択", REFLECTER_BEHAVIOR_KANBATSU });
            table.Rows.Add(new object[] { "項ナシにする", REFLECTER_BEHAVIOR_KOSON });
            table.Rows.Add(new object[] { "病虫害木とする", REFLECTER_BEHAVIOR_BYOGAICHU });
            table.Rows.Add(new object[] { "コメント転写", REFLECTER_BEHAVIOR_COMMENT });
            table.Rows.Add(new object[] { "調査取消し", REFLECTER_BEHAVIOR_DELETE });
            return table;
        }
    }
}
