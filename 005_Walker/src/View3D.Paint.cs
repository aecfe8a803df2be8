/*
 * Paints the OpenGL view of trees, markers, scan positions, ground, contours and related overlays
 * on each Paint event, with colour picking folded into the same call. It first draws, one at a
 * time, the trees, markers, scan positions and ground triangles in flat colours that encode each
 * object's index plus one. After each of these passes it reads the pixel under the last click and
 * clears the buffers. The decoded indices then steer the visible pass, which enlarges, outlines or
 * highlights the hit objects. Only the visible pass reaches the screen, because the back buffer is
 * swapped once at the very end.
 */
using System;
using System.Drawing;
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
        /// Paint handler that runs the pick passes and then the visible pass in a single call, so a
        /// click is resolved from the same camera as the frame that shows it. The picked indices
        /// live in locals that start at -1. Only treeIndex, HighlightIndex, selectedScanPosIndex
        /// and groundPoint carry a result out to the rest of the class.
        /// </summary>
        private void DrawScene(object sender, PaintEventArgs e)
        {
            PrepareGL();
            // Each pick pass needs a clean colour and depth buffer, since anything left from an
            // earlier frame would be read back as a hit.
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // The value -1 means nothing was hit. The later comparisons with tree ids, scan
            // position indices and triangle indices then match no object.
            int pickedTreeId = -1;
            int pickedGroundIndex = -1;
            int pickedScanPosIndex = -1;
            // Number of segments used for every circle drawn below. The loops run from 0 to
            // segments inclusive, so the last point repeats the angle 2π and closes the ring.
            int segments = ResourceArrays.GetInt32(66);

            var up = Vector3.UnitY;
            // The unscaled eye offset goes to ComputeContactDepth. The scaled copy is used only to
            // place the camera.
            var eye = ComputeViewOffset();
            var viewEye = ScaleVector(eye);

            GL.Viewport(0, 0, glControl.Width, glControl.Height);

            // setup Projection matrix
            GL.MatrixMode(MatrixMode.Projection);
            if (show2D)
            {
                // In 2D mode the orthographic box is sized from the eye distance, so switching
                // modes keeps a similar framing. For a distance of 10 and a tangent of 0.5, zf = 2
                // × 10 × 0.5 = 10 units high and 10 × AspectRatio units wide.
                float nar = viewEye.Length;
                float zf = 2.0f * nar * (float)Math.Tan(ResourceArrays.GetDouble(8));
                Matrix4 e_o = Matrix4.CreateOrthographic(zf * glControl.AspectRatio, zf, ClipNear, ClipFar);
                GL.LoadMatrix(ref e_o);
            }
            else
            {
                Matrix4 e_p = Matrix4.CreatePerspectiveFieldOfView(ResourceArrays.GetSingle(50), glControl.AspectRatio, ClipNear, ClipFar);
                GL.LoadMatrix(ref e_p);
            }

            // setup ModelView matrix
            GL.MatrixMode(MatrixMode.Modelview);
            // The camera looks from the scaled eye at the origin with +Y up. That is why ground
            // heights are fed into GL Y throughout this method.
            Matrix4 mv = Matrix4.LookAt(viewEye, Vector3.Zero, up);
            GL.LoadMatrix(ref mv);
            GL.MatrixMode(MatrixMode.Modelview);

            // Draw Scene
            Matrix4 T = Matrix4.Identity;
            // ViewMatrix and cameraMatrix are applied after LookAt, so they transform the scene in
            // world space before the camera sees it.
            T = Matrix4.Mult(T, ViewMatrix);
            T = Matrix4.Mult(T, cameraMatrix);
            GL.MultMatrix(ref T);

            // Depth writing follows DepthMaskState here. Passes below that switch it off restore
            // it with this same expression.
            GL.DepthMask(DepthMaskState != 0);

            // pick trees by their ID colour
            if (treeInfos != null && ShowTreeInfo)
            {
                // Every tree is drawn as an untextured cylinder band in its ID colour. The pixel
                // under the click then names the frontmost tree.
                for (var i = 0; i < treeInfos.Count; i++)
                {
                    var ti = treeInfos[i];
                    var ttx = ti.X;
                    // Data Z is mapped to GL Y (height) and data Y is negated into GL Z. The
                    // visible tree pass below uses the same mapping under swapped local names.
                    var tty = ti.Z + ResourceArrays.GetSingle(32);
                    var ttz = -ti.Y;
                    var ttHeight = ResourceArrays.GetSingle(26);
                    // The colour is Id + 1 because a read value of 0 is treated as no hit. Only
                    // the low three bytes of the value are written, so only values below 2^24
                    // survive the round trip.
                    var color_ind = ti.Id + 1;
                    var col = BitConverter.GetBytes(color_ind);

                    // Radius is half the diameter plus a fixed margin, clamped up to a minimum, so
                    // thin trees stay large enough to hit.
                    var scale = ti.Diameter / 2f + ResourceArrays.GetSingle(4);
                    if (scale < ResourceArrays.GetSingle(19)) scale = ResourceArrays.GetSingle(19);

                    var d = 0f;
                    // d stays 0 in 2D mode. Only the perspective view computes a contact depth for
                    // GetEndVector3.
                    if (!(show2D))
                    {
                        d = ComputeContactDepth(new Vector3(ttx, tty, ttz), scale, eye);
                    }

                    GL.Begin(PrimitiveType.QuadStrip);
                    GL.Color3(col[0], col[1], col[2]);
                    for (int ind = 0; ind <= segments; ind++)
                    {
                        // Angle of segment ind in radians. With 36 segments, ind = 9 gives 9 × 2π
                        // / 36 = π/2.
                        float a = ind * 2 * (float)Math.PI / segments;
                        float b = a;
                        var ev = GetEndVector3(new Vector3(ttx, tty, ttz), scale, b, d);

                        float x1 = ev.X;
                        float z1 = ev.Z;

                        // Each segment adds a top and a bottom vertex, so the quad strip forms a
                        // closed band of height ttHeight centred on tty.
                        GL.Vertex3(x1, tty + ttHeight / 2f, z1);
                        GL.Vertex3(x1, tty - ttHeight / 2f, z1);
                    }
                    GL.End();
                }

                int treePixelX = clickPosition.X;
                // Window coordinates have Y growing downward while ReadPixels counts from the
                // bottom row, so the click Y is flipped against the control height.
                int treePixelY = glControl.Size.Height - clickPosition.Y;
                var treePixel = default(ColorBytes);
                GL.ReadPixels(treePixelX, treePixelY, 1, 1, PixelFormat.Rgb, PixelType.UnsignedByte, ref treePixel);
                // The fourth byte stays 0, which rebuilds the integer from the three colour bytes
                // alone. On a little-endian machine, Id + 1 = 300 is drawn as bytes 44, 1, 0 and
                // read back as 300.
                byte[] treeRgba = new byte[4];
                treeRgba[0] = treePixel.red;
                treeRgba[1] = treePixel.green;
                treeRgba[2] = treePixel.blue;
                int treeValue = BitConverter.ToInt32(treeRgba, 0);
                if (treeValue > 0)
                {
                    // pickedTreeId is compared with TreeInfo.Id in the visible pass, not with a
                    // list position.
                    pickedTreyIdAssign(ref pickedTreeId, treeValue);
                }
                // The cylinders are cleared before the next pick pass. Without this, the next read
                // could return a tree colour instead of a marker colour.
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            }

            // pick markers
            HighlightIndex = -1;
            if (KuiInfos2 != null && ShowTreeInfo)
            {
                // RenderKuiInfos is called with true here and with false in the visible pass
                // below.
                RenderKuiInfos(true);
                int kuiPixelX = clickPosition.X;
                int kuiPixelY = glControl.Size.Height - clickPosition.Y;
                var kuiPixel = default(ColorBytes);
                GL.ReadPixels(kuiPixelX, kuiPixelY, 1, 1, PixelFormat.Rgb, PixelType.UnsignedByte, ref kuiPixel);
                byte[] kuiRgba = new byte[4];
                kuiRgba[0] = kuiPixel.red;
                kuiRgba[1] = kuiPixel.green;
                kuiRgba[2] = kuiPixel.blue;
                int kuiValue = BitConverter.ToInt32(kuiRgba, 0);
                // The value is range-checked against the marker count before being turned into a
                // zero-based index. Any other colour under the click leaves HighlightIndex at -1.
                if (kuiValue > 0 && kuiValue <= KuiInfos2.Count)
                {
                    HighlightIndex = kuiValue - 1;
                }
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            }

            // pick scan positions
            if (scanPositions != null && ShowScanPos)
            {
                // The base quad is built once and moved to each scan position, with colour i + 1
                // marking that position.
                Vector3[] pickQuad = GetPlaneOfGroundXYZ(scanPosWidth, scanPosHeight);
                for (int i = 0; i < scanPositions.Count; i++)
                {
                    Vector3[] quad = MoveToScanPosition(pickQuad, i);
                    int colorId = i + 1;
                    byte[] col = BitConverter.GetBytes(colorId);
                    GL.Color3(col[0], col[1], col[2]);
                    GL.Begin(PrimitiveType.Quads);
                    GL.Vertex3(quad[0]);
                    GL.Vertex3(quad[1]);
                    GL.Vertex3(quad[2]);
                    GL.Vertex3(quad[3]);
                    GL.End();
                }

                int scanPixelX = clickPosition.X;
                int scanPixelY = glControl.Size.Height - clickPosition.Y;
                var scanPixel = default(ColorBytes);
                GL.ReadPixels(scanPixelX, scanPixelY, 1, 1, PixelFormat.Rgb, PixelType.UnsignedByte, ref scanPixel);
                byte[] scanRgba = new byte[4];
                scanRgba[0] = scanPixel.red;
                scanRgba[1] = scanPixel.green;
                scanRgba[2] = scanPixel.blue;
                int scanValue = BitConverter.ToInt32(scanRgba, 0);
                if (scanValue > 0)
                {
                    // Zero-based scan position index that the visible pass enlarges. Unlike the
                    // marker pass, this value is not checked against the count.
                    pickedScanPosIndex = scanValue - 1;
                }
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            }

            // pick ground triangles
            if (groundVtk != null && ShowGround)
            {
                // The ground is drawn from the mesh buffers, whose colour buffer the code reads
                // back as triangle index plus one. groundValue - 1 is later compared with triangle
                // numbers.
                GL.BindBuffer(BufferTarget.ArrayBuffer, meshCacheA);
                GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, meshCacheB);
                GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, meshCacheC);
                GL.DrawElements(BeginMode.Triangles, meshVertexCount, DrawElementsType.UnsignedInt, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);

                int groundPixelX = clickPosition.X;
                int groundPixelY = glControl.Size.Height - clickPosition.Y;
                var groundPixel = default(ColorBytes);
                GL.ReadPixels(groundPixelX, groundPixelY, 1, 1, PixelFormat.Rgb, PixelType.UnsignedByte, ref groundPixel);
                byte[] groundRgba = new byte[4];
                groundRgba[0] = groundPixel.red;
                groundRgba[1] = groundPixel.green;
                groundRgba[2] = groundPixel.blue;
                int groundValue = BitConverter.ToInt32(groundRgba, 0);
                if (groundValue > 0)
                {
                    pickedGroundIndex = groundValue - 1;
                }
                GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            }

            // trees
            treeIndex = -1;
            if (treeInfos != null && ShowTreeInfo)
            {
                GL.Enable(EnableCap.Texture2D);
                // Depth writes stay off while the textured tree bands are drawn, then are restored
                // at the end of the tree pass.
                GL.DepthMask(false);
                GL.Color3(1f, 1f, 1f);
                for (int i = 0; i < treeInfos.Count; i++)
                {
                    TreeInfo trinf = treeInfos[i];
                    float ttx1 = trinf.X;
                    // ttz1 holds the GL height (data Z plus offset) and tty1 holds the negated
                    // data Y. This keeps the same placement as the pick cylinders.
                    float ttz1 = trinf.Z + ResourceArrays.GetSingle(32);
                    float tty1 = -trinf.Y;
                    float jussi = ResourceArrays.GetSingle(26);
                    float closedDifference = ResourceArrays.GetSingle(28);
                    var d = 0f;

                    // The picked tree gets a different band height here and a wider radius below,
                    // so it stands out.
                    if (trinf.Id == pickedTreeId)
                    {
                        jussi = ResourceArrays.GetSingle(27);
                        treeIndex = i;
                    }

                    int markerType = GetMarkerType(trinf);
                    // When DeleteNon is set, trees of this marker type are skipped entirely: no
                    // band, outline or disc.
                    if (markerType == ResourceArrays.GetInt32(16) && DeleteNon)
                    {
                        continue;
                    }

                    // Textures are indexed by list position, so treeTextureIds must stay aligned
                    // with treeInfos.
                    GL.BindTexture(TextureTarget.Texture2D, treeTextureIds[i]);

                    var scale1 = trinf.Diameter / 2f + ResourceArrays.GetSingle(4);
                    if (scale1 < ResourceArrays.GetSingle(19)) scale1 = ResourceArrays.GetSingle(19);

                    // The extra radius applies only to the picked tree. It is also why the contact
                    // depth is computed after this line.
                    scale1 += trinf.Id == pickedTreeId ? closedDifference : 0f;

                    if (!(show2D))
                    {
                        d = ComputeContactDepth(new Vector3(ttx1, ttz1, tty1), scale1, eye);
                    }

                    int start = 0;
                    // Only the first span = end - start segments get texture coordinates. u runs
                    // from 1 down to 0, so the texture wraps that part of the band in reverse.
                    int end = ResourceArrays.GetInt32(32);
                    GL.Begin(PrimitiveType.QuadStrip);

                    float yhighend = ttz1 + jussi / 2f;
                    float ylowend = ttz1 - jussi / 2f;

                    for (int ind = 0; ind <= segments; ind++)
                    {
                        float startRot = start * 2 * (float)Math.PI / segments;
                        float getrot3 = ind * 2 * (float)Math.PI / segments;
                        float getrot2 = getrot3 + startRot;
                        var ev_b = GetEndVector3(new Vector3(ttx1, ttz1, tty1), scale1, getrot2, d);

                        float x2 = ev_b.X;
                        float y2 = ev_b.Z;

                        int span = end - start;
                        // With span 4, u is 1, 0.75, 0.5, 0.25 and 0 for ind 0 to 4. Later
                        // vertices carry no new coordinate and reuse the last one set, (0, 1).
                        if (ind <= span)
                        {
                            float u = (float)(span - ind) / (float)span;
                            GL.TexCoord2(u, 0f);
                            GL.Vertex3(x2, yhighend, y2);
                            GL.TexCoord2(u, 1f);
                            GL.Vertex3(x2, ylowend, y2);
                        }
                        else
                        {
                            GL.Vertex3(x2, yhighend, y2);
                            GL.Vertex3(x2, ylowend, y2);
                        }
                    }
                    GL.End();

                    GL.BindTexture(TextureTarget.Texture2D, 0);

                    // outline of the selected tree
                    if (i == SelectedTreeID && (int)PositionMode == 1)
                    {
                        GL.LineWidth(DepthTestMode);
                        GL.Color4(OutlineColor);
                        GL.Begin(PrimitiveType.Lines);

                        // The outline is pushed out by LabelOffset in radius and by twice
                        // LabelOffset in height, so it sits just outside the band.
                        float outlineScale = scale1 + LabelOffset;
                        float outlineHeight = jussi + 2f * LabelOffset;
                        float outlineTop = ttz1 + outlineHeight / 2f;
                        float outlineBottom = ttz1 - outlineHeight / 2f;

                        Vector3[] sides = new Vector3[2];
                        int sideCount = 0;
                        Vector3[] edge = new Vector3[2];
                        int edgeLength = edge.Length;

                        for (int ind = 0; ind <= segments; ind++)
                        {
                            float angle = ind * 2 * (float)Math.PI / segments;
                            // edge[1] is the current rim point and edge[0] the previous one. Each
                            // step from ind 1 onward draws one top and one bottom rim segment
                            // between them.
                            edge[1] = GetEndVector3(new Vector3(ttx1, ttz1, tty1), outlineScale, angle, d);

                            int half = segments / 2;
                            // The points at half a turn and at a full turn are kept, giving two
                            // vertical lines on opposite sides. With 36 segments they are taken at
                            // ind 18 and ind 36.
                            if (ind == half || ind == segments)
                            {
                                sides[sideCount] = edge[1];
                                sideCount += 1;
                            }

                            if (ind > 0)
                            {
                                for (int k = 0; k < edgeLength; k++)
                                {
                                    GL.Vertex3(edge[k].X, outlineTop, edge[k].Z);
                                }
                                for (int k = 0; k < edgeLength; k++)
                                {
                                    GL.Vertex3(edge[k].X, outlineBottom, edge[k].Z);
                                }
                            }
                            // The current point becomes the start of the next rim segment.
                            edge[0] = edge[1];
                        }

                        // sideCount is at most 2, matching the sides array. These vertical lines
                        // join the top and bottom rims.
                        for (int k = 0; k < sideCount; k++)
                        {
                            GL.Vertex3(sides[k].X, outlineTop, sides[k].Z);
                            GL.Vertex3(sides[k].X, outlineBottom, sides[k].Z);
                        }
                        GL.End();

                        GL.LineWidth(1f);
                    }

                    // marker disc
                    if (ShowPointCloud == false)
                    {
                        // The disc uses the radius without the selection enlargement, and its
                        // contact depth is recomputed for that radius.
                        scale1 = trinf.Diameter / 2f + ResourceArrays.GetSingle(4);
                        if (scale1 < ResourceArrays.GetSingle(19)) scale1 = ResourceArrays.GetSingle(19);

                        if (!(show2D))
                        {
                            d = ComputeContactDepth(new Vector3(ttx1, ttz1, tty1), scale1, eye);
                        }

                        // A triangle fan from the tree centre around the rim, at base height ttz1,
                        // filled with the colour chosen for the marker type and NumMarker.
                        GL.Begin(PrimitiveType.TriangleFan);
                        GL.Normal3(0f, 1f, 0f);
                        var markerInfo = GetMarkerInfo(markerType, trinf.NumMarker);
                        GL.Color4(markerInfo.fillColor);
                        GL.Vertex3(ttx1, ttz1, tty1);
                        for (int ind = 0; ind <= segments; ind++)
                        {
                            float getrot4 = ind * 2 * (float)Math.PI / segments;
                            float getrot3 = getrot4;
                            var evp = GetEndVector3(new Vector3(ttx1, ttz1, tty1), scale1, getrot3, d);

                            float x2 = evp.X;
                            float y2 = evp.Z;

                            GL.Vertex3(x2, ttz1, y2);
                        }
                        GL.End();
                    }
                }

                GL.Disable(EnableCap.Texture2D);
                GL.DepthMask(DepthMaskState != 0);

                // The tree line buffers are drawn only with the point cloud hidden and a ground
                // mesh loaded.
                if (ShowPointCloud == false && groundVtk != null)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, treeCacheA);
                    GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, treeCacheB);
                    GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, 0);
                    GL.BindBuffer(BufferTarget.ElementArrayBuffer, treeCacheC);
                    GL.DrawElements(BeginMode.Lines, treeLineVertexCount, DrawElementsType.UnsignedInt, 0);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                    GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                }
            }

            // markers
            if (KuiInfos2 != null && ShowTreeInfo)
            {
                RenderKuiInfos(false);
            }

            // grid
            if (EnableGrid)
            {
                GL.LineWidth(2f);
                GL.Begin(PrimitiveType.Lines);
                float gridStep = 1f;
                int gridHalf = ResourceArrays.GetInt32(64);
                // Lines run at unit steps from -gridHalf to +gridHalf on the y = 0 plane, giving 2
                // × (2 × gridHalf + 1) lines.
                for (int g = -gridHalf; g <= gridHalf; g++)
                {
                    // In C#, % keeps the sign of the dividend but is 0 for any exact multiple, so
                    // -10 and 10 are both major lines for a divisor of 5.
                    if (g % ResourceArrays.GetInt32(6) == 0)
                    {
                        GL.Color3(ResourceArrays.GetSingle(28), ResourceArrays.GetSingle(28), ResourceArrays.GetSingle(51));
                    }
                    else
                    {
                        GL.Color3(ResourceArrays.GetSingle(26), ResourceArrays.GetSingle(26), ResourceArrays.GetSingle(22));
                    }
                    // Each step draws one line along Z at x = g and one along X at z = g.
                    GL.Vertex3(g * gridStep, 0f, -gridHalf * gridStep);
                    GL.Vertex3(g * gridStep, 0f, gridHalf * gridStep);
                    GL.Vertex3(-gridHalf * gridStep, 0f, g * gridStep);
                    GL.Vertex3(gridHalf * gridStep, 0f, g * gridStep);
                }
                GL.End();
                GL.LineWidth(1f);
            }

            // point cloud
            if (ReadPcd && ShowPointCloud)
            {
                // The point cloud is stored in several buffers. Each is drawn with its own point
                // count from pointCounts.
                for (int i = 0; i < pointBufferCount; i++)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, pointVertexBuffers[i]);
                    GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, pointColorBuffers[i]);
                    GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, 0);
                    GL.DrawArrays(PrimitiveType.Points, 0, pointCounts[i]);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                }
            }

            // ground mesh
            if (groundVtk != null && ShowGround)
            {
                float groundWidth = LineParameters.GroundLineProperty.LineWidth;
                GL.LineWidth(groundWidth);
                bool groundStipple = LineParameters.GroundLineProperty.ChangeLineTypeFlag;
                if (groundStipple)
                {
                    int factor = LineParameters.GroundLineProperty.StippleFactor;
                    // The stipple pattern is parsed as a hexadecimal string, so "00FF" gives 255.
                    // "F0F0" gives 61680, which the cast to short turns into -3856 while keeping
                    // the same 16 bits. A string that is not valid hex makes Convert throw.
                    int pattern = Convert.ToInt32(LineParameters.GroundLineProperty.StipplePattern, 16);
                    GL.Enable(EnableCap.LineStipple);
                    GL.LineStipple(factor, (short)pattern);
                }
                GL.BindBuffer(BufferTarget.ArrayBuffer, groundCacheA);
                GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, groundCacheB);
                GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, groundCacheC);
                // The whole ground index array is drawn as line pairs.
                GL.DrawElements(BeginMode.Lines, groundVtk.Indices.Length, DrawElementsType.UnsignedInt, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                GL.LineWidth(1f);
                if (groundStipple)
                {
                    GL.Disable(EnableCap.LineStipple);
                }

                // groundPoint falls back to currentPosition when no triangle was picked.
                groundPoint = new Vector3(currentPosition);
                // The triangle count is taken as one sixth of the line index count, which matches
                // three two-point edges per triangle.
                int triangleCount = groundVtk.Indices.Length / 6;
                for (int t = 0; t < triangleCount; t++)
                {
                    if (t == pickedGroundIndex)
                    {
                        // Only elements 1 to 3 of the returned array are used as the triangle
                        // corners.
                        Vector3[] triangle = GetGroundTriangle(t);
                        Vector3 p0 = triangle[1];
                        Vector3 p1 = triangle[2];
                        Vector3 p2 = triangle[3];
                        GL.Color3(1f, 0f, ResourceArrays.GetSingle(22));
                        // Line polygon mode draws the picked triangle as an outline. Fill mode is
                        // restored right after, so later polygons are filled.
                        GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
                        GL.LineWidth(ResourceArrays.GetSingle(12));
                        GL.Begin(PrimitiveType.Triangles);
                        GL.Vertex3(p0);
                        GL.Vertex3(p1);
                        GL.Vertex3(p2);
                        GL.End();
                        GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
                        GL.LineWidth(1f);
                        // The picked point is the triangle's centroid. Corners (0,0,0), (3,0,0)
                        // and (0,0,3) give (1,0,1).
                        groundPoint = (p0 + p1 + p2) / 3f;
                    }
                }
            }

            // contour lines
            if (groundVtk != null && ShowContour)
            {
                // Contours reuse the ground pattern with their own width, stipple and buffers. The
                // stipple is switched off again afterwards, so it does not leak into later passes.
                float contourWidth = LineParameters.ContourLineProperty.LineWidth;
                GL.LineWidth(contourWidth);
                bool contourStipple = LineParameters.ContourLineProperty.ChangeLineTypeFlag;
                if (contourStipple)
                {
                    int factor = LineParameters.ContourLineProperty.StippleFactor;
                    int pattern = Convert.ToInt32(LineParameters.ContourLineProperty.StipplePattern, 16);
                    GL.Enable(EnableCap.LineStipple);
                    GL.LineStipple(factor, (short)pattern);
                }
                GL.BindBuffer(BufferTarget.ArrayBuffer, contourCacheA);
                GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, contourCacheB);
                GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, contourCacheC);
                GL.DrawElements(BeginMode.Lines, contourVertexCount, DrawElementsType.UnsignedInt, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                GL.LineWidth(1f);
                if (contourStipple)
                {
                    GL.Disable(EnableCap.LineStipple);
                }
            }

            // area
            if (AreaLinePoints != null && groundVtk != null)
            {
                GL.DepthMask(false);
                // The line colour is turned to text and parsed by ColorTranslator. Both "#RRGGBB"
                // and named colours are accepted.
                string areaColorName = LineParameters.ChosaAreaLineProperty.LineColor.ToString();
                Color areaColor = ColorTranslator.FromHtml(areaColorName);
                Color4 areaColor4 = new Color4(areaColor.R, areaColor.G, areaColor.B, areaColor.A);
                GL.Color3(areaColor4.R, areaColor4.G, areaColor4.B);
                // Lighting is on only for this pass. A positional light above the origin (w = 1)
                // shades the quads through their normals, and lighting is switched off again after
                // the quads.
                GL.Enable(EnableCap.Lighting);
                GL.Enable(EnableCap.Light0);
                GL.Light(LightName.Light0, LightParameter.Position, new Vector4(0f, ResourceArrays.GetSingle(18), 0f, 1f));
                GL.Light(LightName.Light0, LightParameter.Ambient, new Vector4(1f, 1f, 1f, 1f));
                GL.Light(LightName.Light0, LightParameter.Diffuse, new Vector4(1f, 1f, 1f, 1f));
                GL.Begin(PrimitiveType.Quads);
                // There is one normal per quad and four vertices per quad, so areaVertices must
                // hold four times as many entries as areaNormals.
                int areaQuadCount = areaNormals.Length;
                for (int q = 0; q < areaQuadCount; q++)
                {
                    GL.Normal3(areaNormals[q]);
                    GL.Vertex3(areaVertices[q * 4]);
                    GL.Vertex3(areaVertices[q * 4 + 1]);
                    GL.Vertex3(areaVertices[q * 4 + 2]);
                    GL.Vertex3(areaVertices[q * 4 + 3]);
                }
                GL.End();
                GL.Disable(EnableCap.Lighting);
                GL.Disable(EnableCap.Light0);
                GL.DepthMask(DepthMaskState != 0);
            }

            // scan positions
            selectedScanPosIndex = -1;
            if (scanPositions != null && ShowScanPos)
            {
                GL.Enable(EnableCap.Texture2D);
                GL.DepthMask(false);
                Vector3[] baseQuad = GetPlaneOfGroundXYZ(scanPosWidth, scanPosHeight);

                int nextCount = 0;
                // PositionMode 3 outlines one scan position and mode 4 outlines two, starting from
                // the selected one.
                if ((int)PositionMode == 3)
                {
                    nextCount = 1;
                }
                if ((int)PositionMode == 4)
                {
                    nextCount = 2;
                }
                int[] nextIds = new int[nextCount];
                for (int k = 0; k < nextCount; k++)
                {
                    int nextId = SelectedScanPosition.Id + k;
                    // Ids past the end wrap to 0. With 5 positions, selected Id 4 and mode 4, the
                    // outlined ids are 4 and 0.
                    if (nextId > scanPositions.Count - 1)
                    {
                        nextId = 0;
                    }
                    nextIds[k] = nextId;
                }

                for (int i = 0; i < scanPositions.Count; i++)
                {
                    Vector3[] quad = baseQuad;
                    float quadWidth = scanPosWidth;
                    float quadHeight = scanPosHeight;
                    // The picked scan position is drawn at twice the width and height.
                    if (i == pickedScanPosIndex)
                    {
                        selectedScanPosIndex = i;
                        quadWidth *= 2f;
                        quadHeight *= 2f;
                        quad = GetPlaneOfGroundXYZ(quadWidth, quadHeight);
                    }
                    Vector3[] corners = MoveToScanPosition(quad, i);

                    GL.BindTexture(TextureTarget.Texture2D, scanPosTextureIds[i]);
                    GL.Begin(PrimitiveType.Quads);
                    GL.Color3(1f, 1f, 1f);
                    GL.TexCoord2(0f, 1f);
                    GL.Vertex3(corners[0]);
                    GL.TexCoord2(0f, 0f);
                    GL.Vertex3(corners[1]);
                    GL.TexCoord2(1f, 0f);
                    GL.Vertex3(corners[2]);
                    GL.TexCoord2(1f, 1f);
                    GL.Vertex3(corners[3]);
                    GL.End();
                    GL.BindTexture(TextureTarget.Texture2D, 0);

                    // Only positions listed in nextIds get an outline.
                    if (Array.IndexOf(nextIds, i) <= -1)
                    {
                        continue;
                    }

                    // The outline quad is larger by labelMargin in both directions.
                    float outlineWidth = quadWidth + labelMargin;
                    float outlineHeight = quadHeight + labelMargin;
                    Vector3[] outlineBase = GetPlaneOfGroundXYZ(outlineWidth, outlineHeight);
                    Vector3[] outline = MoveToScanPosition(outlineBase, i);
                    float innerSpan = corners[1].Y - corners[0].Y;
                    float outerSpan = outline[1].Y - outline[0].Y;
                    // All outline corners are lowered by half the extra Y span. An inner span of 2
                    // and an outer span of 2.4 move the outline down by 0.2.
                    float spanDiff = outerSpan - innerSpan;
                    for (int k = 0; k < outline.Length; k++)
                    {
                        outline[k].Y = outline[k].Y - spanDiff / 2f;
                    }

                    GL.LineWidth(DepthTestMode);
                    GL.Color4(OutlineColor);
                    GL.Begin(PrimitiveType.LineStrip);
                    GL.Vertex3(outline[0]);
                    GL.Vertex3(outline[1]);
                    GL.Vertex3(outline[2]);
                    GL.Vertex3(outline[3]);
                    // Repeating the first corner closes the line strip into a rectangle.
                    GL.Vertex3(outline[0]);
                    GL.End();
                    GL.LineWidth(1f);
                }

                GL.Disable(EnableCap.Texture2D);
                GL.DepthMask(DepthMaskState != 0);

                GL.LineWidth(2f);
                GL.BindBuffer(BufferTarget.ArrayBuffer, scanPosCacheA);
                GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, scanPosCacheB);
                GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, scanPosCacheC);
                GL.DrawElements(BeginMode.Lines, scanPosVertexCount, DrawElementsType.UnsignedInt, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                GL.LineWidth(1f);
            }

            // lines connecting the scan positions
            if (scanPositions != null && groundVtk != null && ShowScanPosConnectLine)
            {
                GL.LineWidth(ResourceArrays.GetSingle(12));
                GL.BindBuffer(BufferTarget.ArrayBuffer, connectCacheA);
                GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, connectCacheB);
                GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, connectCacheC);
                GL.DrawElements(BeginMode.Lines, connectLineCount, DrawElementsType.UnsignedInt, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                GL.LineWidth(1f);
            }

            // hosori lines
            if (Hosori != null && ShowHosoriLine)
            {
                float hosoriLineWidth = LineParameters.HosoriLineLineWidth;
                // A width of zero or less falls back to the default from a fresh LineParameters.
                if (hosoriLineWidth <= 0f)
                {
                    var defaultParameters = new DrawParameters.LineParameters();
                    hosoriLineWidth = defaultParameters.HosoriLineLineWidth;
                }
                GL.LineWidth(hosoriLineWidth);
                GL.BindBuffer(BufferTarget.ArrayBuffer, hosoriLineCacheA);
                GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, hosoriLineCacheB);
                GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, hosoriLineCacheC);
                GL.DrawElements(BeginMode.Lines, hosoriLineVertexCount, DrawElementsType.UnsignedInt, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                GL.LineWidth(1f);
            }

            // hosori circles
            if (Hosori != null && ShowHosoriCircle)
            {
                float hosoriCircleWidth = LineParameters.HosoriCircleLineWidth;
                if (hosoriCircleWidth <= 0f)
                {
                    // The same fallback as for hosori lines, applied to the circle width.
                    var defaultParameters = new DrawParameters.LineParameters();
                    hosoriCircleWidth = defaultParameters.HosoriCircleLineWidth;
                }
                GL.LineWidth(hosoriCircleWidth);
                GL.BindBuffer(BufferTarget.ArrayBuffer, hosoriCircleCacheA);
                GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, hosoriCircleCacheB);
                GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, hosoriCircleCacheC);
                GL.DrawElements(BeginMode.Lines, hosoriCircleVertexCount, DrawElementsType.UnsignedInt, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                GL.LineWidth(1f);
            }

            // hosori pipe
            if (Hosori != null && ShowHosoriPipe)
            {
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                // Depth testing is off while the translucent pipe is blended, so it shows through
                // everything drawn earlier. Depth testing is turned back on after the quads.
                GL.Disable(EnableCap.DepthTest);
                GL.Color4(0f, 1f, 1f, ResourceArrays.GetSingle(28));
                GL.Begin(PrimitiveType.Quads);
                // Four vertices per quad. Any leftover vertices beyond a multiple of four are not
                // drawn.
                int pipeQuadCount = hosoriPipeVertices.Length / 4;
                for (int q = 0; q < pipeQuadCount; q++)
                {
                    GL.Vertex3(hosoriPipeVertices[q * 4]);
                    GL.Vertex3(hosoriPipeVertices[q * 4 + 1]);
                    GL.Vertex3(hosoriPipeVertices[q * 4 + 2]);
                    GL.Vertex3(hosoriPipeVertices[q * 4 + 3]);
                }
                GL.End();
                GL.Disable(EnableCap.Blend);
                GL.Enable(EnableCap.DepthTest);
            }

            // jyuko positions
            if (treeInfos != null && ShowJyukoPos)
            {
                for (int i = 0; i < treeInfos.Count; i++)
                {
                    TreeInfo tree = treeInfos[i];
                    int markerType = GetMarkerType(tree);
                    var markerInfo = GetMarkerInfo(markerType, tree.NumMarker);
                    Color4 boxColor = new Color4(markerInfo.fillColor.R, markerInfo.fillColor.G, markerInfo.fillColor.B, markerInfo.fillColor.A);
                    float boxX = tree.X;
                    float boxZ = -tree.Y;
                    // Unlike the tree bands, this uses the raw data Z plus tree height, without
                    // the fixed offset.
                    float top = tree.Z + tree.Height;
                    float boxSize = ResourceArrays.GetSingle(52);
                    float halfSize = boxSize / 2f;
                    // The box centre is half a box below the tree top, so the box's upper face
                    // lies at the top. Z 100, height 20 and size 0.5 put the centre at 119.75.
                    Vector3 boxCenter = new Vector3(boxX, top - halfSize, boxZ);
                    Vector3 boxExtent = new Vector3(boxSize, boxSize, boxSize);
                    bool filled = true;
                    RenderOutline(boxCenter, boxExtent, boxColor, filled);
                }

                if (groundVtk != null)
                {
                    GL.BindBuffer(BufferTarget.ArrayBuffer, treeLineCacheA);
                    GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, treeLineCacheB);
                    GL.ColorPointer(3, ColorPointerType.UnsignedByte, 0, 0);
                    GL.BindBuffer(BufferTarget.ElementArrayBuffer, treeLineCacheC);
                    // The tree line buffers are drawn with treeLineIndex as the index count.
                    GL.DrawElements(BeginMode.Lines, treeLineIndex, DrawElementsType.UnsignedInt, 0);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                    GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                }
            }

            // Presents the back buffer. The pick colours were cleared earlier, so only the visible
            // pass is shown.
            glControl.SwapBuffers();
        }
    }
}
