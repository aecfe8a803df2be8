/*
 * A WinForms plot control for Ryuboku records, Kui items and a reference polygon, keeping its view
 * transform, mouse state and edit state in fields. The constructor loads settings and prepares a
 * one-shot 100 ms timer whose elapsed handler asks for a full redraw through RedrawPlot, which
 * records the lite-draw flag and invalidates. SetMouseMode switches modes and remembers the mode
 * that was active before zoom. A Ryuboku move is live while EditStep is 2 and moveInfo is set:
 * arrow keys nudge it through EndMove, and a final EndMove raises moveEndDelegate and clears the
 * move state.
 */
namespace OWLManager.OWLControl
{
    using OWLManager.Acquisition;
    using OWLManager.UT;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Timers;
    using System.Windows.Forms;

    public partial class OWLRyubokuPlot : Control
    {
        /// <summary>
        /// Releases the designer container's components only on explicit disposal, not from the
        /// finalizer path, then lets Control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal sealed class RyubokuIndexMatcher
        { 
            /// <summary>
            /// Compares only the first entry of selectedIndices, so an empty list throws
            /// ArgumentOutOfRangeException and a null list throws NullReferenceException.
            /// </summary>
            public bool Matches(Ryuboku ryuboku)
            {
                return (ryuboku.NO == this.selectedIndices[0]);
            }

            public List<int> selectedIndices;
        }

        /// <summary>
        /// Sets the shared drawing and hit-test defaults once, before any instance or static member
        /// is first used.
        /// </summary>
        static OWLRyubokuPlot()
        {
            GridColor = Color.Red;
            GroupMarkColor = Color.Blue;
            MinimumSymbolSize = 4f;
            HitTolerance = 3.0;
            lineWidth = 2f;
        }

        public OWLRyubokuPlot()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;
            this.settings = OWLSetting.LoadSetting();
            // One-shot timer: with AutoReset false it fires once per Start, and
            // SynchronizingObject marshals Elapsed onto this control's UI thread so the redraw can
            // touch the control directly.
            this.RepaintTimer = new System.Timers.Timer(100.0);
            this.RepaintTimer.AutoReset = false;
            this.RepaintTimer.SynchronizingObject = this;
            this.RepaintTimer.Elapsed += new ElapsedEventHandler(this.OnRefreshTimerElapsed);
        }
        
