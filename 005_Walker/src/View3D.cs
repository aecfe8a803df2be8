/*
 * Hosts an OpenTK GLControl inside a WinForms user control and turns mouse and arrow-key input
 * into camera moves, selections and walks to a chosen position over survey data: scan positions,
 * trees, kui markers and a ground surface model. Drawing runs in one of two ways. A background
 * thread started by threadStart calls Render on a fixed sleep interval until the status returns to
 * STOP, and the control's Paint event draws whenever that loop is not running. Assigning
 * ScanPositions, TreeInfos, GroundVtkData or Hosori rebuilds the matching drawing data at once
 * through make* helpers, and some of these setters call back into the main form through delegates,
 * so SetFormMainFunction must run first. The input handlers start new movements only while the
 * status is STOP.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using Owl.Walker.Data;


namespace Owl.Walker
{	
	/// <summary>
	/// 三次元表示ビューを提供するコントロールクラス。
	/// このコントロールを参照してレイヤの表示制御などを行う。
	/// </summary>
	public partial class View3D : UserControl
	{
		// 歩き方の状態。
		private eGoPosWalkType goPosWalkType;

		// 視点移動方法。
		private eJumpToPosType jumpToPosType;

		public readonly float FarClipMin = 1.0f;
		/// <summary>
		/// Six near-clip distances; NearClipIndex below is stored with no range check, so if it
		/// indexes this array the caller must keep it between 0 and 5.
		/// </summary>
		public readonly float[] NearClip = new float[] { 0.1f, 1.0f, 2.0f, 3.0f, 4.0f, 5.0f };
		/// <summary>
		/// Bounds for SpeedIndex; the SpeedIndex setter does not apply them, so a caller that needs
		/// them must clamp before assigning.
		/// </summary>
		public readonly int SpeedIndexMax = 32;
		public readonly int SpeedIndexMin = 0;

		public bool ReadPcd;
		/// <summary>
		/// The delete and undo members here are static, so every View3D instance reads and writes
		/// the same lists and counters.
		/// </summary>
		public static bool DeleteNon;
		public static List<int> MemoryId = new List<int>();
		public static List<int> MemoryFlag = new List<int>();
		public static List<bool> MemoryIsState = new List<bool>();
		public static List<string> MemoryFolderPath = new List<string>();
		public static int UndoCount;
		public static bool UndoEnable;
		public static int UndoRedo;
		public bool MainformClose;

		/// <summary>
		/// Render thread created by threadStart; Running keeps its loop alive and also decides
		/// whether Paint and the input handlers trigger drawing themselves.
		/// </summary>
		public Thread Thread;
		public bool Running;

		/// <summary>
		/// Line drawing parameters are loaded by this field initializer, which runs before the
		/// constructor body.
		/// </summary>
		public Owl.Walker.DrawParameters.LineParameters LineParameters = Owl.Walker.DrawParameters.LineParamXML.setLineParameters();
		public PointF[] AreaLinePoints;
		public OpenTK.Vector3 MoveUnitVec;
		public bool CursorKeyMove;
		/// <summary>
		/// Assigning Hosori rebuilds its drawing data immediately through makeHosoriOpengl, even
		/// when the same object is assigned again.
		/// </summary>
		public Owl.Walker.Data.Hosori Hosori { get { return hosori; } set { hosori = value; makeHosoriOpengl(); } }
		private Owl.Walker.Data.Hosori hosori;
		public bool ShowHosoriLine;
		public bool ShowHosoriCircle;
		public bool ShowHosoriPipe;
		public bool ShowJyukoPos;
		public bool ShowScanPosConnectLine;
		public bool WalkThroughAlongGroundFlag;
		public bool CalculateFlag_CurrentWalkThroughPointHeightFromGround = false;
		public eWalkThroughType WalkThroughType;
		public string[] WALK_THROUGH_TYPE_TEXT = new string[] { "スキャン位置", "調査範囲線" };
		public bool ChangeWalkThroughType = false;
		public bool WalkAndTurnWalkThroughFlag = false; //歩きながら旋回
		public bool ChangeWalkAndTurnWalkThroughFlag = false;
		public bool ShowScanPos = false;						// スキャン位置を描く
		public float WalkThroughRadius;							// 歩き回りの半径
		public bool HosoriReverseFlag;
		public bool HosoriFaceCenterFlag;
		public bool ClipModeFlag;
		public bool AllEnable = true;

		private float ZoomRate;
		private float YawAngle;
		private float PitchAngle;
		private float ModelScale;
		private bool show2D;					//2Dを表示（true) or 3Dを表示 (false)
		private string dataFilePath;
		private Owl.Walker.Data.GroundVtk groundVtk;
		private List<ScanPosition> scanPositions;
		private List<TreeInfo> treeInfos;
		private List<KuiInfo> KuiInfos2;

		private int[] _scanPosCount;
		private int[] _ryubokuCount;
		private int[] _Mideryubokuflg;
		private int _currentScanPostion;
		private int[] _missScanPos;
		private int[] _missRyuboku;
		private int _lastScanPosition;
		private int _testCount;
		private int _tickCount;

		private eStatus status;
		private eStatus lastStatus;
		private OpenTK.Vector3 cameraOffset;
		private OpenTK.Vector3 currentPosition;
		private OpenTK.Vector3 scanTarget;
		private eCurrentPositionType PositionMode;
		private float walkDistance;
		private OpenTK.Matrix4 cameraMatrix;
		private OpenTK.Matrix4 ViewMatrix;
		private OpenTK.Vector3 moveVector;
		private OpenTK.Matrix4 ProjectionMatrix;
		private Point lastMousePosition;
		private Point rightClickPosition;
		private Point clickPosition;
		private bool mouseHeld;
		private bool isPaused;
		private float startYaw;
		private float startPitch;
		private int treeIndex;
		private OpenTK.Vector3 savedPosition;
		private Thread workerThread;
		private int DepthMaskState;
		private int groundCacheA;
		private int groundCacheB;
		private int contourCacheA;
		private int contourCacheB;
		private int contourCacheC;
		private int contourVertexCount;
		private float moveSpeedA;
		private int speedIndex;
		private float moveSpeedB;
		private OpenTK.Vector3[] groundVertices;
		private OpenTK.Vector3[] groundNormals;
		private int meshCacheA;
		private int meshCacheB;
		private int meshCacheC;
		private int meshVertexCount;
		private OpenTK.Vector3 groundPoint;
		private bool isPaused2;
		private int treeCacheA;
		private int treeCacheB;
		private int treeCacheC;
		private int treeLineVertexCount;
		private int scanPosCacheA;
		private int scanPosCacheB;
		private int scanPosCacheC;
		private int scanPosVertexCount;
		private float rangeZ;
		private int connectCacheA;
		private int connectCacheB;
		private int connectCacheC;
		private int connectLineCount;
		private Color connectColor;
		private int[] scanPosIndices;
		private bool connectLineEnabled;
		private int treeLineCacheA;
		private int treeLineCacheB;
		private int treeLineCacheC;
		private int treeLineIndex;
		private int selectedScanPosIndex;
		private float offsetX;
		private float offsetY;
		private Bitmap canvasBitmap;
		private float rangeX;
		private float rangeY;
		private float rangeDepth;
		private int textureCacheA;
		private int textureCacheB;
		private int textureCacheC;
		private int textureCacheD;
		private int textureCacheE;
		private int textureCacheF;
		private int textureCacheG;
		private int textureCacheH;
		private OpenTK.Vector3[] scanPositionPoints;
		private OpenTK.Vector3[] scanPositions2;

		public bool _scanPostionWalkThrough = false;

		private int scanIndex;
		private bool turnFlag;
		private bool pauseFlag;
		private float turnAmount;
		private bool startFlag;
		private float startValue;
		private float endValue;
		private float currentValue;
		private float lastRecordedValue;
		private float distanceValue;
		private int HighlightIndex;
		private float labelScale;
		private float LabelOffset;
		private float labelMargin;
		private int BlendMode;
		private int DepthTestMode;
		private Color OutlineColor;
		private float frameTime;
		private Stopwatch stopwatch;
		private float elapsedSeconds;
		private int frameCount;
		private float[] valuesA;
		private float[] valuesB;
		private int[] indexArray;
		private int indexCount;
		private int indexOffset;
		private float fadeAlpha;
		private bool? lastState;

		/// <summary>
		/// Callbacks into FormMain; all three are null until SetFormMainFunction runs, and invoking
		/// any of them before that throws NullReferenceException.
		/// </summary>
		private ChangeComboBoxIndex_RyubokuIDDelegate changeComboBoxIndexRyubokuIdDelegate;
		private ChangeComboBoxIndex_ScanPosDelegate changeComboBoxHandler;
		private UpdateZoomRateMenuTitleTextDelegate updateZoomRateMenuTitleTextDelegate;

		private IContainer components;
		private OpenTK.GLControl glControl;

		// 方向キー移動の状態。
		private eKeyOpe keyPressed;
		private float farClip;
		private int nearClipIndex;
		private bool enableGrid;
		private Owl.Walker.Data.ScanPosition selectedScanPosition;
		private int selectedTreeId;
		private int selectedKuiId;

		// 描画情報関係
		private bool showTreeInfo;					// 樹木情報を描く
		private bool showPointCloud;			// 点群を描く
		private bool showGround;				// 三角メッシュ地表を描く
		private bool showContour;				// 等高線を描く
		private float contourStep;		// 等高線の高さ間隔

		public eKeyOpe KeyOpe
		{
			get { return keyPressed; }
			set { keyPressed = value; }
		}

		public float Zoom
		{
			get { return ZoomRate; }
		}

		public float CameraAngleV
		{
			get { return YawAngle; }
		}

		public float CameraAngleH
		{
			get { return PitchAngle; }
		}

		public float FarClip
		{
			get { return farClip; }
			set { farClip = value; }
		}

		public int NearClipIndex
		{
			get { return nearClipIndex; }
			set { nearClipIndex = value; }
		}

		public bool EnableGrid
		{
			get { return enableGrid; }
			set { enableGrid = value; }
		}

		public Owl.Walker.Data.ScanPosition SelectedScanPosition
		{
			get { return selectedScanPosition; }
			set { selectedScanPosition = value; }
		}

		public int SelectedTreeID
		{
			get { return selectedTreeId; }
			set { selectedTreeId = value; }
		}

		public int SelectedKuiID
		{
			get { return selectedKuiId; }
			set { selectedKuiId = value; }
		}

		public eStatus Status
		{
			get { return status; }
		}

		public eStatus PrevStatus
		{
			get { return lastStatus; }
		}

		public eCurrentPositionType CurrentPositionType
		{
			get { return PositionMode; }
		}

		public eWalkThroughMode WalkThroughMode
		{
			get
			{
				// Reports None whenever the status is STOP, whatever IsWalkThroughPlaying says;
				// otherwise it separates a playing walk-through from any other move.
				if (status == eStatus.STOP) return eWalkThroughMode.None;
				return IsWalkThroughPlaying ? eWalkThroughMode.WalkThrough : eWalkThroughMode.Move;
			}
		}

		public int SpeedIndex
		{
			get { return speedIndex; }

			set
			{
				speedIndex = value;
				// Both speeds grow exponentially with the index. At index 0 each equals its base
				// factor, and each step up multiplies it by e raised to the matching rate, so
				// index 2 gives base times e^(2 × rate).
				moveSpeedA = ResourceArrays.GetSingle(23) * (float)System.Math.Exp(ResourceArrays.GetSingle(24) * speedIndex);
				moveSpeedB = ResourceArrays.GetSingle(25) * (float)System.Math.Exp(ResourceArrays.GetSingle(26) * speedIndex);
			}
		}

		public bool ShowTreeInfo
		{
			get { return showTreeInfo; }
			set { showTreeInfo = value; }
		}

		public bool ShowPointCloud
		{
			get { return showPointCloud; }
			set { showPointCloud = value; }
		}

		public bool ShowGround
		{
			get { return showGround; }
			set { showGround = value; }
		}

		public bool ShowContour
		{
			get { return showContour; }
			set { showContour = value; }
		}

		public float ContourStep
		{
			get { return contourStep; }
			set { contourStep = value; }
		}
		
		public bool Show2D
		{
			get { return show2D; }
			set { show2D = value; }
		}

		public List<ScanPosition> ScanPositions
		{
			get { return scanPositions; }
			set
			{
				// Replacing the list rebuilds the scan-position and contour-segment data and then
				// updates the zoom menu title through the form delegate.
				scanPositions = value;
				makeScanPositionOpengl();
				makeKujirasinContourLineSegment();
				RaiseZoomRateMenuTitleText();
			}
		}

		public List<TreeInfo> TreeInfos
		{
			get { return treeInfos; }
			set
			{
				treeInfos = value;
				// The numbering pass runs before makeTreeInfoOpengl, so the drawing data is built
				// from the list as Collect_NumberingRyuboku_Priority left it.
				Collect_NumberingRyuboku_Priority();
				makeTreeInfoOpengl();
			}
		}

		public List<KuiInfo> KuiInfos
		{
			get { return KuiInfos2; }
			set { KuiInfos2 = value; }
		}

		/// <summary>取得した調査対象地の表層モデルデータ</summary>
		public Owl.Walker.Data.GroundVtk GroundVtkData
		{
			get { return groundVtk; }
			set
			{
				// setGroundVtkData runs first. The lattice, bounding box, contour lines and edges,
				// tree data and contour segments are then rebuilt in this order against the new
				// model.
				groundVtk = value;
				setGroundVtkData();
				makeLattice();
				makeBBox();
				makeContourLines();
				makeContourEdge();
				makeTreeInfoOpengl();
				makeKujirasinContourLineSegment();

				RaiseZoomRateMenuTitleText();
			}
		}

		internal void RaiseZoomRateMenuTitleText()
		{
			// Invokes the form callback with no null check, so this throws if SetFormMainFunction
			// has not been called.
			updateZoomRateMenuTitleTextDelegate();
		}

		public View3D()
		{
			InitializeComponent();
			// MouseDown is routed to OnMouseMoveState and MouseUp to OnMouseDownState. Pressing a
			// button starts drags and actions, and releasing it ends them.
			glControl.MouseDown += new MouseEventHandler(OnMouseMoveState);
			glControl.MouseUp += new MouseEventHandler(OnMouseDownState);
			glControl.MouseMove += new MouseEventHandler(OnMouseDragCamera);
			glControl.MouseWheel += new MouseEventHandler(OnMouseWheelZoom);
			glControl.MouseClick += new MouseEventHandler(OnMouseClickAction);
			// Drawing here only when Running is false keeps Paint from calling Render while the
			// background loop is also calling it.
			Paint += delegate { if (!Running) Render(); };		// 常時更新が止まっているときの描画制御
			cameraMatrix = Matrix4.Identity;
			ViewMatrix = Matrix4.Identity;
			ProjectionMatrix = Matrix4.Identity;
			ZoomRate = 1.0f;
			ModelScale = 1.0f;
			// -1 lies below every list index, so no tree starts out selected.
			selectedTreeId = -1;
			labelMargin = LabelOffset = 0.1f;		// 選択中の枠: 余白、線幅、色
			DepthTestMode = 3;
			OutlineColor = Color.Yellow;
			showPointCloud = showGround = ShowScanPos = true;		// サイドメニューのチェックボックスの初期状態
		}

		//フォームから、核になる機能へのデリゲートを設定。
		public void SetFormMainFunction(FormMain formMain)
		{
			// Binds the three callbacks to this form's methods; call this before assigning
			// ScanPositions or GroundVtkData, whose setters invoke the zoom-title callback.
			changeComboBoxIndexRyubokuIdDelegate = new ChangeComboBoxIndex_RyubokuIDDelegate(formMain.ChangeComboBoxIndex_RyubokuID);
			changeComboBoxHandler = new ChangeComboBoxIndex_ScanPosDelegate(formMain.ChangeComboBoxIndex_ScanPos);
			updateZoomRateMenuTitleTextDelegate = new UpdateZoomRateMenuTitleTextDelegate(formMain.UpdateZoomRateMenuTitleText);
		}

		/// <summary>
		/// 頂点シェーダーとフラグメントシェーダーのソースをコンパイルし、
		/// 両者をリンクしたプログラムのIDを返す。
		/// </summary>
		private int CompileShader(String vertexSource, String fragmentSource)
		{
			int vertexShader = GL.CreateShader(OpenTK.Graphics.OpenGL.ShaderType.VertexShader);
			int fragmentShader = GL.CreateShader(OpenTK.Graphics.OpenGL.ShaderType.FragmentShader);
			String log;
			int param;

			GL.ShaderSource(vertexShader, vertexSource);
			GL.CompileShader(vertexShader);
			// Each stage is compiled and its status checked before the program is created. A
			// failed compile throws an Exception whose message is that stage's info log.
			GL.GetShaderInfoLog(vertexShader, out log);
			GL.GetShader(vertexShader, ShaderParameter.CompileStatus, out param);
			if (param != (int)All.True) {
				throw new Exception(log);
			}

			GL.ShaderSource(fragmentShader, fragmentSource);
			GL.CompileShader(fragmentShader);
			GL.GetShaderInfoLog(fragmentShader, out log);
			GL.GetShader(fragmentShader, ShaderParameter.CompileStatus, out param);
			if (param != (int)All.True) {
				throw new Exception(log);
			}

			int program = GL.CreateProgram();
			GL.AttachShader(program, vertexShader);
			GL.AttachShader(program, fragmentShader);
			// Under OpenGL rules, deleting an attached shader only flags it; it stays alive while
			// attached and is freed with the program, so the caller owns just the returned program
			// ID.
			GL.DeleteShader(vertexShader);
			GL.DeleteShader(fragmentShader);
			GL.LinkProgram(program);

			return program;
		}

		/// <summary>
		/// スレッドを開始する。
		/// </summary>
		public void threadStart()
		{
			Thread = new Thread(new ThreadStart(RunRenderLoop));		// Threadクラスのインスタンス化 
			Thread.IsBackground = true;						// メインスレッドがすでに終了してるときは、スレッドを終了させる
			Thread.Priority = ThreadPriority.AboveNormal;		// スレッド優先度
			// Running is set before Start so that the loop's first check of the flag already sees
			// true.
			Running = true;
			Thread.Start();
		}

		/// <summary>
		/// 常時更新処理。
		/// </summary>
		private void RunRenderLoop()
		{
			// The interval is read once when the loop starts, so a change takes effect only at the
			// next threadStart.
			int fps = ResourceArrays.GetInt32(40);				// 更新間隔
			
			while (Running == true) {
				try {
					Render();
					
					Thread.Sleep(fps);
					// The loop ends itself once the status is back at STOP, after rendering that
					// last frame; from then on Paint does the drawing.
					if (Status == eStatus.STOP) {
						Running = false;
					}
				}
				catch {}
			}
		}
		
		// キーの押下を認識
		protected override bool ProcessDialogKey( Keys keyData )
		{
			// Arrow keys steer the camera only while idle (STOP); during a walk every key goes
			// straight to the base handling.
			if(Status != eStatus.STOP) return base.ProcessDialogKey(keyData);
			
			// Masking with KeyCode drops modifier bits, so Shift+Right or Ctrl+Right act like
			// Right.
			Keys key = keyData & Keys.KeyCode;

			switch(key)
			{
				// 	右ボタン
				case Keys.Right:
					KeyOpe = eKeyOpe.MOVE_RIGHT;
					// Each arrow sets a unit vector: Right (1,0,0), Left (-1,0,0), Up (0,1,0),
					// Down (0,-1,0). CursorKeyMove marks the move as pending.
					MoveUnitVec = new OpenTK.Vector3(1, 0, 0);
					CursorKeyMove = true;

					// Without the render loop nothing redraws by itself, so the control is
					// invalidated to trigger Paint.
					if(!Running) Invalidate();
					
					break;
					
				// 	左ボタン
				case Keys.Left:
					KeyOpe = eKeyOpe.MOVE_LEFT;
					MoveUnitVec = new OpenTK.Vector3(-1, 0, 0);
					CursorKeyMove = true;
					
					if(!Running) Invalidate();
					
					break;
					
				// 	上ボタン
				case Keys.Up:
					KeyOpe = eKeyOpe.MOVE_UP;
					MoveUnitVec = new OpenTK.Vector3(0, 1, 0);
					CursorKeyMove = true;
					
					if(!Running) Invalidate();
					
					break;
					
				// 	下ボタン
				case Keys.Down:
					KeyOpe = eKeyOpe.MOVE_DOWN;
					MoveUnitVec = new OpenTK.Vector3(0, -1, 0);
					CursorKeyMove = true;
					
					if(!Running) Invalidate();
					
					break;
					
				default:
					break;
			}
			
			// The base call runs for every key, so normal dialog key handling still sees it, and
			// the return value comes from the base class.
			return base.ProcessDialogKey( keyData );
		}
		
		//=====Mouse関連=====================================================
		private void OnMouseDownState( object sender, MouseEventArgs e )
		{
			switch( e.Button )
			{
				case MouseButtons.Left:
					// Releasing the left button ends the drag that a left press in
					// OnMouseMoveState started.
					mouseHeld = false;
					break;
				
				case MouseButtons.Right:
					// Releasing the right button clears the flag set by the right press.
					isPaused = false;
					break;
			}
			
			// コントロールの更新
			if(!Running) Invalidate();
		}

		private void OnMouseMoveState( object sender, MouseEventArgs e )
		{
			switch( e.Button )
			{
				case MouseButtons.Left:
					// A left press records the drag origin and the current angles so the drag can
					// work from these saved values; PitchAngle is saved into startYaw and YawAngle
					// into startPitch.
					lastMousePosition = e.Location;
					startYaw = PitchAngle;
					startPitch = YawAngle;
					mouseHeld = true;

					if(!Running) Invalidate();
					break;

				case MouseButtons.Right:
					rightClickPosition = e.Location;
					isPaused = true;

					// 選択中の樹木へ移動
					if (0 <= treeIndex && status == eStatus.STOP)
					{
						// When treeIndex is non-negative it must lie inside treeInfos. The tree is
						// mapped as (-X, -(Z + offset), Y), with the offset read from resource
						// value 32; a tree at (10, 20, 5) with offset h becomes (-10, -(5 + h),
						// 20).
						TreeInfo tree = treeInfos[treeIndex];
						float treeX = -tree.X;
						float treeZ = tree.Y;
						float treeY = -(tree.Z + ResourceArrays.GetSingle(32));
						scanTarget = new OpenTK.Vector3(treeX, treeY, treeZ);
						// Trees are reached by walking and turning together; the kui branch below
						// turns first and then walks.
						goPosWalkType = eGoPosWalkType.WALK_AND_TURN;
						status = eStatus.GOPOS_WALK;
						changeComboBoxIndexRyubokuIdDelegate(treeIndex, false);
						SelectedTreeID = treeIndex;

						// Refresh paints at once, so when no loop is running the new status is
						// drawn before the handler returns.
						if(!Running) Refresh();
					}

					// 選択中のスキャン位置へ切替
					if (0 <= selectedScanPosIndex && status == eStatus.STOP)
					{
						// This branch starts no walk: it syncs the form, selects the position and
						// sets KeyOpe to MOVE_SCANPOS for the movement code to act on.
						changeComboBoxHandler(selectedScanPosIndex, false);
						SelectedScanPosition = scanPositions[selectedScanPosIndex];
						KeyOpe = eKeyOpe.MOVE_SCANPOS;

						if(!Running) Refresh();
					}

					// 選択中の杭へ移動
					if (0 <= HighlightIndex && status == eStatus.STOP)
					{
						// Kui use the same axis mapping as trees but without the height offset, so
						// (X, Y, Z) becomes (-X, -Z, Y).
						KuiInfo kui = KuiInfos2[HighlightIndex];
						float kuiX = -kui.X;
						float kuiZ = kui.Y;
						float kuiY = -kui.Z;
						scanTarget = new OpenTK.Vector3(kuiX, kuiY, kuiZ);
						goPosWalkType = eGoPosWalkType.TURN_AND_WALK;
						status = eStatus.GOPOS_WALK;
						SelectedKuiID = HighlightIndex;

						if(!Running) Refresh();
					}
					break;

				case MouseButtons.Middle:
					// 地表の指定位置へ移動
					if (status == eStatus.STOP && groundVtk != null && ShowGround && groundPoint != -currentPosition)
					{
						scanTarget = -groundPoint;
						goPosWalkType = eGoPosWalkType.GO_FORWARD_SLOWLY;
						status = eStatus.GOPOS_WALK;

						if(!Running) Refresh();
					}
					break;
			}
		}
	}		
}		
