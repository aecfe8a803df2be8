/*
 * Defines a Windows Forms dialog, declared as a partial class, that holds the state of a data
 * import: a ChosaData object, a caller OWLNode and a list of DirectoryInfo entries, each reachable
 * through a property. The constructor runs InitializeComponent first and only then passes control
 * fields to helper calls, so those calls get the controls it sets up. The text values the dialog
 * uses are built once, in static readonly fields, when the type is first initialized.
 */
namespace OWLManager.Acquisition
{
    using OwlMessaging;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.IO;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using OWLManager;
    using OWLManager.TreeNodeItem;
    using OWLManager.UT;

    public partial class DataImportDialog : Form
    {
        /// <summary>
        /// Each text value is computed once, during type initialization, from four integer
        /// arguments. Being readonly, it cannot be reassigned afterwards.
        /// </summary>
        private static readonly string DefaultImportTitle = bb.b24fb(0x17a8, 0x19c8, 0x1779, 0x1bfe);
        private static readonly string DefaultImportFolder = bb.b24fb(0x1bf9, 0x1c5b, 0x1b86, 0x1be2);
        private static readonly string ColumnHeaderName = bb.b24fb(0x1e5e, 0x1e2c, 0x1e4d, 0x1e47);
        private static readonly string ResourceText04 = bb.b24fb(0x2047, 0x203c, 0x1ff1, 0x1fb7);
        private static readonly string ResourceText05 = bb.b24fb(0x2122, 0x22b9, 0x2148, 0x2280);
        private static readonly string ResourceText06 = bb.b24fb(0x243e, 0x257b, 0x2430, 0x24f0);
        private static readonly string EmptyRowMessage = bb.b24fb(0x2928, 0x2965, 0x27ed, 0x290c);
        private static readonly string ErrorCaption = bb.b24fb(0x2b6b, 0x2be4, 0x2b4c, 0x2b3e);
        /// <summary>
        /// Unlike its neighbours this field is neither readonly nor per instance, so any assignment
        /// to it would be seen by every dialog of this type.
        /// </summary>
        private static int DefaultSortColumn = 0;
        private static readonly string MessageCaption = bb.b24fb(0x2d47, 0x2e55, 0x2de3, 0x2f50);
        private static readonly string ConfirmMessage = bb.b24fb(0x31bb, 0x333c, 0x3153, 0x31f3);
        private static readonly string EmptyPathText = bb.b24fb(0x3534, 0x3603, 0x34e3, 0x3483);
        private static readonly string DefaultPathText = bb.b24fb(0x3875, 0x3922, 0x3827, 0x3aa6);
        private static readonly string DateColumnName = bb.b24fb(0x3f6b, 0x3e24, 0x3e55, 0x40ee);
        private static readonly string FieldNameKey = bb.b24fb(0x429f, 0x42b6, 0x4291, 0x41fe);
        private static readonly string ResourceText15 = bb.b24fb(0x4531, 0x46ac, 0x4587, 0x4491);
        private static readonly string ResourceText16 = bb.b24fb(0x4958, 0x493d, 0x4989, 0x4832);
        private static readonly string ModifiedColumnName = bb.b24fb(0x4abf, 0x4b48, 0x4a85, 0x4c30);
        private bool IsEditMode = false;
        private Control FocusedControl = null;
        string ChosaFolder;
        private string ChosaName;
        private string JyushuCode;
        /// <summary>
        /// Starts at -1, outside any valid zero-based index, so nothing counts as selected until it
        /// is assigned.
        /// </summary>
        private int SelectedIndex = -1;
        private bool HasChanges = false;
        private bool IsImporting = false;
        /// <summary>
        /// Starts as string.Empty rather than null, so string operations on it need no null check
        /// before a path is set.
        /// </summary>
        private string FilePath = string.Empty;
        /// <summary>
        /// Created per dialog by the field initializer. The ChosaData property below hands out this
        /// field, so whatever Chosa holds when it is read is what callers get.
        /// </summary>
        ChosaData Chosa = ChosaDataFactory.hhx();
        /// <summary>
        /// Holds a node from the initializer until CallerNode is assigned, which replaces it.
        /// </summary>
        OWLNode RootNode = ny.hhz();
        private string UncheckedText = "";
        /// <summary>
        /// 現地調査データ
        /// </summary>
        public ChosaData ChosaData
        {
            // There is no setter, so outside code can read the survey data but cannot swap in
            // another object.
            get
            {
                return Chosa;
            }
        }
        /// <summary>
        /// Write-only. The value is stored as given with no null check, so assigning null leaves
        /// RootNode null.
        /// </summary>
        public OWLNode CallerNode
        {
            set
            {
                RootNode = value;
            }
        }

