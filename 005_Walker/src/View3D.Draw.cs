using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Owl.Walker.Data;

namespace Owl.Walker
{
	/// <summary>
	/// 三次元表示ビューの描画準備（OpenGLの初期設定、描画用バッファ・テクスチャの作成）。
	/// </summary>
	public partial class View3D : UserControl
	{
		// OpenGLの初期設定済みか
		private bool glInitialized;
		// GLコンテキスト上で実行するバッファ・テクスチャ作成処理
		private readonly List<Action> glTasks = new List<Action>();

		// 地表の線分インデックスバッファ
		private int groundCacheC;

		// スキャン位置の看板の大きさ
		private float scanPosWidth = 1.0f;
		private float scanPosHeight = 0.5f;

		// 立木・スキャン位置のテクスチャ
		private int[] treeTextureIds = new int[0];
		private int[] scanPosTextureIds = new int[0];

		// 点群の頂点バッファ（分割数分）
		private int[] pointVertexBuffers = new int[0];
		private int[] pointColorBuffers = new int[0];
		private int[] pointCounts = new int[0];
		private int pointBufferCount;

		// 調査範囲の面
		private Vector3[] areaNormals = new Vector3[0];
		private Vector3[] areaVertices = new Vector3[0];

		// 細りの線・円・パイプ
		private int hosoriLineCacheA;
		private int hosoriLineCacheB;
		private int hosoriLineCacheC;
		private int hosoriLineVertexCount;
		private int hosoriCircleCacheA;
		private int hosoriCircleCacheB;
		private int hosoriCircleCacheC;
		private int hosoriCircleVertexCount;
		private Vector3[] hosoriPipeVertices = new Vector3[0];

		#region OpenGL設定

		/// <summary>
		/// 描画前の準備。初回にOpenGLを設定し、溜まったバッファ・テクスチャ作成を実行する。
		/// </summary>
		private void PrepareGL()
		{
			if (!glInitialized)
			{
				Color background = Color.Black;
				if (LineParameters != null && !string.IsNullOrEmpty(LineParameters.BackgroundColor))
				{
					background = ColorTranslator.FromHtml(LineParameters.BackgroundColor);
				}
				GL.ClearColor(background);
				GL.Enable(EnableCap.DepthTest);
				GL.DepthFunc(DepthFunction.Lequal);
				GL.EnableClientState(ArrayCap.VertexArray);
				GL.EnableClientState(ArrayCap.ColorArray);
				DepthMaskState = 1;
				glInitialized = true;
			}

			Action[] tasks;
			lock (glTasks)
			{
				tasks = glTasks.ToArray();
				glTasks.Clear();
			}
			foreach (Action task in tasks)
			{
				task();
			}
		}

		/// <summary>
		/// GLコンテキストのあるスレッド（描画時）で実行する処理を登録する。
		/// </summary>
		private void RunOnGL(Action task)
		{
			lock (glTasks)
			{
				glTasks.Add(task);
			}
			if (glControl != null)
			{
				glControl.Invalidate();
			}
		}

		/// <summary>
		/// 描画領域のサイズ変更。
		/// </summary>
		private void glControl_view_Resize(object sender, EventArgs e)
		{
			if (glInitialized)
			{
				glControl.MakeCurrent();
				GL.Viewport(0, 0, glControl.Width, glControl.Height);
			}
			glControl.Invalidate();
		}

		/// <summary>
		/// バッファへデータを書き込む（なければ作成する）。
		/// </summary>
		private static void SetBuffer<T>(ref int buffer, BufferTarget target, T[] data, int elementSize) where T : struct
		{
			if (buffer == 0)
			{
				GL.GenBuffers(1, out buffer);
			}
			GL.BindBuffer(target, buffer);
			GL.BufferData(target, (IntPtr)(data.Length * elementSize), data, BufferUsageHint.StaticDraw);
			GL.BindBuffer(target, 0);
		}