        /// <summary>
        /// Brackets the pictureBox setup in BeginInit/EndInit and suspends layout until
        /// ResumeLayout(false), then hooks the key, mouse, focus and validation events to their
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox = new PictureBox();
            ((ISupportInitialize)this.pictureBox).BeginInit();
            base.SuspendLayout();
            this.pictureBox.Location = new Point(0, 0);
            this.pictureBox.Name = "pictureBox1";
            this.pictureBox.Size = new Size(60, 0x9b);
            this.pictureBox.TabIndex = 20;
            this.pictureBox.TabStop = false;
            this.BackColor = Color.Ivory;
            base.LostFocus += new EventHandler(this.HandleLostFocus);
            base.KeyDown += new KeyEventHandler(this.HandleKeyDown);
            base.KeyPress += new KeyPressEventHandler(this.HandleKeyPress);
            base.KeyUp += new KeyEventHandler(this.HandleKeyUp);
            base.MouseMove += new MouseEventHandler(this.HandleMouseMove);
            base.MouseMove += new MouseEventHandler(this.HandleMouseDown);
            base.MouseUp += new MouseEventHandler(this.HandleMouseUp2);
            base.Leave += new EventHandler(this.HandleLeave);
            base.MouseLeave += new EventHandler(this.HandleStateChanged);
            base.MouseLeave += new EventHandler(this.OnColorCleared);
            base.MouseEnter += new EventHandler(this.OnDefaultColorRequested);
            base.MouseDown += new MouseEventHandler(this.HandleMouseUp);
            base.MouseWheel += new MouseEventHandler(this.HandleMouseDrag);
            base.PreviewKeyDown += new PreviewKeyDownEventHandler(this.NudgeOnArrowKey);
            base.Validating += new CancelEventHandler(this.ConfirmClose);
            base.GotFocus += new EventHandler(this.HandleGotFocus);
            ((ISupportInitialize)this.pictureBox).EndInit();
            base.ResumeLayout(false);
        }

        private void OnDefaultColorRequested(object sender, EventArgs e)
        {
            // Gives the control the hover background while the mouse is over it; OnColorCleared
            // undoes it on mouse leave.
            base.BackColor = OWLColorSetting.MouseOnPlotAreaBackGroundColor;
        }

        private void OnColorCleared(object sender, EventArgs e)
        {
            base.BackColor = Color.Empty;
        }

        private void NudgeOnArrowKey(object sender, PreviewKeyDownEventArgs e)
        {
            // Step is the line width divided by the zoom, so the nudge stays constant in world
            // units: at Scale 1 it is 2 client pixels, at Scale 2 it is 1.
            float x = lineWidth / this.Scale;
            // The offset is applied to the current cursor position on each press; the cursor
            // itself is not moved.
            PointF pointF = base.PointToClient(Cursor.Position);
            switch (e.KeyCode)
            {
                case Keys.Left:
                {
                    pointF.X -= x;
                    break;
                }
                case Keys.Up:
                {
                    pointF.Y -= x;
                    break;
                }
                case Keys.Right:
                {
                    pointF.X += x;
                    break;
                }
                case Keys.Down:
                {
                    pointF.Y += x;
                    break;
                }
                default:
                {
                    // Keys other than the four arrows leave the move untouched.
                    return;
                }
            }
            // isEnd is false, so the move is updated but stays open.
            this.EndMove(pointF, false);
        }

        private void OnRefreshTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Full redraw (liteDraw false) without forcing a synchronous paint.
            SingletonHolder466.lrl(this, false, false);
        }

        internal void SetMouseMode(MouseMode mode, bool redraw)
        {
            // Saves the previous mode only on entering ZOOM from another mode, so a second ZOOM
            // call does not overwrite lastMouseMode with ZOOM.
            if ((mode == MouseMode.ZOOM) && (this.CurrentMouseMode != MouseMode.ZOOM))
            {
                this.lastMouseMode = this.CurrentMouseMode;
            }
            this.CurrentMouseMode = mode;
            if (redraw)
            {
                this.Invalidate();
            }
        }

        internal void RedrawPlot(bool liteDraw, bool update)
        {
            // Stored for the next paint; Invalidate only queues that paint, and Update forces it
            // to run before returning.
            this.liteDrawRequested = liteDraw;
            this.Invalidate();
            if (update)
            {
                this.Update();
            }
        }

        private void EndMove(PointF point, bool isEnd)
        {
            // Ignored unless a move is in progress, which is EditStep 2 with moveInfo set.
            if ((this.EditStep != 2) || (this.moveInfo == null))
            {
                return;
            }
            // Converts the client-space point to the position that moveInfo expects.
            PointF position = this.GetPositionM(point);
            this.moveInfo.MoveTo(position.X, position.Y);
            if (isEnd)
            {
                // Args are built before moveInfo is cleared so that handlers still receive the
                // moved Ryuboku.
                RyubokuMoveEndEventArgs args = new RyubokuMoveEndEventArgs();
                args.Ryuboku = this.moveInfo.Ryuboku;
                if (this.moveEndDelegate != null)
                {
                    this.moveEndDelegate(this, args);
                }
                // Resetting EditStep to 0 and dropping moveInfo ends the move, so later EndMove
                // calls return early.
                this.EditStep = 0;
                this.moveInfo = null;
            }
            this.Invalidate();
        }

        private void ConfirmClose(object sender, CancelEventArgs e)
        {
            // Clears Cancel only in EditStep 4 with moveInfo set; otherwise e.Cancel keeps
            // whatever value it already had.
            if ((this.EditStep == 4) && (this.moveInfo != null))
            {
                e.Cancel = false;
            }
        }

        private static void ApplyFlag(Ryuboku ryuboku)
        {
                ryuboku.SetFlag(Ryuboku.Flag.VISIBLE, true);
        }

        private static bool IsFlagged(Ryuboku ryuboku)
        {
            
                // True only when NomoveScan is 0 and the VISIBLE flag reads 1.
                return (((ryuboku.NomoveScan == 0) && (ryuboku.GetFlag(Ryuboku.Flag.VISIBLE) == 1)));
        }

        private static int CompareByDistance(Ryuboku first, Ryuboku second)
        {
            // Scales both fractions by 365 and truncates the difference toward zero: 0.5 and 0.498
            // give 182.5 − 181.77 = 0.73, which becomes 0, so they compare equal.
            return (int)(first.OyearFrac * 365.0 - second.OyearFrac * 365.0);
        }

        private IContainer components;
        private PictureBox pictureBox;
        internal OWLSetting settings;
        private System.Timers.Timer RepaintTimer;

        // 表示データ
        public List<Ryuboku> RyubokuList = new List<Ryuboku>();
        public List<Kui> KuiList = new List<Kui>();
        public List<PointF> ChosaXYPoints = new List<PointF>();
        public List<string> ryubokuNames = new List<string>();
        public List<string> Ryubokus = new List<string>();
        public NetTopologySuite.Geometries.Geometry Geometry;
        public NetTopologySuite.Geometries.Geometry CScanposView;

        // 選択範囲
        public NetTopologySuite.Geometries.Polygon ReferencePolygon;
        public List<PointF> Vertices = new List<PointF>();
        public float Area;
        private float editPerimeter;

        // 表示位置と倍率
        private PointF CenterPoint;
        private Matrix ViewMatrix = new Matrix();
        /// <summary>
        /// Hides Control.Scale; this field is the current zoom factor used by the nudge step.
        /// </summary>
        private new float Scale = 1f;
        private float BaseScale = 1.2f;
        private string FontName = "メイリオ";
        private static double HitTolerance;
        private static float lineWidth;
        private static Color GridColor;
        private static Color GroupMarkColor;
        private static float MinimumSymbolSize;
        private static int highlightAlpha = 128;

        // マウス位置
        private PointF DragStart;
        private PointF DragEnd;
        private PointF DragAnchor;
        private PointF MouseDownPoint;
        private PointF PreviousWorldPoint;
        private PointF PreviousScreenPoint;
        private PointF lastMousePoint;
        private PointF currentPoint;
        private List<PointF> NearbyPoints = new List<PointF>();
        private int SnapTolerance = 10;

        // 操作状態
        private ControlMode controlMode;
        internal MouseMode CurrentMouseMode;
        internal MouseMode lastMouseMode;
        /// <summary>
        /// Shown values: 0 after a finished move, 2 while moving, and 4, which ConfirmClose checks.
        /// </summary>
        private int EditStep;
        private VERTEX_EDIT_STATE vertexEditState;
        private int selectedVertexIndex = -1;
        private RyubokuMoveInfo moveInfo;
        private bool IsLocked;
        private bool IsPanning;
        private bool isInitialized;
        private bool liteDrawRequested;
        private bool GridSnapEnabled;
        private bool IsExecutingPrint;

        // 描画設定
        public RyubokuView ryubokuView;
        public OWLNO_SHOW_TYPE owlNoShowMode;
        public OwlUtility.KatuyakuType ChokeiType;
        public bool ShowTagNo;
        public bool SizeByChokei;
        public bool IsChokeiCorrected;
        public bool deleteRyubokuFlag;
        public bool jyukanhabaVisible;
        public bool IsZaisekiMode;
        public bool IsClassMode;
        public bool PlotVisible = true;

        public event EventHandler hitTestDelegate;
        public event EventHandler kuiHitTestDelegate;
        public event RyubokuMoveEventHandler moveEndDelegate;
        public event EventHandler<RyubokuFeatureSelectEndEventArgs> featureSelectEndDelegate;
        public event EventHandler featureSelectInvalidEndDelegate;
        public event EventHandler<RyubokuFeatureSelectingEventArgs> featureSelectingDelegate;
        public event EventHandler ShokurinChanged;

        /// <summary>
        /// Aliases share the two underlying values, so NONE, Observation and Normal compare equal,
        /// as do Edit, EDITING, Ryuboku_Sel and AreaSelect.
        /// </summary>
        public enum ControlMode
        {
            Normal,
            Edit,
            NONE = Normal,
            EDITING = Edit,
            Observation = Normal,
            Ryuboku_Sel = Edit,
            AreaSelect = Edit
        }

        /// <summary>
        /// Many names are aliases with equal values, e.g. Select, None, Add and Remove all equal
        /// Nop, so a switch cannot list them as separate cases and ToString may return any of the
        /// names.
        /// </summary>
        public enum MouseMode
        {
            Nop,
            Pan,
            Circle,
            CircleInput,
            Rectangle,
            PolygonShape,
            VertexEdit,
            MoveShape,
            RectangleInput,
            ZOOM,
            Select = Nop,
            SELECT = Nop,
            MOVE = Pan,
            CIRCLE = Circle,
            RyubokuDraw = Circle,
            Area_Sixangle = Circle,
            Area_Circle = CircleInput,
            RECTANGLE = Rectangle,
            RyubokuDrawRect = Rectangle,
            Area_Freedraw = Rectangle,
            POLYGON = PolygonShape,
            RyubokuDrawHoll = PolygonShape,
            Area_Polyline = PolygonShape,
            VERTEX = VertexEdit,
            Edit_Vertex = VertexEdit,
            ReferenceEdit = VertexEdit,
            Edit_Move_Area = MoveShape,
            Area_Rectangle = RectangleInput,
            None = Nop,
            Move = Pan,
            Polygon = PolygonShape,
            Add = Nop,
            Remove = Nop
        }

        public enum OWLNO_SHOW_TYPE
        {
            FILE_NAME,
            FILE_NAME_WITH_LINE,
            SCAN_ODER,
            SCAN_ODER_WITH_LINE,
            NONE
        }

        public enum RyubokuView
        {
            Mark,
            MarkID,
            MarkIDChokei,
            MarkIDKatuyakuChokei,
            MarkIDJyuko,
            MarkIDMeasured,
            MarkMeasuredDiff,
            All,
            Normal = Mark,
            Detail = All
        }

        /// <summary>
        /// MoveVertex has the same value as VERTEX_EDIT_DELETE and InsertVertex the same as
        /// VERTEX_EDIT_ADD.
        /// </summary>
        public enum VERTEX_EDIT_STATE
        {
            VERTEX_EDIT_NONE,
            VERTEX_EDIT_ADD,
            VERTEX_EDIT_DELETE,
            None = VERTEX_EDIT_NONE,
            InsertVertex = VERTEX_EDIT_ADD,
            MoveVertex = VERTEX_EDIT_DELETE
        }
    }

    internal static class OWLColorSetting { internal static Color MouseOnPlotAreaBackGroundColor { get { return Color.LightYellow; } } }
    /// <summary>
    /// Forwards directly to RedrawPlot with the given flags.
    /// </summary>
    internal static class SingletonHolder466 { internal static void lrl(OWLRyubokuPlot plot, bool liteDraw, bool update) { plot.RedrawPlot(liteDraw, update); } }
}
