/*
 * Draws a marker for each KuiInfo entry as a stack of boxes in the 3D view, and supplies the box
 * geometry and camera math around them. RenderKuiInfos walks KuiInfos2, lays out one box per layer
 * above each entry's position, picks colors, and passes each box to RenderOutline. RenderOutline
 * asks BuildSegments for faces and normals and emits them as GL quads. For the selected entry in
 * SetPlyerPosition mode, RenderKuiInfos reuses BuildSegments to trace a wireframe around the whole
 * stack. The faces and normals lists are read in parallel by index, and GL state changed for a
 * draw is reset after the matching GL.End.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using Owl.Walker.Data;

namespace Owl.Walker
{
	public partial class View3D : UserControl
	{
		/// <summary>
		/// With useAreaColors false, draws the normal colored view, plus a wireframe around the
		/// stack of the selected entry in SetPlyerPosition mode. With it true, every layer of an
		/// entry gets one color built from the bytes of its area number, and no wireframe is drawn.
		/// Heights, centers, sizes and colors are rebuilt on every iteration, so nothing carries
		/// over between entries.
		/// </summary>
		private void RenderKuiInfos(bool useAreaColors)
		{
			for (int index = ResourceArrays.GetInt32(1); index < StaticHolder276.evl(this.KuiInfos2); index += ResourceArrays.GetInt32(2))
			{
				KuiInfo kui = StaticHolder080.egj(this.KuiInfos2, index);
				float x = kui.X;
				// The data's Y is negated into world Z, and the data's Z becomes the vertical
				// axis, so each stack rises along GL's Y.
				float z = -kui.Y;
				float baseY = kui.Z;
				int layerCount = ResourceArrays.GetInt32(3);
				float width = ResourceArrays.GetSingle(53);
				// Height entries not assigned below keep the default 0.
				float[] heights = new float[layerCount];
				heights[ResourceArrays.GetInt32(1)] = ResourceArrays.GetSingle(26);
				heights[ResourceArrays.GetInt32(2)] = ResourceArrays.GetSingle(49);
				// The highlighted entry is enlarged by scaling the width and both assigned heights
				// by the same factor, which keeps its proportions.
				if (index == this.HighlightIndex)
				{
					width *= ResourceArrays.GetSingle(6);
					heights[ResourceArrays.GetInt32(1)] *= ResourceArrays.GetSingle(6);
					heights[ResourceArrays.GetInt32(2)] *= ResourceArrays.GetSingle(6);
				}
				Vector3[] centers = new Vector3[layerCount];
				Vector3[] sizes = new Vector3[layerCount];
				for (int layer = ResourceArrays.GetInt32(1); layer < layerCount; layer += ResourceArrays.GetInt32(2))
				{
					// Layer 0 sits on the entry's base. The next matched layer sits on the base
					// plus the first assigned height, so it stacks on top. A layer matching
					// neither check keeps this constant starting value.
					float bottom = ResourceArrays.GetSingle(0);
					if (layer == 0)
					{
						bottom = baseY;
					}
					if (layer == ResourceArrays.GetInt32(2))
					{
						bottom = baseY + heights[ResourceArrays.GetInt32(1)];
					}
					// The center sits above bottom by the height divided by the same constant that
					// BuildSegments divides size by. Traced with divisor k: center = bottom + h/k,
					// and BuildSegments' min Y = center − h/k = bottom, so each box's lower face
					// lands exactly on its bottom.
					float centerY = bottom + heights[layer] / ResourceArrays.GetSingle(6);
					centers[layer] = new Vector3(x, centerY, z);
					// Width is used for both X and Z, so every layer has a square footprint.
					sizes[layer] = new Vector3(width, heights[layer], width);
				}
				Color4[] colors = new Color4[layerCount];
				// Color.Color4 conversion maps each 0–255 byte to 0–1, so these constants must
				// stay within the byte range that FromArgb accepts.
				colors[ResourceArrays.GetInt32(1)] = ColorConverter.cwp(StaticHolder058.eer(ResourceArrays.GetInt32(11), ResourceArrays.GetInt32(11), ResourceArrays.GetInt32(11), ResourceArrays.GetInt32(11)));
				colors[ResourceArrays.GetInt32(2)] = ColorConverter.cwp(StaticHolder058.eer(ResourceArrays.GetInt32(11), ResourceArrays.GetInt32(11), ResourceArrays.GetInt32(1), ResourceArrays.GetInt32(1)));
				// Only outside area-color mode does the selected entry get a different first-layer
				// color. The same condition gates the wireframe below, so the two always appear
				// together.
				if (index == StaticHolder310.eyb(this) && this.PositionMode == View3D.eCurrentPositionType.SetPlyerPosition && !useAreaColors)
				{
					colors[ResourceArrays.GetInt32(1)] = ColorConverter.cwp(StaticHolder058.eer(ResourceArrays.GetInt32(11), ResourceArrays.GetInt32(11), ResourceArrays.GetInt32(42), ResourceArrays.GetInt32(42)));
				}
				if (useAreaColors)
				{
					// The area number is the index plus a constant offset. Its bytes come from
					// BitConverter in machine byte order and feed the RGB channels, with a
					// constant alpha. Example: on a little-endian machine, area 258 gives bytes
					// {2, 1, 0, 0}, so the indices read here decide which channel gets which byte.
					int area = index + ResourceArrays.GetInt32(2);
					byte[] areaColor = StaticHolder207.eqd(area);
					Color4 color = ColorConverter.cwp(StaticHolder058.eer(ResourceArrays.GetInt32(11), areaColor[ResourceArrays.GetInt32(1)], areaColor[ResourceArrays.GetInt32(2)], areaColor[ResourceArrays.GetInt32(3)]));
					colors[ResourceArrays.GetInt32(1)] = color;
					colors[ResourceArrays.GetInt32(2)] = color;
				}
				for (int layer = ResourceArrays.GetInt32(1); layer < layerCount; layer += ResourceArrays.GetInt32(2))
				{
					// The area-color flag, taken as 0 or 1, is compared with a constant. When the
					// result is true, RenderOutline enables its extra capabilities and sends a
					// normal for each face.
					bool overlay = (useAreaColors ? 1 : 0) == ResourceArrays.GetInt32(1);
					StaticHolder308.exx(this, centers[layer], sizes[layer], colors[layer], overlay);
				}
				// Runs under exactly the same condition as the color override above.
				if (index == StaticHolder310.eyb(this) && this.PositionMode == View3D.eCurrentPositionType.SetPlyerPosition && !useAreaColors)
				{
					Vector3[] ends = new Vector3[ResourceArrays.GetInt32(3)];
					// The first end point is the first layer's center lowered by its height over
					// the divisor, which by the trace above is its lower face. The second end
					// point is the last layer's center raised the same way, which is its top face.
					ends[ResourceArrays.GetInt32(1)] = centers[ResourceArrays.GetInt32(1)];
					ends[ResourceArrays.GetInt32(1)].Y = ends[ResourceArrays.GetInt32(1)].Y - sizes[ResourceArrays.GetInt32(1)].Y / ResourceArrays.GetSingle(6);
					ends[ResourceArrays.GetInt32(2)] = centers[layerCount - ResourceArrays.GetInt32(2)];
					ends[ResourceArrays.GetInt32(2)].Y = ends[ResourceArrays.GetInt32(2)].Y + sizes[layerCount - ResourceArrays.GetInt32(2)].Y / ResourceArrays.GetSingle(6);
					// The center is the sum of the first two end points divided by ends.Length. It
					// is their midpoint when the array has exactly two slots.
					Vector3 center = StaticHolder298.exd(StaticHolder115.ejb(ends[ResourceArrays.GetInt32(1)], ends[ResourceArrays.GetInt32(2)]), ends.Length);
					float totalHeight = ResourceArrays.GetSingle(0);
					for (int layer = ResourceArrays.GetInt32(1); layer < layerCount; layer += ResourceArrays.GetInt32(2))
					{
						totalHeight += sizes[layer].Y;
					}
					Vector3 outlineSize = default(Vector3);
					outlineSize.X = sizes[ResourceArrays.GetInt32(1)].X + ResourceArrays.GetSingle(6) * this.LabelOffset;
					outlineSize.Z = sizes[ResourceArrays.GetInt32(1)].Z + ResourceArrays.GetSingle(6) * this.LabelOffset;
					// The outline spans the sum of all layer heights, and every axis is padded by
					// LabelOffset times the same constant, so the wireframe is sized to the whole
					// stack rather than to one layer.
					outlineSize.Y = totalHeight + ResourceArrays.GetSingle(6) * this.LabelOffset;
					List<Vector3[]> faces = null;
					List<Vector3> normals = null;
					// BuildSegments replaces both lists; their null starting values are never
					// read.
					StaticHolder311.eyd(this, center, outlineSize, ref faces, ref normals);
					Vector3[] topFace = null;
					Vector3[] bottomFace = null;
					// Top and bottom faces are found by exact equality of their normals with UnitY
					// and its negation, so BuildSegments must emit exactly those normals. If
					// several faces match, the last one wins. cornerCount is read from topFace, so
					// a top face has to be found.
					for (int face = ResourceArrays.GetInt32(1); face < StaticHolder315.eyl(faces); face += ResourceArrays.GetInt32(2))
					{
						if (StaticHolder313.eyh(StaticHolder312.eyf(normals, face), Vector3.UnitY))
						{
							topFace = StaticHolder314.eyj(faces, face);
						}
						if (StaticHolder313.eyh(StaticHolder312.eyf(normals, face), StaticHolder057.eep(Vector3.UnitY)))
						{
							bottomFace = StaticHolder314.eyj(faces, face);
						}
					}
					int cornerCount = topFace.Length;
					// Line width and color are set before GL.Begin, because GL.LineWidth is not
					// allowed between Begin and End. The width comes from DepthTestMode.
					StaticHolder285.ewd(this.DepthTestMode);
					StaticHolder286.ewf(this.OutlineColor);
					StaticHolder267.eut(PrimitiveType.Lines);
					// For each corner, one line runs along the top face to the next corner, with
					// the last corner wrapping back to the loop's first. A second line drops from
					// the top corner to the bottom-face corner with the same index. The bottom
					// face's own edges are not drawn. The index pairing holds because
					// BuildSegments builds both rings from one corner array in the same order.
					for (int corner = ResourceArrays.GetInt32(1); corner < cornerCount; corner += ResourceArrays.GetInt32(2))
					{
						int next = corner + ResourceArrays.GetInt32(2);
						if (next >= cornerCount)
						{
							next = ResourceArrays.GetInt32(1);
						}
						StaticHolder279.evr(topFace[corner]);
						StaticHolder279.evr(topFace[next]);
						StaticHolder279.evr(topFace[corner]);
						StaticHolder279.evr(bottomFace[corner]);
					}
					StaticHolder271.evb();
					// The width is reset to a constant after GL.End, not to the width in force
					// before the call.
					StaticHolder285.ewd(ResourceArrays.GetSingle(1));
				}
			}
		}

		/// <summary>
		/// Fills the box with the given center and size as GL quads in color's RGB. The alpha
		/// channel is dropped because GL.Color3 takes only three components.
		/// </summary>
		internal void RenderOutline(Vector3 position, Vector3 size, Color4 color, bool overlay)
		{
			// Overlay mode enables two capabilities chosen by constants, and the same constants
			// disable them again at the end, so the two calls pair up.
			if (overlay)
			{
				StaticHolder237.esl((EnableCap)ResourceArrays.GetInt32(155));
				StaticHolder237.esl((EnableCap)ResourceArrays.GetInt32(175));
			}
			// The depth mask is set from a constant before GL.Begin, where GL allows it.
			// Afterwards it is set to DepthMaskState, not to whatever it was before this call.
			StaticHolder264.eun(ResourceArrays.GetInt32(1));
			StaticHolder283.evz(color.R, color.G, color.B);
			List<Vector3[]> faces = StaticHolder316.eyn();
			List<Vector3> normals = VectorListBuilder.cev();
			StaticHolder311.eyd(this, position, size, ref faces, ref normals);
			StaticHolder267.eut(PrimitiveType.Quads);
			// Each face is sent as four vertices, read at four constant indices of its array. In
			// overlay mode, normals[face] is sent before those vertices, so GL applies that normal
			// to them.
			for (int face = ResourceArrays.GetInt32(1); face < StaticHolder315.eyl(faces); face += ResourceArrays.GetInt32(2))
			{
				if (overlay)
				{
					StaticHolder302.exl(StaticHolder312.eyf(normals, face));
				}
				StaticHolder279.evr(StaticHolder314.eyj(faces, face)[ResourceArrays.GetInt32(1)]);
				StaticHolder279.evr(StaticHolder314.eyj(faces, face)[ResourceArrays.GetInt32(2)]);
				StaticHolder279.evr(StaticHolder314.eyj(faces, face)[ResourceArrays.GetInt32(3)]);
				StaticHolder279.evr(StaticHolder314.eyj(faces, face)[ResourceArrays.GetInt32(0)]);
			}
			StaticHolder271.evb();
			StaticHolder264.eun(this.DepthMaskState);
			if (overlay)
			{
				StaticHolder238.esn((EnableCap)ResourceArrays.GetInt32(155));
				StaticHolder238.esn((EnableCap)ResourceArrays.GetInt32(175));
			}
		}

		/// <summary>
		/// Builds an axis-aligned box spanning center ± size/k. Faces go in this order: the top
		/// ring, then one quad per side, then the bottom ring. Each face added is matched by one
		/// normal in the same order, because callers read normals[i] for faces[i].
		/// </summary>
		internal void BuildSegments(Vector3 center, Vector3 size, out List<Vector3[]> faces, out List<Vector3> normals)
		{
			faces = StaticHolder316.eyn();
			List<Vector3> normalList = VectorListBuilder.cev();
			normals = normalList;
			Vector3 halfSize = StaticHolder298.exd(size, ResourceArrays.GetSingle(6));
			Vector3 maxCorner = StaticHolder115.ejb(center, halfSize);
			Vector3 minCorner = TriangleCenter.cfh(center, halfSize);
			Vector3[] corners = new Vector3[ResourceArrays.GetInt32(8)];
			// The corners fix only the XZ footprint; their Y is a placeholder that the rings
			// replace.
			corners[ResourceArrays.GetInt32(1)] = new Vector3(minCorner.X, ResourceArrays.GetSingle(0), maxCorner.Z);
			corners[ResourceArrays.GetInt32(2)] = new Vector3(minCorner.X, ResourceArrays.GetSingle(0), minCorner.Z);
			corners[ResourceArrays.GetInt32(3)] = new Vector3(maxCorner.X, ResourceArrays.GetSingle(0), minCorner.Z);
			corners[ResourceArrays.GetInt32(0)] = new Vector3(maxCorner.X, ResourceArrays.GetSingle(0), maxCorner.Z);
			Vector3[] topRing = new Vector3[corners.Length];
			Vector3[] bottomRing = new Vector3[corners.Length];
			// The two rings share X and Z at every index and differ only in Y (max versus min).
			// RenderKuiInfos relies on this to pair top and bottom corners.
			for (int corner = ResourceArrays.GetInt32(1); corner < corners.Length; corner += ResourceArrays.GetInt32(2))
			{
				float x = corners[corner].X;
				float z = corners[corner].Z;
				topRing[corner] = new Vector3(x, maxCorner.Y, z);
				bottomRing[corner] = new Vector3(x, minCorner.Y, z);
			}
			StaticHolder317.eyp(faces, topRing);
			LineBatch.cfl(normals, new Vector3(ResourceArrays.GetSingle(0), ResourceArrays.GetSingle(1), ResourceArrays.GetSingle(0)));
			for (int side = ResourceArrays.GetInt32(1); side < ResourceArrays.GetInt32(8); side += ResourceArrays.GetInt32(2))
			{
				int current = side;
				int next = side + ResourceArrays.GetInt32(2);
				// When side hits this constant, current and next are reset so the last side closes
				// the ring back to its first corner.
				if (side == ResourceArrays.GetInt32(0))
				{
					current = ResourceArrays.GetInt32(0);
					next = ResourceArrays.GetInt32(1);
				}
				// Vertices go bottom-current, top-current, top-next, bottom-next, so consecutive
				// vertices walk around the side face.
				Vector3[] quad = new Vector3[ResourceArrays.GetInt32(8)];
				quad[ResourceArrays.GetInt32(1)] = bottomRing[current];
				quad[ResourceArrays.GetInt32(2)] = topRing[current];
				quad[ResourceArrays.GetInt32(3)] = topRing[next];
				quad[ResourceArrays.GetInt32(0)] = bottomRing[next];
				StaticHolder317.eyp(faces, quad);
				// The side normal is chosen by side index. Each side must match exactly one of
				// these checks, or normals would fall out of step with faces.
				if (side == 0)
				{
					LineBatch.cfl(normals, new Vector3(ResourceArrays.GetSingle(17), ResourceArrays.GetSingle(0), ResourceArrays.GetSingle(0)));
				}
				if (side == ResourceArrays.GetInt32(2))
				{
					LineBatch.cfl(normals, new Vector3(ResourceArrays.GetSingle(0), ResourceArrays.GetSingle(0), ResourceArrays.GetSingle(17)));
				}
				if (side == ResourceArrays.GetInt32(3))
				{
					LineBatch.cfl(normals, new Vector3(ResourceArrays.GetSingle(1), ResourceArrays.GetSingle(0), ResourceArrays.GetSingle(0)));
				}
				if (side == ResourceArrays.GetInt32(0))
				{
					LineBatch.cfl(normals, new Vector3(ResourceArrays.GetSingle(0), ResourceArrays.GetSingle(0), ResourceArrays.GetSingle(1)));
				}
			}
			// The bottom ring is added last. RenderKuiInfos finds it by comparing its normal with
			// -UnitY.
			StaticHolder317.eyp(faces, bottomRing);
			LineBatch.cfl(normals, new Vector3(ResourceArrays.GetSingle(0), ResourceArrays.GetSingle(17), ResourceArrays.GetSingle(0)));
		}

		/// <summary>
		/// The upper bound is applied before the lower, so if the two constants ever crossed, the
		/// lower bound would win. ZoomRate feeds ScaleVector. The title update runs on the
		/// control's thread: Control.Invoke blocks until the delegate finishes there, and the
		/// return keeps the direct call from running a second time.
		/// </summary>
		public void SetZoomRate(float newZoomRate)
		{
			float requested = newZoomRate;
			float maximum = ResourceArrays.GetSingle(54);
			if (requested > maximum)
			{
				newZoomRate = ResourceArrays.GetSingle(54);
			}
			if (newZoomRate < ResourceArrays.GetSingle(19))
			{
				newZoomRate = ResourceArrays.GetSingle(19);
			}
			this.ZoomRate = newZoomRate;
			if (StaticHolder148.elp(this))
			{
				StaticHolder318.eyr(this, new View3D.UpdateZoomRateMenuTitleTextDelegate(this.RaiseZoomRateMenuTitleText));
				return;
			}
			StaticHolder319.eyt(this);
		}

		/// <summary>
		/// Takes the vector (forward, sin yaw, cos yaw) and rotates its X/Z pair by PitchAngle in
		/// radians. Example: pitch 0 gives x = forward, y = sin yaw, z = cos yaw.
		/// </summary>
		private Vector3 ComputeViewOffset()
		{
			float forward = ResourceArrays.GetSingle(0);
			float yawSin = (float)SinTable.det(this.YawAngle);
			float yawCos = (float)CosTable.der(this.YawAngle);
			float x = (float)(forward * CosTable.der(this.PitchAngle) - yawCos * SinTable.det(this.PitchAngle));
			float y = yawSin;
			float z = (float)(forward * SinTable.det(this.PitchAngle) + yawCos * CosTable.der(this.PitchAngle));
			return new Vector3(x, y, z);
		}

		/// <summary>
		/// Multiplies every component by ZoomRate × ModelScale. Example: ZoomRate 2 and ModelScale
		/// 0.5 leave the vector unchanged.
		/// </summary>
		internal Vector3 ScaleVector(Vector3 e)
		{
			return StaticHolder114.eiz(this.ZoomRate * this.ModelScale, e);
		}

		/// <summary>
		/// Returns a signed angle in radians between a projected ground segment and the scaled
		/// target, both measured from the segment's projected end point. Only X and Z take part; Y
		/// is ignored throughout.
		/// </summary>
		private float ComputeContactDepth(Vector3 position, float length, Vector3 target)
		{
			float startX = position.X;
			float startZ = position.Z;
			float angle = ResourceArrays.GetSingle(35);
			// The end point lies length away from the start, at a fixed angle in the XZ plane.
			float endX = startX + (float)(length * CosTable.der(angle));
			float endZ = startZ + (float)(length * SinTable.det(angle));
			Vector3[] points = new Vector3[ResourceArrays.GetInt32(3)];
			points[ResourceArrays.GetInt32(1)] = new Vector3(startX, ResourceArrays.GetSingle(0), startZ);
			points[ResourceArrays.GetInt32(2)] = new Vector3(endX, ResourceArrays.GetSingle(0), endZ);
			for (int i = ResourceArrays.GetInt32(1); i < ResourceArrays.GetInt32(3); i += ResourceArrays.GetInt32(2))
			{
				// Adds the view matrix's X and Z translation (M41, M43), the row where OpenTK's
				// row-vector convention stores translation.
				points[i].X = points[i].X + StaticHolder320.eyv(ref this.ViewMatrix);
				points[i].Z = points[i].Z + StaticHolder321.eyx(ref this.ViewMatrix);
			}
			Vector3[] projected = new Vector3[ResourceArrays.GetInt32(3)];
			// Applies the X/Z part of the projection matrix. A row vector p times M gives X =
			// p.X·M11 + p.Z·M31 and Z = p.X·M13 + p.Z·M33.
			projected[ResourceArrays.GetInt32(1)].X = StaticHolder322.eyz(ref this.ProjectionMatrix) * points[ResourceArrays.GetInt32(1)].X + StaticHolder323.ezb(ref this.ProjectionMatrix) * points[ResourceArrays.GetInt32(1)].Z;
			projected[ResourceArrays.GetInt32(1)].Z = StaticHolder324.ezd(ref this.ProjectionMatrix) * points[ResourceArrays.GetInt32(1)].X + StaticHolder325.ezf(ref this.ProjectionMatrix) * points[ResourceArrays.GetInt32(1)].Z;
			projected[ResourceArrays.GetInt32(2)].X = StaticHolder322.eyz(ref this.ProjectionMatrix) * points[ResourceArrays.GetInt32(2)].X + StaticHolder323.ezb(ref this.ProjectionMatrix) * points[ResourceArrays.GetInt32(2)].Z;
			projected[ResourceArrays.GetInt32(2)].Z = StaticHolder324.ezd(ref this.ProjectionMatrix) * points[ResourceArrays.GetInt32(2)].X + StaticHolder325.ezf(ref this.ProjectionMatrix) * points[ResourceArrays.GetInt32(2)].Z;
			Vector3 axis = new Vector3(projected[ResourceArrays.GetInt32(2)].X - projected[ResourceArrays.GetInt32(1)].X, ResourceArrays.GetSingle(0), projected[ResourceArrays.GetInt32(2)].Z - projected[ResourceArrays.GetInt32(1)].Z);
			// The target goes through ScaleVector before it is measured from the projected end
			// point.
			Vector3 toTarget = StaticHolder252.etp(this, target);
			toTarget.X = toTarget.X - projected[ResourceArrays.GetInt32(2)].X;
			toTarget.Z = toTarget.Z - projected[ResourceArrays.GetInt32(2)].Z;
			float dot = toTarget.X * axis.X + toTarget.Z * axis.Z;
			float targetLength = (float)StaticHolder326.ezh(toTarget.X * toTarget.X + toTarget.Z * toTarget.Z);
			float axisLength = (float)StaticHolder326.ezh(axis.X * axis.X + axis.Z * axis.Z);
			// The dot product divided by the product of lengths gives the cosine of the angle
			// between toTarget and axis. It is clamped because Math.Acos returns NaN outside [-1,
			// 1].
			float cosine = dot / (targetLength * axisLength);
			if (cosine > ResourceArrays.GetSingle(1))
			{
				cosine = ResourceArrays.GetSingle(1);
			}
			if (cosine < ResourceArrays.GetSingle(17))
			{
				cosine = ResourceArrays.GetSingle(17);
			}
			// Acos gives an unsigned angle in [0, π]; the sign is chosen below.
			float result = (float)StaticHolder327.ezj(cosine);
			Vector3[] rotated = new Vector3[ResourceArrays.GetInt32(3)];
			// The axis is rotated by +result and by −result through pos_Calc. If the negative
			// rotation has the larger dot product with toTarget, the angle is negated. Ties keep
			// the positive sign.
			rotated[ResourceArrays.GetInt32(1)] = StaticHolder098.eht(this, axis, result);
			rotated[ResourceArrays.GetInt32(2)] = StaticHolder098.eht(this, axis, -result);
			float[] alignments = new float[ResourceArrays.GetInt32(3)];
			alignments[ResourceArrays.GetInt32(1)] = rotated[ResourceArrays.GetInt32(1)].X * toTarget.X + rotated[ResourceArrays.GetInt32(1)].Z * toTarget.Z;
			alignments[ResourceArrays.GetInt32(2)] = rotated[ResourceArrays.GetInt32(2)].X * toTarget.X + rotated[ResourceArrays.GetInt32(2)].Z * toTarget.Z;
			if (alignments[ResourceArrays.GetInt32(2)] > alignments[ResourceArrays.GetInt32(1)])
			{
				result = -result;
			}
			return result;
		}
	}

	internal static class StaticHolder276
	{
		internal static int evl(List<KuiInfo> list)
		{
			return list.Count;
		}
	}

	internal static class StaticHolder080
	{
		internal static KuiInfo egj(List<KuiInfo> list, int index)
		{
			return list[index];
		}
	}

	internal static class ColorConverter
	{
		/// <summary>
		/// Color's channels are bytes, so OpenTK's byte constructor maps 0–255 to 0–1; for example,
		/// 255 becomes 1.0f.
		/// </summary>
		internal static Color4 cwp(System.Drawing.Color color)
		{
			return new Color4(color.R, color.G, color.B, color.A);
		}
	}

	internal static class StaticHolder058
	{
		/// <summary>
		/// Alpha comes first. System.Drawing throws ArgumentException for any component outside
		/// 0–255.
		/// </summary>
		internal static System.Drawing.Color eer(int alpha, int red, int green, int blue)
		{
			return System.Drawing.Color.FromArgb(alpha, red, green, blue);
		}
	}

	internal static class StaticHolder310
	{
		internal static int eyb(View3D view)
		{
			return view.SelectedKuiID;
		}
	}

	internal static class StaticHolder207
	{
		/// <summary>
		/// Returns four bytes in the platform's byte order, as reported by
		/// BitConverter.IsLittleEndian.
		/// </summary>
		internal static byte[] eqd(int value)
		{
			return System.BitConverter.GetBytes(value);
		}
	}

	internal static class StaticHolder308
	{
		internal static void exx(View3D view, Vector3 position, Vector3 size, Color4 color, bool overlay)
		{
			view.RenderOutline(position, size, color, overlay);
		}
	}

	internal static class StaticHolder298
	{
		internal static Vector3 exd(Vector3 vector, float scale)
		{
			return Vector3.Divide(vector, scale);
		}
	}

	internal static class StaticHolder115
	{
		internal static Vector3 ejb(Vector3 a, Vector3 b)
		{
			return Vector3.Add(a, b);
		}
	}

	internal static class TriangleCenter
	{
		internal static Vector3 cfh(Vector3 a, Vector3 b)
		{
			return Vector3.Subtract(a, b);
		}
	}

	internal static class StaticHolder311
	{
		/// <summary>
		/// The ref lists are passed on as out, so whatever the caller held is discarded and
		/// replaced.
		/// </summary>
		internal static void eyd(View3D view, Vector3 center, Vector3 size, ref List<Vector3[]> faces, ref List<Vector3> normals)
		{
			view.BuildSegments(center, size, out faces, out normals);
		}
	}

	internal static class StaticHolder315
	{
		internal static int eyl(List<Vector3[]> list)
		{
			return list.Count;
		}
	}

	internal static class StaticHolder312
	{
		internal static Vector3 eyf(List<Vector3> list, int index)
		{
			return list[index];
		}
	}

	internal static class StaticHolder313
	{
		/// <summary>
		/// OpenTK's Vector3 == compares components exactly, with no tolerance.
		/// </summary>
		internal static bool eyh(Vector3 a, Vector3 b)
		{
			return a == b;
		}
	}

	internal static class StaticHolder314
	{
		internal static Vector3[] eyj(List<Vector3[]> list, int index)
		{
			return list[index];
		}
	}

	internal static class StaticHolder057
	{
		internal static Vector3 eep(Vector3 vector)
		{
			return -vector;
		}
	}

	internal static class StaticHolder285
	{
		internal static void ewd(float width)
		{
			GL.LineWidth(width);
		}
	}

	internal static class StaticHolder286
	{
		internal static void ewf(System.Drawing.Color color)
		{
			GL.Color4(color);
		}
	}

	internal static class StaticHolder267
	{
		internal static void eut(PrimitiveType mode)
		{
			GL.Begin(mode);
		}
	}

	internal static class StaticHolder279
	{
		internal static void evr(Vector3 vertex)
		{
			GL.Vertex3(vertex);
		}
	}

	internal static class StaticHolder271
	{
		internal static void evb()
		{
			GL.End();
		}
	}

	internal static class StaticHolder237
	{
		internal static void esl(EnableCap cap)
		{
			GL.Enable(cap);
		}
	}

	internal static class StaticHolder238
	{
		internal static void esn(EnableCap cap)
		{
			GL.Disable(cap);
		}
	}

	internal static class StaticHolder264
	{
		/// <summary>
		/// Any nonzero mask enables depth writes; 0 disables them.
		/// </summary>
		internal static void eun(int mask)
		{
			GL.DepthMask(mask != 0);
		}
	}

	internal static class StaticHolder283
	{
		/// <summary>
		/// GL.Color3 sets alpha to 1.0.
		/// </summary>
		internal static void evz(float red, float green, float blue)
		{
			GL.Color3(red, green, blue);
		}
	}

	internal static class StaticHolder316
	{
		internal static List<Vector3[]> eyn()
		{
			return new List<Vector3[]>();
		}
	}

	internal static class VectorListBuilder
	{
		internal static List<Vector3> cev()
		{
			return new List<Vector3>();
		}
	}

	internal static class StaticHolder302
	{
		internal static void exl(Vector3 normal)
		{
			GL.Normal3(normal);
		}
	}

	internal static class StaticHolder317
	{
		internal static void eyp(List<Vector3[]> list, Vector3[] item)
		{
			list.Add(item);
		}
	}

	internal static class LineBatch
	{
		internal static void cfl(List<Vector3> list, Vector3 item)
		{
			list.Add(item);
		}
	}

	internal static class StaticHolder148
	{
		internal static bool elp(View3D view)
		{
			return view.InvokeRequired;
		}
	}

	internal static class StaticHolder318
	{
		internal static object eyr(View3D view, System.Delegate method)
		{
			// Runs the delegate synchronously on the thread that owns the control's handle.
			return view.Invoke(method);
		}
	}

	internal static class StaticHolder319
	{
		internal static void eyt(View3D view)
		{
			view.RaiseZoomRateMenuTitleText();
		}
	}

	internal static class SinTable
	{
		internal static double det(double angle)
		{
			return System.Math.Sin(angle);
		}
	}

	internal static class CosTable
	{
		internal static double der(double angle)
		{
			return System.Math.Cos(angle);
		}
	}

	internal static class StaticHolder114
	{
		internal static Vector3 eiz(float scale, Vector3 vector)
		{
			return Vector3.Multiply(vector, scale);
		}
	}

	internal static class StaticHolder320
	{
		internal static float eyv(ref Matrix4 matrix)
		{
			// Translation X in OpenTK's row-vector layout.
			return matrix.M41;
		}
	}

	internal static class StaticHolder321
	{
		internal static float eyx(ref Matrix4 matrix)
		{
			// Translation Z in OpenTK's row-vector layout.
			return matrix.M43;
		}
	}

	internal static class StaticHolder322
	{
		internal static float eyz(ref Matrix4 matrix)
		{
			return matrix.M11;
		}
	}

	internal static class StaticHolder323
	{
		internal static float ezb(ref Matrix4 matrix)
		{
			return matrix.M31;
		}
	}

	internal static class StaticHolder324
	{
		internal static float ezd(ref Matrix4 matrix)
		{
			return matrix.M13;
		}
	}

	internal static class StaticHolder325
	{
		internal static float ezf(ref Matrix4 matrix)
		{
			return matrix.M33;
		}
	}

	internal static class StaticHolder252
	{
		internal static Vector3 etp(View3D view, Vector3 eye)
		{
			return view.ScaleVector(eye);
		}
	}

	internal static class StaticHolder326
	{
		internal static double ezh(double value)
		{
			return System.Math.Sqrt(value);
		}
	}

	internal static class StaticHolder327
	{
		internal static double ezj(double value)
		{
			// Returns NaN for values outside [-1, 1].
			return System.Math.Acos(value);
		}
	}

	internal static class StaticHolder098
	{
		internal static Vector3 eht(View3D view, Vector3 vector, float angle)
		{
			return view.pos_Calc(vector, angle);
		}
	}
}