		/// <summary>
		/// 頂点・色・インデックスの3つのバッファを作成する。
		/// </summary>
		private void SetLineBuffers(Vector3[] vertices, byte[] colors, int[] indices, Action<int, int, int> store, int a, int b, int c)
		{
			RunOnGL(delegate
			{
				SetBuffer(ref a, BufferTarget.ArrayBuffer, vertices, Vector3.SizeInBytes);
				SetBuffer(ref b, BufferTarget.ArrayBuffer, colors, sizeof(byte));
				SetBuffer(ref c, BufferTarget.ElementArrayBuffer, indices, sizeof(int));
				store(a, b, c);
			});
		}

		/// <summary>
		/// 文字を描いたテクスチャを作成する。
		/// </summary>
		private static int CreateTextTexture(string text, int width, int height, Color back, Color fore)
		{
			int texture;
			using (Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				using (Font font = new Font(FontFamily.GenericSansSerif, height * 0.6f, GraphicsUnit.Pixel))
				using (Brush brush = new SolidBrush(fore))
				{
					graphics.Clear(back);
					StringFormat format = new StringFormat();
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Center;
					graphics.DrawString(text ?? "", font, brush, new RectangleF(0, 0, width, height), format);
				}
				BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				GL.GenTextures(1, out texture);
				GL.BindTexture(TextureTarget.Texture2D, texture);
				GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
				GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
				GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, width, height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
				GL.BindTexture(TextureTarget.Texture2D, 0);
				bitmap.UnlockBits(data);
			}
			return texture;
		}

		/// <summary>
		/// 線の色（設定がなければ既定色）。
		/// </summary>
		private static Color GetLineColor(Owl.Walker.DrawParameters.LineProperty property, Color defaultColor)
		{
			if (property == null || string.IsNullOrEmpty(property.LineColor))
			{
				return defaultColor;
			}
			return ColorTranslator.FromHtml(property.LineColor);
		}

		/// <summary>
		/// 同じ色を頂点数分並べる（RGB）。
		/// </summary>
		private static byte[] RepeatColor(Color color, int count)
		{
			byte[] colors = new byte[count * 3];
			for (int i = 0; i < count; i++)
			{
				colors[i * 3] = color.R;
				colors[i * 3 + 1] = color.G;
				colors[i * 3 + 2] = color.B;
			}
			return colors;
		}

		/// <summary>
		/// 0から順の線分インデックス。
		/// </summary>
		private static int[] SequentialIndices(int count)
		{
			int[] indices = new int[count];
			for (int i = 0; i < count; i++)
			{
				indices[i] = i;
			}
			return indices;
		}

		#endregion

		#region 描画の補助

		/// <summary>
		/// 近接クリップ距離: クリップONのときは設定値、OFFのときは最小値。
		/// </summary>
		private float ClipNear
		{
			get { return ClipModeFlag ? NearClip[NearClipIndex] : NearClip[0]; }
		}

		/// <summary>
		/// 遠方クリップ距離: クリップONのときは設定値、OFFのときは最大値。
		/// </summary>
		private float ClipFar
		{
			get { return ClipModeFlag ? FarClip : ResourceArrays.GetSingle(21); }
		}

		/// <summary>
		/// 中心から、角度(angle + 視線補正d)の方向へlengthだけ離れた点（高さは中心と同じ）。
		/// </summary>
		private Vector3 GetEndVector3(Vector3 center, float length, float angle, float d)
		{
			float a = angle + d;
			return new Vector3(center.X + length * (float)Math.Cos(a), center.Y, center.Z + length * (float)Math.Sin(a));
		}

		/// <summary>
		/// 色IDから立木IDを得る（色ID = 立木ID + 1）。
		/// </summary>
		private void pickedTreyIdAssign(ref int pickedTreeId, int colorId)
		{
			pickedTreeId = colorId - 1;
		}

		/// <summary>
		/// 地表の三角形（[0]法線、[1]～[3]頂点）。
		/// </summary>
		private Vector3[] GetGroundTriangle(int triangle)
		{
			Vector3[] result = new Vector3[4];
			result[0] = groundNormals[triangle];
			result[1] = groundVertices[triangle * 3];
			result[2] = groundVertices[triangle * 3 + 1];
			result[3] = groundVertices[triangle * 3 + 2];
			return result;
		}

