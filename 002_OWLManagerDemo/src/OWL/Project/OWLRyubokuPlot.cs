namespace OWLManager.OWLControl
{
    using OWLManager.Acquisition;
    using OWLManager.File;
    using OWLManager.Mathematics;
    using OWLManager.Projection;
    using OWLManager.UT;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Timers;
    using System.Windows.Forms;

    public partial class OWLRyubokuPlot : Control
    {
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
            public bool Matches(Ryuboku ryuboku)
            {
                return (ryuboku.NO == this.selectedIndices[0]);
            }

            public List<int> selectedIndices;
        }

        static OWLRyubokuPlot()
        {
            GridColor = Color.Red;
            GroupMarkColor = Color.Blue;
            MinimumSymbolSize = 4f;
            HitTolerance = 3.0;
            lineWidth = 2f;
        }
        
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
            base.MouseUp += new MouseEventHandler(this.HandleMouseUp);
            base.Leave += new EventHandler(this.HandleLeave);
            base.MouseLeave += new EventHandler(this.HandleStateChanged);
            base.MouseDown += new MouseEventHandler(this.HandleMouseDown);
            base.MouseWheel += new MouseEventHandler(this.HandleMouseUp2);
            base.GotFocus += new EventHandler(this.HandleGotFocus);
            ((ISupportInitialize)this.pictureBox).EndInit();
            base.ResumeLayout(false);
        }

        private void OnDefaultColorRequested(object sender, EventArgs e)
        {
            base.BackColor = OWLColorSetting.MouseOnPlotAreaBackGroundColor;
        }

        private void OnColorCleared(object sender, EventArgs e)
        {
            base.BackColor = Color.Empty;
        }

        private void NudgeOnArrowKey(object sender, PreviewKeyDownEventArgs e)
        {
            float x = lineWidth / this.Scale;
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
                    return;
                }
            }
            this.EndMove(pointF, false);
        }

        private void OnRefreshTimerElapsed(object sender, ElapsedEventArgs e)
        {
            SingletonHolder466.lrl(this, false, false);
        }

        private void ConfirmClose(object sender, CancelEventArgs e)
        {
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
            
                return (((ryuboku.NomoveScan == 0) && (ryuboku.GetFlag(Ryuboku.Flag.VISIBLE) == 1)));
        }

        private static int CompareByDistance(Ryuboku first, Ryuboku second)
        {
            return (int)(first.OyearFrac * 365.0 - second.OyearFrac * 365.0);
        }

        public enum ControlMode
        {
            Normal,
            Edit
        }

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
            RectangleInput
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
            All
        }

        public enum VERTEX_EDIT_STATE
        {
            VERTEX_EDIT_NONE,
            VERTEX_EDIT_ADD,
            VERTEX_EDIT_DELETE
        }
    }
}