        //関連付けディレクトリ情報
        List<DirectoryInfo> ImportDirectories = nz.hib();
        /// <summary>
        /// Returns the List&lt;DirectoryInfo&gt; object itself, since List is a reference type, so
        /// entries a caller adds or removes change the dialog's own list.
        /// </summary>
        public List<DirectoryInfo> ChosaDataDirectoryInfoList
        {
            get { return ImportDirectories; }
        }

        private IContainer components;
        private Button FirstButton;
        private Button ModeButton;
        private GroupBox FirstGroupBox;
        private DataGridView ImportDataGridView;
        private GroupBox DetailGroup;
        private Button ThirdButton;
        private Label FirstLabel;
        private ListView FileListView;
        private TextBox CopyTextBox;
        private TextBox NameTextBox;
        private Label SecondLabel;
        private ColumnHeader FirstColumnHeader;
        private ColumnHeader SecondColumnHeader;
        private TextBox PathBox;
        private Label ThirdLabel;
        private Button ClearButton;
        private Button BrowseButton;
        private Label FourthLabel;
        private Label FifthLabel;
        private Button LoadButton;
        private CheckBox FirstCheckBox;
        private Label HintLabel;
        private TextBox FourthTextBox;
        private Button ReadButton;
        private Label CountLabel;
        private Button EighthButton;
        private GroupBox FilterGroup;
        private Label EighthLabel;
        private TextBox FifthTextBox;
        private Label NinthLabel;
        private CheckBox SecondCheckBox;
        private CheckBox AutoScanCheck;
        private GroupBox FourthGroupBox;
        private RadioButton FirstRadioButton;
        private RadioButton ModeRadioB;
        private RadioButton ModeRadioC;
        private RadioButton FourthRadioButton;
        private GroupBox FifthGroupBox;
        private Label TenthLabel;
        private Label EleventhLabel;
        private TextBox FirstValueBox;
        private ComboBox FirstComboBox;
        private TextBox SecondValueBox;
        private Label TwelfthLabel;
        private ComboBox SecondComboBox;
        private Label ThirteenthLabel;
        private Label FourteenthLabel;
        private TextBox EighthTextBox;
        private ComboBox ThirdComboBox;
        private Label FifteenthLabel;
        private PrintPreviewDialog PrintPreview;
        private CheckBox ExcludeCheck;
        private GroupBox SixthGroupBox;

        public DataImportDialog()
        {
            // Must come first: it sets up the control fields that the calls below receive.
            InitializeComponent();

            ob.hif(CopyTextBox);
            // This and the next seven calls each pass one control and the same flag, true when
            // ResourceTables.GetInt(1) returns non-zero. For example, a return of 0 gives false
            // for all eight controls, and a return of 3 gives true for all eight.
            CheckBoxCheckedSetter.guz(HintLabel, ResourceTables.GetInt(1) != 0);
            CheckBoxCheckedSetter.guz(ClearButton, ResourceTables.GetInt(1) != 0);
            CheckBoxCheckedSetter.guz(BrowseButton, ResourceTables.GetInt(1) != 0);
            CheckBoxCheckedSetter.guz(LoadButton, ResourceTables.GetInt(1) != 0);
            CheckBoxCheckedSetter.guz(EighthButton, ResourceTables.GetInt(1) != 0);
            CheckBoxCheckedSetter.guz(ReadButton, ResourceTables.GetInt(1) != 0);
            CheckBoxCheckedSetter.guz(FourthTextBox, ResourceTables.GetInt(1) != 0);
            CheckBoxCheckedSetter.guz(CountLabel, ResourceTables.GetInt(1) != 0);
        }
    }
}