		/// <summary>
		/// 立木の記号番号。
		/// </summary>
		private int GetMarkerType(TreeInfo tree)
		{
			return tree.StatusFlag;
		}

		/// <summary>
		/// 記号番号による立木の塗り色。
		/// </summary>
		private MarkerInfo GetMarkerInfo(int markerType, int numMarker)
		{
			Color color = Color.LimeGreen;
			if ((markerType & (int)Flag.DELETE) != 0)
			{
				color = Color.Gray;
			}
			else if ((markerType & (int)Flag.KANBATU) != 0)
			{
				color = Color.Red;
			}
			else if ((markerType & (int)Flag.SELECTED) != 0)
			{
				color = Color.Yellow;
			}
			MarkerInfo info = new MarkerInfo();
			info.fillColor = color;
			info.fillBrush = new SolidBrush(color);
			return info;
		}

		#endregion

		#region データから描画用データを作る

		/// <summary>
		/// 点群を描画用の頂点バッファへ渡す（LineParameters.PCD_DivisionNumber 個に分割）。
		/// </summary>
		public void SetPointCloud(PointCloud pointCloud)
		{
			this.dataFilePath = pointCloud.PcdFilename;   // 立木状態を Manager に送るときの調査データフォルダ
			Vector3[] points = pointCloud.Points;
			ByteColor[] colors = pointCloud.Colors;
			int division = LineParameters != null && LineParameters.PCD_DivisionNumber > 0 ? LineParameters.PCD_DivisionNumber : 1;
			int chunk = (points.Length + division - 1) / division;
			Vector3[][] chunkPoints = new Vector3[division][];
			byte[][] chunkColors = new byte[division][];
			for (int i = 0; i < division; i++)
			{
				int start = Math.Min(points.Length, i * chunk);
				int count = Math.Min(points.Length, start + chunk) - start;
				chunkPoints[i] = new Vector3[count];
				Array.Copy(points, start, chunkPoints[i], 0, count);
				chunkColors[i] = new byte[count * 3];
				for (int k = 0; k < count; k++)
				{
					chunkColors[i][k * 3] = colors[start + k].Red;
					chunkColors[i][k * 3 + 1] = colors[start + k].Green;
					chunkColors[i][k * 3 + 2] = colors[start + k].Blue;
				}
			}

			RunOnGL(delegate
			{
				int[] oldBuffers = new int[pointBufferCount * 2];
				Array.Copy(pointVertexBuffers, 0, oldBuffers, 0, pointBufferCount);
				Array.Copy(pointColorBuffers, 0, oldBuffers, pointBufferCount, pointBufferCount);
				if (oldBuffers.Length > 0)
				{
					GL.DeleteBuffers(oldBuffers.Length, oldBuffers);
				}
				int[] vertexBuffers = new int[division];
				int[] colorBuffers = new int[division];
				int[] counts = new int[division];
				for (int i = 0; i < division; i++)
				{
					SetBuffer(ref vertexBuffers[i], BufferTarget.ArrayBuffer, chunkPoints[i], Vector3.SizeInBytes);
					SetBuffer(ref colorBuffers[i], BufferTarget.ArrayBuffer, chunkColors[i], sizeof(byte));
					counts[i] = chunkPoints[i].Length;
				}
				pointVertexBuffers = vertexBuffers;
				pointColorBuffers = colorBuffers;
				pointCounts = counts;
				pointBufferCount = division;
			});
			ReadPcd = pointCloud.ReadPcd;
		}

		/// <summary>
		/// 立木の番号付け（コンボボックスに出す名前を立木番号から付ける）。
		/// </summary>
		private void Collect_NumberingRyuboku_Priority()
		{
			if (treeInfos == null)
			{
				return;
			}
			foreach (TreeInfo tree in treeInfos)
			{
				if (string.IsNullOrEmpty(tree.Name))
				{
					tree.Name = tree.Number;
				}
			}
		}

		/// <summary>
		/// 立木の描画データ（番号テクスチャ、地表から立木への線、樹高位置から地表への線）を作る。
		/// </summary>
		private void makeTreeInfoOpengl()
		{
			if (treeInfos == null)
			{
				return;
			}
			List<TreeInfo> trees = treeInfos;
			string[] numbers = new string[trees.Count];
			for (int i = 0; i < trees.Count; i++)
			{
				numbers[i] = trees[i].Number;
			}
			RunOnGL(delegate
			{
				if (treeTextureIds.Length > 0)
				{
					GL.DeleteTextures(treeTextureIds.Length, treeTextureIds);
				}
				int[] textures = new int[numbers.Length];
				for (int i = 0; i < numbers.Length; i++)
				{
					textures[i] = CreateTextTexture(numbers[i], 128, 32, Color.White, Color.Black);
				}
				treeTextureIds = textures;
			});

			if (groundVtk == null)
			{
				return;
			}
			Vector3[] markerLines = new Vector3[trees.Count * 2];
			Vector3[] jyukoLines = new Vector3[trees.Count * 2];
			for (int i = 0; i < trees.Count; i++)
			{
				TreeInfo tree = trees[i];
				Vector3 marker = new Vector3(tree.X, tree.Z + ResourceArrays.GetSingle(32), -tree.Y);
				float ground = GetHeightFromGround(marker);
				markerLines[i * 2] = new Vector3(marker.X, ground, marker.Z);
				markerLines[i * 2 + 1] = marker;
				jyukoLines[i * 2] = new Vector3(marker.X, ground, marker.Z);
				jyukoLines[i * 2 + 1] = new Vector3(marker.X, tree.Z + tree.Height - ResourceArrays.GetSingle(52), marker.Z);
			}
			byte[] lineColors = RepeatColor(Color.White, markerLines.Length);
			int[] lineIndices = SequentialIndices(markerLines.Length);
			SetLineBuffers(markerLines, lineColors, lineIndices, delegate(int a, int b, int c)
			{
				treeCacheA = a; treeCacheB = b; treeCacheC = c;
				treeLineVertexCount = lineIndices.Length;
			}, treeCacheA, treeCacheB, treeCacheC);
			SetLineBuffers(jyukoLines, lineColors, lineIndices, delegate(int a, int b, int c)
			{
				treeLineCacheA = a; treeLineCacheB = b; treeLineCacheC = c;
				treeLineIndex = lineIndices.Length;
			}, treeLineCacheA, treeLineCacheB, treeLineCacheC);
		}

		/// <summary>
		/// スキャン位置の描画データ（名前テクスチャ、足元の十字線）を作る。
		/// </summary>
		private void makeScanPositionOpengl()
		{
			if (scanPositions == null)
			{
				return;
			}
			List<ScanPosition> positions = scanPositions;
			string[] names = new string[positions.Count];
			Vector3[] crosses = new Vector3[positions.Count * 4];
			float half = scanPosWidth / 2f;
			for (int i = 0; i < positions.Count; i++)
			{
				names[i] = positions[i].PosName;
				Vector3 p = new Vector3(positions[i].X, positions[i].Z, -positions[i].Y);
				crosses[i * 4] = p - new Vector3(half, 0f, 0f);
				crosses[i * 4 + 1] = p + new Vector3(half, 0f, 0f);
				crosses[i * 4 + 2] = p - new Vector3(0f, 0f, half);
				crosses[i * 4 + 3] = p + new Vector3(0f, 0f, half);
			}
			RunOnGL(delegate
			{
				if (scanPosTextureIds.Length > 0)
				{
					GL.DeleteTextures(scanPosTextureIds.Length, scanPosTextureIds);
				}
				int[] textures = new int[names.Length];
				for (int i = 0; i < names.Length; i++)
				{
					textures[i] = CreateTextTexture(names[i], 128, 64, Color.RoyalBlue, Color.White);
				}
				scanPosTextureIds = textures;
			});
			int[] indices = SequentialIndices(crosses.Length);
			SetLineBuffers(crosses, RepeatColor(Color.Cyan, crosses.Length), indices, delegate(int a, int b, int c)
			{
				scanPosCacheA = a; scanPosCacheB = b; scanPosCacheC = c;
				scanPosVertexCount = indices.Length;
			}, scanPosCacheA, scanPosCacheB, scanPosCacheC);
		}

		/// <summary>
		/// スキャン位置を順に結ぶ、地表に沿った線を作る。
		/// </summary>
		private void makeKujirasinContourLineSegment()
		{
			if (scanPositions == null || groundVtk == null || scanPositions.Count < 2)
			{
				return;
			}
			List<Vector3> vertices = new List<Vector3>();
			int steps = 20;
			for (int i = 0; i < scanPositions.Count; i++)
			{
				ScanPosition from = scanPositions[i];
				ScanPosition to = scanPositions[(i + 1) % scanPositions.Count];
				Vector3 start = new Vector3(from.X, from.Z, -from.Y);
				Vector3 end = new Vector3(to.X, to.Z, -to.Y);
				Vector3 previous = start;
				previous.Y = GetHeightFromGround(start);
				for (int s = 1; s <= steps; s++)
				{
					Vector3 next = Vector3.Lerp(start, end, (float)s / steps);
					next.Y = GetHeightFromGround(next);
					vertices.Add(previous);
					vertices.Add(next);
					previous = next;
				}
			}
			Vector3[] lines = vertices.ToArray();
			int[] indices = SequentialIndices(lines.Length);
			SetLineBuffers(lines, RepeatColor(Color.Yellow, lines.Length), indices, delegate(int a, int b, int c)
			{
				connectCacheA = a; connectCacheB = b; connectCacheC = c;
				connectLineCount = indices.Length;
			}, connectCacheA, connectCacheB, connectCacheC);
		}

		/// <summary>
		/// 地表データから、三角形・法線と描画用バッファ（線、三角形ごとの色ID）を作る。
		/// </summary>
		private void setGroundVtkData()
		{
			if (groundVtk == null)
			{
				return;
			}
			Vector3[] points = groundVtk.Points;
			int[] lineIndices = groundVtk.Indices;
			int triangleCount = lineIndices.Length / 6;
			groundVertices = new Vector3[triangleCount * 3];
			groundNormals = new Vector3[triangleCount];
			byte[] idColors = new byte[triangleCount * 9];
			for (int t = 0; t < triangleCount; t++)
			{
				Vector3 p0 = points[lineIndices[t * 6]];
				Vector3 p1 = points[lineIndices[t * 6 + 2]];
				Vector3 p2 = points[lineIndices[t * 6 + 4]];
				groundVertices[t * 3] = p0;
				groundVertices[t * 3 + 1] = p1;
				groundVertices[t * 3 + 2] = p2;
				Vector3 normal = Vector3.Cross(p1 - p0, p2 - p0);
				if (normal.Y < 0f)
				{
					normal = -normal;
				}
				groundNormals[t] = normal.Length > 0f ? Vector3.Normalize(normal) : Vector3.UnitY;
				byte[] id = BitConverter.GetBytes(t + 1);
				for (int k = 0; k < 3; k++)
				{
					idColors[t * 9 + k * 3] = id[0];
					idColors[t * 9 + k * 3 + 1] = id[1];
					idColors[t * 9 + k * 3 + 2] = id[2];
				}
			}

			byte[] colors = new byte[points.Length * 3];
			for (int i = 0; i < points.Length; i++)
			{
				Array.Copy(groundVtk.Colors[i].GetRGBArray(), 0, colors, i * 3, 3);
			}
			SetLineBuffers(points, colors, lineIndices, delegate(int a, int b, int c)
			{
				groundCacheA = a; groundCacheB = b; groundCacheC = c;
			}, groundCacheA, groundCacheB, groundCacheC);

			Vector3[] meshVertices = groundVertices;
			int[] meshIndices = SequentialIndices(meshVertices.Length);
			SetLineBuffers(meshVertices, idColors, meshIndices, delegate(int a, int b, int c)
			{
				meshCacheA = a; meshCacheB = b; meshCacheC = c;
				meshVertexCount = meshIndices.Length;
			}, meshCacheA, meshCacheB, meshCacheC);
		}

		/// <summary>
		/// 地表の高さ検索用に、三角形の番号を色で塗ったビットマップ（XZ平面の格子）を作る。
		/// </summary>
		private void makeLattice()
		{
			if (groundVtk == null || groundVertices.Length == 0)
			{
				return;
			}
			float minX = float.MaxValue, maxX = float.MinValue, minZ = float.MaxValue, maxZ = float.MinValue;
			foreach (Vector3 p in groundVertices)
			{
				minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
				minZ = Math.Min(minZ, p.Z); maxZ = Math.Max(maxZ, p.Z);
			}
			float size = Math.Max(maxX - minX, maxZ - minZ);
			float rate = size > 0f ? 1024f / size : 1f;
			int width = (int)(rate * (maxX - minX)) + 1;
			int height = (int)(rate * (maxZ - minZ)) + 1;
			Bitmap lattice = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			using (Graphics graphics = Graphics.FromImage(lattice))
			{
				graphics.Clear(Color.Black);
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
				int triangleCount = groundVertices.Length / 3;
				for (int t = 0; t < triangleCount; t++)
				{
					byte[] id = BitConverter.GetBytes(t + 1);
					using (Brush brush = new SolidBrush(Color.FromArgb(255, id[0], id[1], id[2])))
					{
						PointF[] corners = new PointF[3];
						for (int k = 0; k < 3; k++)
						{
							Vector3 p = groundVertices[t * 3 + k];
							corners[k] = new PointF(rate * (p.X - minX), rate * (p.Z - minZ));
						}
						graphics.FillPolygon(brush, corners);
					}
				}
			}
			if (canvasBitmap != null)
			{
				canvasBitmap.Dispose();
			}
			canvasBitmap = lattice;
			rangeX = rate;
			rangeY = minX;
			rangeDepth = minZ;
		}

		/// <summary>
		/// 地表の外接直方体の最小角（XZ平面の原点）を求める。
		/// </summary>
		private void makeBBox()
		{
			if (groundVtk == null || groundVtk.Points.Length == 0)
			{
				return;
			}
			Vector3 min = groundVtk.Points[0];
			foreach (Vector3 p in groundVtk.Points)
			{
				min = Vector3.ComponentMin(min, p);
			}
			offsetX = min.X;
			offsetY = min.Z;
		}

		/// <summary>
		/// 地表の三角形から、ContourStep 間隔の等高線を作る。
		/// </summary>
		private void makeContourLines()
		{
			if (groundVtk == null || ContourStep <= 0f)
			{
				return;
			}
			List<Vector3> vertices = new List<Vector3>();
			int triangleCount = groundVertices.Length / 3;
			for (int t = 0; t < triangleCount; t++)
			{
				Vector3[] p = new Vector3[] { groundVertices[t * 3], groundVertices[t * 3 + 1], groundVertices[t * 3 + 2] };
				float low = Math.Min(p[0].Y, Math.Min(p[1].Y, p[2].Y));
				float high = Math.Max(p[0].Y, Math.Max(p[1].Y, p[2].Y));
				for (float level = (float)Math.Ceiling(low / ContourStep) * ContourStep; level < high; level += ContourStep)
				{
					List<Vector3> crossing = new List<Vector3>();
					for (int k = 0; k < 3; k++)
					{
						Vector3 a = p[k];
						Vector3 b = p[(k + 1) % 3];
						if ((a.Y <= level && b.Y > level) || (b.Y <= level && a.Y > level))
						{
							crossing.Add(Vector3.Lerp(a, b, (level - a.Y) / (b.Y - a.Y)));
						}
					}
					if (crossing.Count == 2)
					{
						vertices.Add(crossing[0]);
						vertices.Add(crossing[1]);
					}
				}
			}
			Vector3[] lines = vertices.ToArray();
			int[] indices = SequentialIndices(lines.Length);
			Color color = GetLineColor(LineParameters != null ? LineParameters.ContourLineProperty : null, Color.Orange);
			SetLineBuffers(lines, RepeatColor(color, lines.Length), indices, delegate(int a, int b, int c)
			{
				contourCacheA = a; contourCacheB = b; contourCacheC = c;
				contourVertexCount = indices.Length;
			}, contourCacheA, contourCacheB, contourCacheC);
		}

		/// <summary>
		/// 調査範囲の線に沿って、地表に立てた帯（面と法線）を作る。
		/// </summary>
		private void makeContourEdge()
		{
			if (groundVtk == null || AreaLinePoints == null || AreaLinePoints.Length < 2)
			{
				return;
			}
			int count = AreaLinePoints.Length;
			Vector3[] normals = new Vector3[count];
			Vector3[] vertices = new Vector3[count * 4];
			float bandHeight = scanPosHeight;
			for (int i = 0; i < count; i++)
			{
				PointF from = AreaLinePoints[i];
				PointF to = AreaLinePoints[(i + 1) % count];
				Vector3 a = new Vector3(from.X, 0f, -from.Y);
				Vector3 b = new Vector3(to.X, 0f, -to.Y);
				a.Y = GetHeightFromGround(a);
				b.Y = GetHeightFromGround(b);
				vertices[i * 4] = a;
				vertices[i * 4 + 1] = b;
				vertices[i * 4 + 2] = b + new Vector3(0f, bandHeight, 0f);
				vertices[i * 4 + 3] = a + new Vector3(0f, bandHeight, 0f);
				Vector3 normal = Vector3.Cross(b - a, Vector3.UnitY);
				normals[i] = normal.Length > 0f ? Vector3.Normalize(normal) : Vector3.UnitX;
			}
			areaVertices = vertices;
			areaNormals = normals;
		}

		/// <summary>
		/// 地表の全体が見えるように、斜め上から見下ろす角度と倍率にする（起動時の自動調整）。
		/// </summary>
		public void FitToGround()
		{
			if (groundVtk == null)
			{
				return;
			}
			float radius = 0f;
			foreach (Vector3 p in groundVtk.Points)
			{
				radius = Math.Max(radius, new Vector2(p.X, p.Z).Length);
			}
			YawAngle = (float)(Math.PI / 4.0);
			SetZoomRate(radius * 2f);
		}

		/// <summary>
		/// 細りの描画データ（断面の中心を結ぶ線、断面の直径の円）を作る。
		/// </summary>
		private void makeHosoriOpengl()
		{
			if (hosori == null || hosori.HosoriItems == null)
			{
				return;
			}
			const int segments = 24;
			List<Vector3> lines = new List<Vector3>();
			List<Vector3> circles = new List<Vector3>();
			foreach (HosoriItem item in hosori.HosoriItems)
			{
				List<TakasaChokei> sections = item.TakasaChokeis ?? new List<TakasaChokei>();
				for (int i = 0; i < sections.Count; i++)
				{
					Vector3 center = new Vector3(sections[i].X, sections[i].Y, sections[i].Z);
					if (i > 0)
					{
						lines.Add(new Vector3(sections[i - 1].X, sections[i - 1].Y, sections[i - 1].Z));
						lines.Add(center);
					}
					for (int k = 0; k < segments; k++)
					{
						circles.Add(GetEndVector3(center, sections[i].Chokei / 2f, (float)(k * 2.0 * Math.PI / segments), 0f));
						circles.Add(GetEndVector3(center, sections[i].Chokei / 2f, (float)((k + 1) * 2.0 * Math.PI / segments), 0f));
					}
				}
			}
			Vector3[] lineVertices = lines.ToArray();
			int[] lineIndices = SequentialIndices(lineVertices.Length);
			SetLineBuffers(lineVertices, RepeatColor(Color.Orange, lineVertices.Length), lineIndices, delegate(int a, int b, int c)
			{
				hosoriLineCacheA = a; hosoriLineCacheB = b; hosoriLineCacheC = c;
				hosoriLineVertexCount = lineIndices.Length;
			}, hosoriLineCacheA, hosoriLineCacheB, hosoriLineCacheC);
			Vector3[] circleVertices = circles.ToArray();
			int[] circleIndices = SequentialIndices(circleVertices.Length);
			SetLineBuffers(circleVertices, RepeatColor(Color.Cyan, circleVertices.Length), circleIndices, delegate(int a, int b, int c)
			{
				hosoriCircleCacheA = a; hosoriCircleCacheB = b; hosoriCircleCacheC = c;
				hosoriCircleVertexCount = circleIndices.Length;
			}, hosoriCircleCacheA, hosoriCircleCacheB, hosoriCircleCacheC);
		}

		#endregion
	}
}
