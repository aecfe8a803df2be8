/*
 * Renders the full surface of OWLRyubokuPlot in one pass onto the Graphics it is handed. It draws
 * a gradient background, a grid that depends on Scale and carries ruler numbers, cursor lines,
 * survey points with their segment lengths, the tree symbols, editing marks, a mode title, a mouse
 * hint and a legend box. PaintPlot converts between map and screen coordinates through the
 * control's own conversion methods. It reads colours and flags from settings, and it takes layout
 * numbers, thresholds and text from ResourceTables and StringResources. CenterPoint is shared
 * state: it is refreshed from ViewMatrix at the start and then read by the grid, label and
 * visibility code. Each nested static class wraps a single framework call or property read that
 * PaintPlot uses.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

using OWLManager.Acquisition;
using OWLManager.UT;

namespace OWLManager.OWLControl
{
  public partial class OWLRyubokuPlot : Control
  {

    /// <summary>
    /// Draws one complete frame, and the order of steps matters because later strokes cover earlier
    /// ones. The sequence is background, grid, ruler numbers and origin lines, cursor lines, survey
    /// points, trees, hit-test or cross marks, title, hint, vertex-edit marks and finally the
    /// legend. The legend is drawn last, so it sits over everything else in its area.
    /// </summary>
    private void PaintPlot(Graphics g)
    {
      // A disposed control is not painted at all, and nothing below runs, so no pens or fonts are
      // created for it.
      if (SingletonHolder010.kig(this))
      {
        return;
      }

      // role is consulted only when choosing the title text for one of the view modes.
      RoleManager role = RoleManager.GetInstance();

      // The margins around the plot rectangle come from the resource table, and plotRect and the
      // hint position are derived from them.
      int left = ResourceTables.GetInt(0);
      int top = ResourceTables.GetInt(0);
      int rightGap = ResourceTables.GetInt(0);
      int bottomGap = ResourceTables.GetInt(0);

      // areaWidth and areaHeight are the control's Width and Height minus the left and top
      // margins. They also set the grid extent, the screen Y offset of grid lines and the hint
      // position, not only plotRect.
      float areaWidth = SingletonHolder456.lqr(this) - (float)left;
      float areaHeight = InstanceHolder281.jjy(this) - (float)top;

      // The width subtracts left again on top of areaWidth, so it equals Width - 2*left -
      // rightGap, and the height likewise equals Height - 2*top - bottomGap. For example, Width
      // 800, left 10 and rightGap 20 give a width of 760.
      Rectangle plotRect = new Rectangle(left, top, (int)areaWidth - left - rightGap, (int)areaHeight - top - bottomGap);

      // Clips the Graphics to plotRect. The clip is not reset anywhere below, so every later
      // drawing call, including the title, hint and legend box, is cut at plotRect's edges.
      SingletonHolder469.lrr(g, SingletonHolder468.lrp(plotRect));
      SingletonHolder470.lrt(g, (SmoothingMode)ResourceTables.GetInt(17));

      // 帳票部の描画
      LinearGradientBrush brush = SingletonHolder474.lsb(
        SingletonHolder471.lrv(g),
        SingletonHolder472.lrx(settings),
        SingletonHolder473.lrz(settings),
        (LinearGradientMode)ResourceTables.GetInt(0));

      // The gradient brush spans VisibleClipBounds, which is read after the clip was set, so the
      // colour ramp runs across the clipped area rather than the whole control.
      SingletonHolder475.lsd(g, brush, plotRect);

      // The brush is released as soon as the background is filled; nothing else uses it.
      SingletonHolder476.lsf(brush);

      // Turns the ViewMatrix translation into map units through CreateMapPoint; the negated parts
      // of this result are handed to CenterPoint next.
      PointF offset = SingletonHolder479.lsl(
        this,
        SingletonHolder477.lsh(ViewMatrix),
        SingletonHolder478.lsj(ViewMatrix));

      // CenterPoint is updated through jee and jeg with the negated offset parts before anything
      // below reads it. Its jks part then seeds the X loops and visibleRect, and its jku part
      // seeds the Y loops.
      InstanceHolder206.jee(ref CenterPoint, -InstanceHolder291.jks(ref offset));
      InstanceHolder207.jeg(ref CenterPoint, -InstanceHolder292.jku(ref offset));

      // visibleRect is in map units. Its origin is plotRect's Left and Bottom, converted with
      // DeviceToMapX and DeviceToMapY and shifted by CenterPoint. Its width is areaWidth converted
      // with DeviceToMapX, and its height is areaHeight converted with DeviceToMapX and negated.
      // The survey-point and tree loops test coordinates against it to skip items out of view.
      Rectangle visibleRect = new Rectangle(
        (int)(SingletonHolder480.lsn(this, RectangleLeftReader.Read(ref plotRect)) + InstanceHolder291.jks(ref CenterPoint)),
        (int)(SingletonHolder482.lsr(this, SingletonHolder481.lsp(ref plotRect)) + InstanceHolder292.jku(ref CenterPoint)),
        (int)SingletonHolder480.lsn(this, areaWidth),
        -(int)SingletonHolder480.lsn(this, areaHeight));

      // These are the default grid spacing, label spacing and minor-line flag; the Scale bands
      // below override them.
      int gridStep = ResourceTables.GetInt(0);
      int labelStep = ResourceTables.GetInt(20);
      bool showMinorLines = ResourceTables.GetInt(1) != 0;

      // Scale is split into five contiguous bands, each with an inclusive upper bound. Only the
      // two lowest bands change labelStep. Only the highest band changes showMinorLines. The
      // middle bands change gridStep alone.
      if (Scale <= ResourceTables.GetDouble(18))
      {
        gridStep = ResourceTables.GetInt(20);
        labelStep = ResourceTables.GetInt(103);
      }
      else if (Scale > ResourceTables.GetDouble(18) && Scale <= ResourceTables.GetFloat(18))
      {
        gridStep = ResourceTables.GetInt(4);
        labelStep = ResourceTables.GetInt(28);
      }
      else if (Scale > ResourceTables.GetFloat(18) && Scale <= ResourceTables.GetFloat(6))
      {
        gridStep = ResourceTables.GetInt(0);
      }
      else if (Scale > ResourceTables.GetFloat(6) && Scale <= ResourceTables.GetFloat(30))
      {
        gridStep = ResourceTables.GetInt(0);
      }
      else if (Scale > ResourceTables.GetFloat(30))
      {
        gridStep = ResourceTables.GetInt(0);
        // In the highest band showMinorLines is recomputed from the table; this is the only place
        // it changes after its default.
        showMinorLines = ResourceTables.GetInt(0) != 0;
      }

      // グリッド描画
      Pen majorPen = SingletonHolder484.lsv(SingletonHolder483.lst(settings));
      // Three pens serve the grid. majorPen draws lines on a labelStep multiple and minorPen draws
      // the other grid lines. dashPen takes minorPen's colour with its own width and draws the
      // dashed lines offset from each grid line.
      Pen minorPen = SingletonHolder484.lsv(SingletonHolder485.lsx(settings));
      Pen dashPen = PenFactory.Create(SingletonHolder486.lsz(minorPen), ResourceTables.GetFloat(31));

      // Two entries of the dash pattern are set to the same value, giving equal dash and gap
      // lengths. Assigning DashPattern switches the pen to a custom dash style.
      float[] dashPattern = new float[ResourceTables.GetInt(4)];
      dashPattern[ResourceTables.GetInt(1)] = ResourceTables.GetFloat(18);
      dashPattern[ResourceTables.GetInt(0)] = ResourceTables.GetFloat(18);
      SingletonHolder487.ltb(dashPen, dashPattern);

      // maxX is the last world X reached on screen: the world units the area spans at the current
      // Scale, plus a table margin, plus the pan offset. With areaWidth 700 and Scale 2, the span
      // is 350 units before the margin is added.
      int maxX = (int)(areaWidth / Scale + ResourceTables.GetDouble(16)) + (int)InstanceHolder291.jks(ref CenterPoint);

      // Walks X from just before the pan offset to past maxX and draws only where iX is a multiple
      // of gridStep. gridStep must therefore be non-zero, or the % operator throws
      // DivideByZeroException. Negative multiples also pass, because in C# -20 % 10 is 0.
      for (int iX = (int)InstanceHolder291.jks(ref CenterPoint) - ResourceTables.GetInt(0); iX < maxX + ResourceTables.GetInt(0); iX += ResourceTables.GetInt(0))
      {
        if (iX % gridStep == 0)
        {
          float x = SingletonHolder488.ltd(this, iX);

          // The dashed line sits at iX plus a table offset. It is drawn before the solid line, so
          // the solid line covers any overlap.
          if (showMinorLines)
          {
            float minorX = SingletonHolder488.ltd(this, iX + ResourceTables.GetFloat(19));
            // Vertical lines run from plotRect's Top, which RectangleBottomReader returns, down to
            // its Bottom.
            SingletonHolder489.ltf(g, dashPen, minorX, RectangleBottomReader.Read(ref plotRect), minorX, SingletonHolder481.lsp(ref plotRect));
          }

          // X = 0 is left out here. The label pass draws it with the origin pen, and only when
          // ShowOriginLine is set.
          if (iX != 0)
          {
            // Multiples of labelStep get the major pen, so they line up with the numbers drawn in
            // the label pass.
            SingletonHolder489.ltf(
              g,
              iX % labelStep == 0 ? majorPen : minorPen,
              x,
              RectangleBottomReader.Read(ref plotRect),
              x,
              SingletonHolder481.lsp(ref plotRect));
          }
        }
      }

      // Same extent rule as maxX, applied to the vertical span in world units.
      int maxY = (int)InstanceHolder292.jku(ref CenterPoint) + (int)(areaHeight / Scale + ResourceTables.GetDouble(16));

      // Unlike the X loop, the Y loop starts exactly at the pan offset without first stepping
      // back.
      for (int iY = (int)InstanceHolder292.jku(ref CenterPoint); iY < maxY + ResourceTables.GetInt(0); iY += ResourceTables.GetInt(0))
      {
        if (iY % gridStep == 0)
        {
          // Adds areaHeight to ToScreenY's result. The label pass repeats this exact formula, so a
          // change here must also be made there or labels drift off their lines.
          float y = SingletonHolder490.lth(this, iY) + areaHeight;

          if (showMinorLines)
          {
            float minorY = SingletonHolder490.lth(this, iY + ResourceTables.GetFloat(19)) + areaHeight;
            // Horizontal lines start a table offset to the right of plotRect's Left and end at its
            // Right.
            SingletonHolder489.ltf(g, dashPen, RectangleLeftReader.Read(ref plotRect) + ResourceTables.GetInt(4), minorY, RectangleRightReader.Read(ref plotRect), minorY);
          }

          if (iY != 0)
          {
            SingletonHolder489.ltf(
              g,
              iY % labelStep == 0 ? majorPen : minorPen,
              RectangleLeftReader.Read(ref plotRect) + ResourceTables.GetInt(4),
              y,
              RectangleRightReader.Read(ref plotRect),
              y);
          }
        }
      }

      // The grid pens are finished with; the label pass creates its own pen and font.
      ResourceDisposer.ijt(dashPen);
      ResourceDisposer.ijt(minorPen);
      ResourceDisposer.ijt(majorPen);

      // ルーラ目盛文字
      Pen axisPen = SingletonHolder484.lsv(SingletonHolder491.ltj(settings));

      // The ruler font uses the GaugeFontSize setting and is disposed only after both label loops.
      // axisPen, in OriginLineColor, is used solely for the origin lines.
      Font font = FontSizeFactory.hdv(FontName, SingletonHolder492.ltl(settings));

      // This second X pass uses the same bounds and gridStep filter as the grid pass, so numbers
      // appear only at grid positions.
      for (int iX = (int)InstanceHolder291.jks(ref CenterPoint) - ResourceTables.GetInt(0); iX < maxX + ResourceTables.GetInt(0); iX += ResourceTables.GetInt(0))
      {
        if (iX % gridStep == 0)
        {
          float x = SingletonHolder488.ltd(this, iX);

          // The origin line is drawn here and only when ShowOriginLine is on. Because the grid
          // pass skips X = 0, turning the setting off leaves that position with no line at all.
          if (iX == 0)
          {
            if (SingletonHolder493.ltn(settings))
            {
              SingletonHolder489.ltf(g, axisPen, x, RectangleBottomReader.Read(ref plotRect), x, SingletonHolder481.lsp(ref plotRect));
            }
          }

          // Numbers appear only where iX is also a multiple of labelStep, which are exactly the
          // lines drawn with majorPen.
          if (iX % labelStep == 0)
          {
            string s = SingletonHolder494.ltp(iX);

            // Measuring against g makes the width match the device the number is drawn on.
            Size size = SingletonHolder495.ltr(g, s, font);

            // The number is shifted left by its width divided by a table value, plus a table
            // offset. It is placed a table offset below plotRect's Top and drawn in
            // GaugeTextColor, with BackColor1 filled behind the glyphs.
            SingletonHolder498.ltx(
              g,
              s,
              font,
              new Point((int)(x - SingletonHolder496.ltt(ref size) / ResourceTables.GetInt(4)) + ResourceTables.GetInt(4), RectangleBottomReader.Read(ref plotRect) + ResourceTables.GetInt(0)),
              SingletonHolder497.ltv(settings),
              SingletonHolder472.lrx(settings));
          }
        }
      }

      for (int iY = (int)InstanceHolder292.jku(ref CenterPoint); iY < maxY + ResourceTables.GetInt(0); iY += ResourceTables.GetInt(0))
      {
        if (iY % gridStep == 0)
        {
          // Same screen Y formula as in the grid pass.
          float y = SingletonHolder490.lth(this, iY) + areaHeight;

          if (iY == 0)
          {
            if (SingletonHolder493.ltn(settings))
            {
              SingletonHolder489.ltf(g, axisPen, RectangleLeftReader.Read(ref plotRect) + ResourceTables.GetInt(4), y, RectangleRightReader.Read(ref plotRect), y);
            }
          }

          if (iY % labelStep == 0)
          {
            string s = SingletonHolder494.ltp(iY);

            Size size = SingletonHolder495.ltr(g, s, font);

            // The horizontal position is plotRect's Top value as returned by
            // RectangleBottomReader. The vertical position is y minus the text height divided by a
            // table value, plus a table offset.
            SingletonHolder498.ltx(
              g,
              s,
              font,
              new Point(RectangleBottomReader.Read(ref plotRect), (int)(y - SingletonHolder499.ltz(ref size) / ResourceTables.GetInt(4) + ResourceTables.GetFloat(31))),
              SingletonHolder497.ltv(settings),
              SingletonHolder472.lrx(settings));
          }
        }
      }

      // Both label loops are done, so the ruler font and origin pen are released.
      SingletonHolder500.lub(font);

      ResourceDisposer.ijt(axisPen);

      // カーソル線
      if ((int)controlMode == ResourceTables.GetInt(0) && (int)SingletonHolder501.lud(this) != ResourceTables.GetInt(0))
      {
        // Reached only in one controlMode and when the mouse mode is not the excluded table value.
        // The pen uses ListCursorColor.
        Pen cursorPen = SingletonHolder484.lsv(SingletonHolder502.luf(settings));

        // By default the cursor lines cross at DragAnchor.
        float cursorX = InstanceHolder291.jks(ref DragAnchor);
        float cursorY = InstanceHolder292.jku(ref DragAnchor);

        // In one mouse mode the cursor can stay at MouseDownPoint instead. This happens while
        // Shift is held and the live Control.MouseButtons state matches a table value.
        if ((int)SingletonHolder501.lud(this) == ResourceTables.GetInt(20))
        {
          if (SingletonHolder503.luh(this, ResourceTables.GetInt(1) != 0) && (int)InstanceHolder425.jva() == ResourceTables.GetInt(188))
          {
            cursorX = InstanceHolder291.jks(ref MouseDownPoint);
            cursorY = InstanceHolder292.jku(ref MouseDownPoint);
          }
        }

        SingletonHolder504.luj(cursorPen, (DashStyle)ResourceTables.GetInt(0));
        SingletonHolder505.lul(cursorPen, ResourceTables.GetFloat(31));

        // Both lines span the whole control, from a table start coordinate to Width or Height. The
        // clip set earlier still limits them to plotRect.
        SingletonHolder489.ltf(g, cursorPen, ResourceTables.GetFloat(3), cursorY, SingletonHolder456.lqr(this), cursorY);
        SingletonHolder489.ltf(g, cursorPen, cursorX, ResourceTables.GetFloat(3), cursorX, InstanceHolder281.jjy(this));

        ResourceDisposer.ijt(cursorPen);
      }

      // 調査点の線と辺長
      Pen chosaPen = SingletonHolder484.lsv(SingletonHolder506.lun(settings));

      // One pen in MeasurePosColor is shared by every segment between consecutive survey points.
      SingletonHolder504.luj(chosaPen, (DashStyle)ResourceTables.GetInt(0));

      // Iterates ChosaXYPoints from a table start index. When names are shown, ryubokuNames is
      // read at the same index. It then needs at least as many entries as there are points, or the
      // List indexer throws ArgumentOutOfRangeException.
      for (int iPos = ResourceTables.GetInt(1); iPos < InstanceHolder356.jps(ChosaXYPoints); iPos += ResourceTables.GetInt(0))
      {
        PointF point = InstanceHolder332.jnw(ChosaXYPoints, iPos);

        // Points outside visibleRect, widened by a table margin, are skipped entirely, including
        // their label and their segment to the next point.
        if (SingletonHolder507.lup(visibleRect, (int)InstanceHolder291.jks(ref point), (int)InstanceHolder292.jku(ref point), ResourceTables.GetInt(4)))
        {
          // The point's marker is drawn before its segment and labels, so those appear over it.
          SingletonHolder508.lur(this, g, InstanceHolder332.jnw(ChosaXYPoints, iPos));

          // Segments, lengths and labels are drawn only when IsRyubokuCountBelow returns false for
          // the table count.
          if (!SingletonHolder509.lut(this, ResourceTables.GetInt(270)))
          {
            if ((int)owlNoShowMode == ResourceTables.GetInt(0) || (int)owlNoShowMode == ResourceTables.GetInt(14))
            {
              // The last point has no successor, so it gets no outgoing segment.
              if (iPos < InstanceHolder356.jps(ChosaXYPoints) - ResourceTables.GetInt(0))
              {
                PointF next = InstanceHolder332.jnw(ChosaXYPoints, iPos + ResourceTables.GetInt(0));

                // The segment is drawn in client coordinates from ToClientPoint, whereas the
                // length below is computed from the raw map coordinates.
                SingletonHolder511.lux(
                  g,
                  chosaPen,
                  SingletonHolder510.luv(this, InstanceHolder291.jks(ref point), InstanceHolder292.jku(ref point)),
                  SingletonHolder510.luv(this, InstanceHolder291.jks(ref next), InstanceHolder292.jku(ref next)));

                if (isInitialized)
                {
                  // The Euclidean length is multiplied by a table factor, truncated to int and
                  // later divided by the same factor, which drops digits beyond that resolution.
                  // With a factor of 100, a length of 3.14159 becomes 314 and then 3.14.
                  double distance = (int)(SingletonHolder512.luz(
                    InstanceHolder291.jks(ref point),
                    InstanceHolder292.jku(ref point),
                    InstanceHolder291.jks(ref next),
                    InstanceHolder292.jku(ref next)) * ResourceTables.GetDouble(3));

                  // This midpoint is in map coordinates and is passed to DrawCenteredText without
                  // conversion.
                  double midX = (InstanceHolder291.jks(ref point) + InstanceHolder291.jks(ref next)) / ResourceTables.GetFloat(16);
                  double midY = (InstanceHolder292.jku(ref point) + InstanceHolder292.jku(ref next)) / ResourceTables.GetFloat(16);

                  double shownDistance = distance / ResourceTables.GetDouble(3);

                  // The length is formatted with a resource format string and combined with a
                  // resource suffix by gql before being centred on the midpoint.
                  SingletonHolder513.lvb(
                    this,
                    g,
                    (float)midX,
                    (float)midY,
                    MessageFormatter2.gql(FloatingTextConverter.gvd(ref shownDistance, StringResources.gju(22142)), StringResources.gju(20988)),
                    ResourceTables.GetFloat(4));
                }
              }
            }

            // In two owlNoShowMode values each point is labelled with its name from ryubokuNames,
            // placed between two resource strings. Two other values label it with a number
            // instead.
            if ((int)owlNoShowMode == 0 || (int)owlNoShowMode == ResourceTables.GetInt(0))
            {
              SingletonHolder514.lvd(
                this,
                g,
                InstanceHolder332.jnw(ChosaXYPoints, iPos),
                StringFormatter.gpt(StringResources.gju(30176), NameListReader.GetAt(ryubokuNames, iPos), StringResources.gju(30178)));
            }
            else if ((int)owlNoShowMode == ResourceTables.GetInt(4) || (int)owlNoShowMode == ResourceTables.GetInt(14))
            {
              // The number shown is iPos plus a table offset, not iPos itself.
              SingletonHolder515.lvf(this, g, InstanceHolder332.jnw(ChosaXYPoints, iPos), iPos + ResourceTables.GetInt(0));
            }
          }
        }
      }

      ResourceDisposer.ijt(chosaPen);

      // DrawRyubokus is given the same map-unit visibleRect that the point loop used.
      SingletonHolder516.lvh(this, g, visibleRect);

      // 立木描画
      int lastPosStep = ResourceTables.GetInt(0);

      // lastPosStep is the stride of the backwards walk over RyubokuList and must stay positive,
      // or the while loop never ends. In one mouse mode, when IsRyubokuCountBelow returns true,
      // the stride grows with the list size, so only part of the trees is drawn. With a divisor of
      // 50, a list of 1000 trees gets a stride of 20 plus the table increment.
      if (SingletonHolder509.lut(this, ResourceTables.GetInt(1)) && (int)CurrentMouseMode == ResourceTables.GetInt(0))
      {
        lastPosStep = ListCounter2.gwt(RyubokuList) / ResourceTables.GetInt(109) + ResourceTables.GetInt(0);
      }

      // The walk starts at the end of the list and moves toward the front. Entries near the front
      // are therefore drawn last and end up on top where symbols overlap.
      int lastPos = ListCounter2.gwt(RyubokuList) - ResourceTables.GetInt(0);

      while (lastPos >= ResourceTables.GetInt(1))
      {
        // Each tree is tested against visibleRect by its own coordinates before DrawRyuboku is
        // called.
        if (SingletonHolder507.lup(
          visibleRect,
          (int)InstanceHolder279.jju(RyubokuAccess.gwp(RyubokuList, lastPos)),
          (int)InstanceHolder275.jjm(RyubokuAccess.gwp(RyubokuList, lastPos)),
          ResourceTables.GetInt(4)))
        {
          SingletonHolder517.lvj(this, g, RyubokuAccess.gwp(RyubokuList, lastPos), ResourceTables.GetInt(1) != 0);
        }

        lastPos -= lastPosStep;
      }

      // The tree being moved is drawn after the list, so it appears above the listed trees. Its
      // Modified flag is passed as the kyuryo argument.
      if (moveInfo != null)
      {
        SingletonHolder517.lvj(this, g, SingletonHolder518.lvl(moveInfo), SingletonHolder519.lvn(SingletonHolder518.lvl(moveInfo)));
      }

      // The parameterless DrawRyubokus overload runs after the moving tree has been drawn.
      SingletonHolder520.lvp(this, g);

      // In hit-test mode a square mark is drawn next to DragEnd. It is lineWidth on each side, its
      // right edge is at DragEnd's X, and it is converted to client coordinates.
      if (SingletonHolder521.lvr(this))
      {
        SingletonHolder522.lvt(this, ResourceTables.GetInt(1) != 0);

        RectangleF markRect = SingletonHolder523.lvv(
          this,
          new RectangleF(InstanceHolder291.jks(ref DragEnd) - lineWidth, InstanceHolder292.jku(ref DragEnd), lineWidth, lineWidth));

        // Colour precedence: Ctrl held gives RyubokuListCursorColor, otherwise the EditStep table
        // value gives red, and otherwise RyubokuPropertyCursorColor is used.
        Color markColor = SingletonHolder524.lvx(settings);

        if (SingletonHolder522.lvt(this, ResourceTables.GetInt(1) != 0))
        {
          markColor = SingletonHolder525.lvz(settings);
        }
        else if (EditStep == ResourceTables.GetInt(14))
        {
          markColor = SingletonHolder526.lwb();
        }

        Pen markPen = PenFactory.Create(markColor, ResourceTables.GetFloat(16));

        SingletonHolder531.lwl(
          g,
          markPen,
          SingletonHolder527.lwd(ref markRect),
          SingletonHolder528.lwf(ref markRect),
          SingletonHolder529.lwh(ref markRect),
          SingletonHolder530.lwj(ref markRect));

        ResourceDisposer.ijt(markPen);
      }
      else if (EditStep == ResourceTables.GetInt(0) || EditStep == ResourceTables.GetInt(4))
      {
        // Outside hit-test mode, two EditStep values draw a cross at DragAnchor with arms
        // crossHalf long in each direction. The first pass uses RyubokuNormalColor or
        // RyubokuHiLightColor depending on EditStep.
        Pen crossPen = SingletonHolder484.lsv(EditStep == ResourceTables.GetInt(0) ? SingletonHolder533.lwp(settings) : SingletonHolder532.lwn(settings));

        int crossHalf = ResourceTables.GetInt(56);

        float crossX = InstanceHolder291.jks(ref DragAnchor);
        float crossY = InstanceHolder292.jku(ref DragAnchor);

        SingletonHolder504.luj(crossPen, (DashStyle)ResourceTables.GetInt(1));
        SingletonHolder505.lul(crossPen, ResourceTables.GetFloat(18));

        SingletonHolder489.ltf(g, crossPen, crossX - crossHalf, crossY, crossX + crossHalf, crossY);
        SingletonHolder489.ltf(g, crossPen, crossX, crossY - crossHalf, crossX, crossY + crossHalf);

        // The second pass redraws the same two strokes after changing colour and width, so the
        // cross shows two layered strokes. The colour is orange while a tree is being moved and
        // FontSource's colour otherwise.
        SingletonHolder534.lwr(crossPen, moveInfo != null ? ColorSourceB.Get() : FontSource.GetColor());
        SingletonHolder505.lul(crossPen, ResourceTables.GetFloat(16));

        SingletonHolder489.ltf(g, crossPen, crossX - crossHalf, crossY, crossX + crossHalf, crossY);
        SingletonHolder489.ltf(g, crossPen, crossX, crossY - crossHalf, crossX, crossY + crossHalf);

        ResourceDisposer.ijt(crossPen);
      }

      // モード表示
      string modeText = "";
      // modeText and subText start empty. A ryubokuView value that matches none of the tests below
      // leaves both empty, and an empty title is drawn.
      string subText = "";

      if ((int)ryubokuView == ResourceTables.GetInt(0))
      {
        modeText = StringResources.gju(1402);
      }
      else if ((int)ryubokuView == ResourceTables.GetInt(4))
      {
        modeText = StringResources.gju(1377);
      }
      else if ((int)ryubokuView == ResourceTables.GetInt(14))
      {
        // This view shows the first text when IsChokeiCorrected is set or the role's Mode equals
        // MODE_DEVELOP, and the second text otherwise.
        if (SingletonHolder535.lwt(this) || SingletonHolder536.lwv(role) == RoleManager.MODE_DEVELOP)
        {
          modeText = StringResources.gju(1375);
        }
        else
        {
          modeText = StringResources.gju(1377);
        }
      }
      else if ((int)ryubokuView == ResourceTables.GetInt(17))
      {
        modeText = StringResources.gju(1463);
      }
      else if ((int)ryubokuView == ResourceTables.GetInt(20))
      {
        modeText = StringResources.gju(1445);
      }
      else if ((int)ryubokuView == ResourceTables.GetInt(23))
      {
        modeText = StringResources.gju(1437);
      }
      else if ((int)ryubokuView == ResourceTables.GetInt(26))
      {
        // Without the ROLE_ENABLE_VERIFY role, the title is fixed and only the sub-text depends on
        // IsChokeiCorrected. With the role, ShowTagNo chooses both texts.
        if (!RoleChecker.HasRole(RoleManager.GetInstance(), RoleManager.ROLE_ENABLE_VERIFY))
        {
          if (SingletonHolder535.lwt(this))
          {
            modeText = StringResources.gju(1402);
            subText = StringResources.gju(1520);
          }
          else
          {
            modeText = StringResources.gju(1402);
            subText = StringResources.gju(1516);
          }
        }
        else
        {
          if (SingletonHolder537.lwx(this))
          {
            modeText = StringResources.gju(1502);
            subText = StringResources.gju(1074);
          }
          else
          {
            modeText = StringResources.gju(1065);
            subText = StringResources.gju(1516);
          }
        }
      }

      // When ShowTagNo is set, modeText is passed through iui with two resource strings after the
      // view-based choice, whichever view was matched.
      if (SingletonHolder537.lwx(this))
      {
        modeText = InstanceHolder78.iui(modeText, StringResources.gju(1402), StringResources.gju(1053));
      }

      // The title font is disposed right after the title is drawn, so the hint section below has
      // to build a fresh one.
      Font titleFont = SingletonHolder111.kqa(FontName, ResourceTables.GetFloat(1), (FontStyle)ResourceTables.GetInt(0));

      PointF titlePosition = new PointF(ResourceTables.GetFloat(23), ResourceTables.GetFloat(23));

      SingletonHolder538.lwz(modeText, titleFont);

      // The sub-text's measured height places it directly beneath the title line.
      Size subTextSize = SingletonHolder538.lwz(subText, titleFont);

      // The title is drawn in RyubokuNormalColor with FontSource's colour as its background.
      SingletonHolder498.ltx(
        g,
        modeText,
        titleFont,
        new Point((int)InstanceHolder291.jks(ref titlePosition), (int)InstanceHolder292.jku(ref titlePosition)),
        SingletonHolder533.lwp(settings),
        FontSource.GetColor());

      // A null or empty sub-text is not drawn.
      if (!StringEmptyChecker.hqp(subText))
      {
        SingletonHolder498.ltx(
          g,
          subText,
          titleFont,
          new Point((int)InstanceHolder291.jks(ref titlePosition), (int)InstanceHolder292.jku(ref titlePosition) + SingletonHolder499.ltz(ref subTextSize)),
          SingletonHolder533.lwp(settings),
          FontSource.GetColor());
      }

      SingletonHolder500.lub(titleFont);

      // マウス操作の案内
      if ((int)controlMode == ResourceTables.GetInt(0))
      {
        // The hint starts from a base resource string and gains extra pieces depending on the
        // mouse mode.
        string hint = StringResources.gju(1036);

        if ((int)CurrentMouseMode == ResourceTables.GetInt(23))
        {
          hint = MessageFormatter2.gql(hint, StringResources.gju(1144));
        }

        if ((int)CurrentMouseMode == ResourceTables.GetInt(20))
        {
          hint = MessageFormatter2.gql(hint, StringResources.gju(1093));
        }

        // The mouse-mode value tested here is tested again below, so that mode receives two
        // additions in this order.
        if ((int)CurrentMouseMode == ResourceTables.GetInt(17) || (int)CurrentMouseMode == ResourceTables.GetInt(4))
        {
          hint = MessageFormatter2.gql(hint, StringResources.gju(1185));
        }

        if ((int)CurrentMouseMode == ResourceTables.GetInt(4))
        {
          hint = MessageFormatter2.gql(hint, StringResources.gju(1177));
        }

        // A new font is required because the previous titleFont was already disposed.
        titleFont = SingletonHolder111.kqa(FontName, ResourceTables.GetFloat(1), (FontStyle)ResourceTables.GetInt(0));

        Size hintSize = SingletonHolder538.lwz(hint, titleFont);

        // The hint sits a table offset right of the left margin, with its height plus a table gap
        // above areaHeight. It is drawn in blue with FontSource's colour behind it.
        SingletonHolder498.ltx(
          g,
          hint,
          titleFont,
          new Point(left + ResourceTables.GetInt(14), (int)(areaHeight - SingletonHolder499.ltz(ref hintSize) - ResourceTables.GetFloat(32))),
          ColorSourceC.Get(),
          FontSource.GetColor());

        SingletonHolder500.lub(titleFont);
      }

      // 頂点編集
      if ((int)SingletonHolder501.lud(this) == ResourceTables.GetInt(23))
      {
        // In vertex-edit mode DrawTicks always runs. The selected-vertex marks additionally need
        // selectedVertexIndex to be at or above the table minimum.
        SingletonHolder539.lxb(this, g);

        if (selectedVertexIndex >= ResourceTables.GetInt(1))
        {
          SingletonHolder540.lxd(settings);

          // vertexPen uses GridColor with a table width and is disposed after either branch.
          Pen vertexPen = SingletonHolder484.lsv(GridColor);

          SingletonHolder505.lul(vertexPen, ResourceTables.GetFloat(32));

          // When IsLocked, the dragged vertex is marked at DragAnchor, with guide lines to its two
          // neighbouring vertices of ReferencePolygon.
          if (IsLocked)
          {
            SingletonHolder541.lxf(this, g, DragAnchor, vertexPen);

            int prevIndex;
            int nextIndex;

            PointF[] guidePoints = new PointF[ResourceTables.GetInt(14)];

            // Neighbour indices wrap around the coordinate array from laq. The first vertex's
            // predecessor is the array length minus a table value. The vertex at that same index
            // gets a table index as its successor. All other vertices use neighbours at a table
            // distance.
            if (selectedVertexIndex == 0)
            {
              prevIndex = SingletonHolder249.laq(SingletonHolder542.lxh(this)).Length - ResourceTables.GetInt(4);
            }
            else
            {
              prevIndex = selectedVertexIndex - ResourceTables.GetInt(0);
            }

            if (selectedVertexIndex == SingletonHolder249.laq(SingletonHolder542.lxh(this)).Length - ResourceTables.GetInt(4))
            {
              nextIndex = ResourceTables.GetInt(1);
            }
            else
            {
              nextIndex = selectedVertexIndex + ResourceTables.GetInt(0);
            }

            // Neighbours are converted with ToScreenX and with ToScreenY plus the control's
            // Height, whereas the grid adds areaHeight instead.
            guidePoints[ResourceTables.GetInt(1)] = new PointF(
              SingletonHolder488.ltd(this, (float)SingletonHolder249.laq(SingletonHolder542.lxh(this))[prevIndex].X),
              SingletonHolder490.lth(this, (float)SingletonHolder249.laq(SingletonHolder542.lxh(this))[prevIndex].Y) + InstanceHolder281.jjy(this));

            // The middle guide point is the live DragAnchor rather than the stored vertex, so the
            // guides follow the drag.
            guidePoints[ResourceTables.GetInt(0)] = DragAnchor;

            guidePoints[ResourceTables.GetInt(4)] = new PointF(
              SingletonHolder488.ltd(this, (float)SingletonHolder249.laq(SingletonHolder542.lxh(this))[nextIndex].X),
              SingletonHolder490.lth(this, (float)SingletonHolder249.laq(SingletonHolder542.lxh(this))[nextIndex].Y) + InstanceHolder281.jjy(this));

            Pen guidePen = SingletonHolder484.lsv(GridColor);

            SingletonHolder505.lul(guidePen, ResourceTables.GetFloat(16));
            SingletonHolder504.luj(guidePen, (DashStyle)ResourceTables.GetInt(0));

            // Two segments are drawn: from the previous neighbour to the anchor, and from the
            // anchor to the next neighbour.
            SingletonHolder511.lux(g, guidePen, guidePoints[ResourceTables.GetInt(1)], guidePoints[ResourceTables.GetInt(0)]);
            SingletonHolder511.lux(g, guidePen, guidePoints[ResourceTables.GetInt(0)], guidePoints[ResourceTables.GetInt(4)]);

            ResourceDisposer.ijt(guidePen);
          }
          else
          {
            // When not locked, only a cross at the selected vertex index is drawn.
            SingletonHolder543.lxj(this, g, selectedVertexIndex, vertexPen);
          }

          ResourceDisposer.ijt(vertexPen);
        }
      }

      // A non-zero vertexEditState draws a two-stroke mark at DragAnchor. It is black for one
      // table state and red for any other non-zero state.
      if ((int)vertexEditState != 0)
      {
        Pen statePen = SingletonHolder484.lsv((int)vertexEditState == ResourceTables.GetInt(4) ? ColorSourceA.Get() : SingletonHolder526.lwb());

        float stateX = InstanceHolder291.jks(ref DragAnchor);
        float stateY = InstanceHolder292.jku(ref DragAnchor);

        int armLength = ResourceTables.GetInt(5);
        // The strokes run from (x-armLength, y-armSkew) to (x+armLength, y+armSkew) and from
        // (x+armSkew, y-armLength) to (x-armSkew, y+armLength). When armSkew equals armLength,
        // both are diagonals forming an X. With armSkew 0 they would be an upright cross of a
        // horizontal and a vertical line.
        int armSkew = (int)vertexEditState == ResourceTables.GetInt(4) ? armLength : ResourceTables.GetInt(1);

        SingletonHolder504.luj(statePen, (DashStyle)ResourceTables.GetInt(1));
        SingletonHolder505.lul(statePen, ResourceTables.GetFloat(32));

        SingletonHolder489.ltf(g, statePen, stateX - armLength, stateY - armSkew, stateX + armLength, stateY + armSkew);
        SingletonHolder489.ltf(g, statePen, stateX + armSkew, stateY - armLength, stateX - armSkew, stateY + armLength);

        ResourceDisposer.ijt(statePen);
      }

      // 凡例
      int[] legendKinds = new int[ResourceTables.GetInt(13)];
      // The legend is built from three parallel arrays with the same indices: symbol kind, colour
      // and text. Kinds that are not assigned stay 0.
      legendKinds[ResourceTables.GetInt(20)] = ResourceTables.GetInt(14);
      legendKinds[ResourceTables.GetInt(23)] = ResourceTables.GetInt(4);
      legendKinds[ResourceTables.GetInt(26)] = ResourceTables.GetInt(4);
      legendKinds[ResourceTables.GetInt(10)] = ResourceTables.GetInt(0);
      legendKinds[ResourceTables.GetInt(5)] = ResourceTables.GetInt(0);
      legendKinds[ResourceTables.GetInt(28)] = ResourceTables.GetInt(0);

      Color[] legendColors = new Color[ResourceTables.GetInt(13)];
      legendColors[ResourceTables.GetInt(1)] = SingletonHolder533.lwp(settings);
      legendColors[ResourceTables.GetInt(0)] = SingletonHolder544.lxl(settings);
      legendColors[ResourceTables.GetInt(4)] = SingletonHolder545.lxn(settings);
      legendColors[ResourceTables.GetInt(14)] = SingletonHolder533.lwp(settings);
      legendColors[ResourceTables.GetInt(17)] = SingletonHolder546.lxp(settings);
      legendColors[ResourceTables.GetInt(20)] = SingletonHolder547.lxr(settings);
      legendColors[ResourceTables.GetInt(23)] = SingletonHolder548.lxt(settings);
      legendColors[ResourceTables.GetInt(26)] = SingletonHolder549.lxv(settings);
      legendColors[ResourceTables.GetInt(10)] = SingletonHolder550.lxx(settings);
      legendColors[ResourceTables.GetInt(5)] = SingletonHolder551.lxz(settings);
      legendColors[ResourceTables.GetInt(28)] = SingletonHolder552.lyb(settings);
      legendColors[ResourceTables.GetInt(48)] = SingletonHolder533.lwp(settings);

      string[] legendTexts = new string[ResourceTables.GetInt(13)];
      legendTexts[ResourceTables.GetInt(1)] = StringResources.gju(799);
      legendTexts[ResourceTables.GetInt(0)] = StringResources.gju(774);
      legendTexts[ResourceTables.GetInt(4)] = StringResources.gju(1248);
      legendTexts[ResourceTables.GetInt(14)] = StringResources.gju(1240);
      legendTexts[ResourceTables.GetInt(17)] = StringResources.gju(884);
      legendTexts[ResourceTables.GetInt(20)] = StringResources.gju(890);
      legendTexts[ResourceTables.GetInt(23)] = StringResources.gju(816);
      legendTexts[ResourceTables.GetInt(26)] = StringResources.gju(809);
      legendTexts[ResourceTables.GetInt(10)] = StringResources.gju(864);
      legendTexts[ResourceTables.GetInt(5)] = StringResources.gju(854);
      legendTexts[ResourceTables.GetInt(28)] = StringResources.gju(1264);
      legendTexts[ResourceTables.GetInt(48)] = StringResources.gju(7009);

      // The box height scales with the number of legend entries, and its per-row and trailing
      // terms differ depending on controlMode.
      int rowHeight = ResourceTables.GetInt(51);

      int boxWidth = ResourceTables.GetInt(159);
      int boxHeight = legendKinds.Length * (rowHeight + ((int)controlMode == ResourceTables.GetInt(0) ? ResourceTables.GetInt(5) : ResourceTables.GetInt(20)))
        - ((int)controlMode == ResourceTables.GetInt(0) ? ResourceTables.GetInt(1) : ResourceTables.GetInt(56))
        + ResourceTables.GetInt(51);
      // The box is pinned to the right edge, a table margin in from Width, and to the top of
      // ClientRectangle.
      int boxLeft = SingletonHolder456.lqr(this) - boxWidth - ResourceTables.GetInt(17);
      int boxTop = SingletonHolder553.lyd(this);

      int markOffsetX = ResourceTables.GetInt(77);
      int markOffsetY = ResourceTables.GetInt(77);

      int markX = boxLeft + markOffsetX;
      int rowY = boxTop + markOffsetY;

      int markSize = ResourceTables.GetInt(48);

      int textX = markX + markSize + ResourceTables.GetInt(0);

      Font legendFont = FontSizeFactory.hdv(FontName, ResourceTables.GetFloat(33));

      Rectangle legendRect = new Rectangle(boxLeft, boxTop, boxWidth, boxHeight);

      // The box is filled with the shared white brush, which is not disposed. It is then framed
      // twice, first in SingletonHolder555's colour and then in black, each with its own width.
      SingletonHolder475.lsd(g, SingletonHolder554.lyf(), legendRect);

      Pen framePen = PenFactory.Create(SingletonHolder555.GetColor(), ResourceTables.GetFloat(32));
      SingletonHolder556.lyj(g, framePen, legendRect);
      ResourceDisposer.ijt(framePen);

      framePen = PenFactory.Create(ColorSourceA.Get(), ResourceTables.GetFloat(31));
      SingletonHolder556.lyj(g, framePen, legendRect);
      ResourceDisposer.ijt(framePen);

      // For each entry the symbol is drawn at the current row. The text and the row advance follow
      // only for entries whose text differs from StringResources.gju(884).
      for (int ix = ResourceTables.GetInt(1); ix < legendKinds.Length; ix += ResourceTables.GetInt(0))
      {
        SingletonHolder557.lyl(
          this, g, markX, rowY, markSize, legendKinds[ix], legendColors[ix],
          ResourceTables.GetInt(1) != 0, ResourceTables.GetInt(1) != 0, ResourceTables.GetInt(0) != 0);

        // The entry with that text leaves rowY unchanged, so the next entry's symbol is drawn at
        // the same spot on top of it and shares its row.
        if (!StringMatcher.hbd(legendTexts[ix], StringResources.gju(884)))
        {
          // The entry whose text matches resource 1240 gets a second, smaller symbol in
          // GroupMarkColor over the first, sized at markSize divided by a table value.
          if (StringMatcher.hbd(legendTexts[ix], StringResources.gju(1240)))
          {
            SingletonHolder557.lyl(
              this, g, markX, rowY, markSize / ResourceTables.GetFloat(34), legendKinds[ix], GroupMarkColor,
              ResourceTables.GetInt(1) != 0, ResourceTables.GetInt(1) != 0, ResourceTables.GetInt(1) != 0);
          }

          Size textSize = SingletonHolder538.lwz(legendTexts[ix], legendFont);

          SingletonHolder498.ltx(
            g,
            legendTexts[ix],
            legendFont,
            new Point(textX, rowY - SingletonHolder499.ltz(ref textSize) / ResourceTables.GetInt(4)),
            ColorSourceA.Get(),
            SingletonHolder558.lyn());

          // Only entries that printed text advance to the next row.
          rowY += rowHeight;
        }
      }

      // Steps back onto the last row, so the hatched sample below is drawn at that row's mark
      // position.
      rowY -= rowHeight;

      // 網掛け範囲
      float hatchWidth = ResourceTables.GetFloat(30);
      float hatchHeight = ResourceTables.GetFloat(30);

      Color hatchColor = SingletonHolder559.lyp(settings);

      // The hatch foreground and outline use MeasurePosAreaColor with one table alpha, and the
      // hatch background uses another. Color.FromArgb requires alpha to be between 0 and 255.
      Brush hatchBrush = SingletonHolder561.lyt(
        (HatchStyle)ResourceTables.GetInt(20),
        SingletonHolder560.lyr(ResourceTables.GetInt(60), hatchColor),
        SingletonHolder560.lyr(ResourceTables.GetInt(1), hatchColor));

      Pen hatchPen = SingletonHolder484.lsv(SingletonHolder560.lyr(ResourceTables.GetInt(60), hatchColor));

      SingletonHolder562.lyv(g, hatchBrush, markX - hatchWidth / ResourceTables.GetFloat(16), rowY - hatchHeight / ResourceTables.GetFloat(16), hatchWidth, hatchHeight);
      SingletonHolder563.lyx(g, hatchPen, markX - hatchWidth / ResourceTables.GetFloat(16), rowY - hatchHeight / ResourceTables.GetFloat(16), hatchWidth, hatchHeight);

      ResourceDisposer.ijt(hatchPen);
      SingletonHolder476.lsf(hatchBrush);

      // Moves past the hatched row and adds extra spacing before the area-status entry.
      rowY += rowHeight;
      rowY += ResourceTables.GetInt(20);

      int areaMarkSize = ResourceTables.GetInt(139);

      SingletonHolder564.lyz(this, g, markX, rowY, ResourceTables.GetFloat(0), areaMarkSize, areaMarkSize);

      string areaText = StringResources.gju(859);
      string areaNote = "";

      // The area text and note depend on owlNoShowMode. A value outside the tested ones keeps the
      // plain resource 859 text and an empty note.
      if ((int)SingletonHolder565.lzb(this) == 0 || (int)SingletonHolder565.lzb(this) == ResourceTables.GetInt(0))
      {
        areaText = MessageFormatter2.gql(areaText, StringResources.gju(951));
        areaNote = StringResources.gju(935);
      }
      else if ((int)SingletonHolder565.lzb(this) == ResourceTables.GetInt(4) || (int)SingletonHolder565.lzb(this) == ResourceTables.GetInt(14))
      {
        areaText = MessageFormatter2.gql(areaText, StringResources.gju(931));
        areaNote = StringResources.gju(937);
      }
      else if ((int)SingletonHolder565.lzb(this) == ResourceTables.GetInt(17))
      {
        areaText = MessageFormatter2.gql(areaText, StringResources.gju(917));
        areaNote = "";
      }

      Size areaTextSize = SingletonHolder538.lwz(areaText, legendFont);

      SingletonHolder498.ltx(
        g,
        areaText,
        legendFont,
        new Point(textX, rowY - SingletonHolder499.ltz(ref areaTextSize) / ResourceTables.GetInt(4) + ResourceTables.GetInt(26)),
        ColorSourceA.Get(),
        SingletonHolder558.lyn());

      rowY += ResourceTables.GetInt(28);

      // The note is drawn by DrawText at a table size, a table distance below the area text.
      SingletonHolder566.lzd(this, g, markX, rowY, areaNote, ResourceTables.GetFloat(33));

      rowY += ResourceTables.GetInt(77);

      float sampleSize = ResourceTables.GetFloat(33);

      // The sample square uses KuiColor with a table alpha, filled first and then outlined in
      // black.
      SolidBrush sampleBrush = SolidBrushFactory.lzh(SingletonHolder560.lyr(ResourceTables.GetInt(145), SingletonHolder567.lzf(settings)));

      RectFiller.lzj(g, sampleBrush, markX - ResourceTables.GetInt(20), rowY, sampleSize, sampleSize);

      Pen samplePen = PenFactory.Create(ColorSourceA.Get(), ResourceTables.GetFloat(16));

      SingletonHolder531.lwl(g, samplePen, markX - ResourceTables.GetInt(20), rowY, sampleSize, sampleSize);

      string sampleText = StringResources.gju(6248);

      SingletonHolder538.lwz(sampleText, legendFont);

      SingletonHolder498.ltx(g, sampleText, legendFont, new Point(textX, rowY), ColorSourceA.Get(), SingletonHolder558.lyn());

      // 線種
      Color[] lineColors = new Color[ResourceTables.GetInt(14)];
      // The line-style legend has three colours and texts. In the tested controlMode, the first
      // entry switches to ChosaAreaLineKariColor and its own text.
      lineColors[ResourceTables.GetInt(1)] = LineColorSource1.Get(settings);
      lineColors[ResourceTables.GetInt(0)] = LineColorSource2.Get(settings);
      lineColors[ResourceTables.GetInt(4)] = SingletonHolder545.lxn(settings);

      string[] lineTexts = new string[ResourceTables.GetInt(14)];
      lineTexts[ResourceTables.GetInt(1)] = StringResources.gju(4248);
      lineTexts[ResourceTables.GetInt(0)] = StringResources.gju(1015);
      lineTexts[ResourceTables.GetInt(4)] = StringResources.gju(903);

      int lineBoxWidth = ResourceTables.GetInt(59);
      int lineBoxHeight = ResourceTables.GetInt(77);

      if ((int)controlMode == ResourceTables.GetInt(0))
      {
        lineColors[ResourceTables.GetInt(1)] = LineColorSource3.Get(settings);
        lineTexts[ResourceTables.GetInt(1)] = StringResources.gju(993);
      }

      rowY += ResourceTables.GetInt(59);

      for (int ix = ResourceTables.GetInt(1); ix < lineColors.Length; ix += ResourceTables.GetInt(0))
      {
        // Each line style is shown as a rectangle outline in its colour, with its text beside it.
        Rectangle lineRect = new Rectangle(markX - ResourceTables.GetInt(28), rowY, lineBoxWidth, lineBoxHeight);

        Pen linePen = SingletonHolder484.lsv(lineColors[ix]);

        SingletonHolder504.luj(linePen, (DashStyle)ResourceTables.GetInt(1));
        SingletonHolder505.lul(linePen, ResourceTables.GetFloat(16));

        SingletonHolder556.lyj(g, linePen, lineRect);

        ResourceDisposer.ijt(linePen);

        Size lineTextSize = SingletonHolder538.lwz(lineTexts[ix], legendFont);

        SingletonHolder498.ltx(
          g,
          lineTexts[ix],
          legendFont,
          new Point(textX, rowY + SingletonHolder499.ltz(ref lineTextSize) / ResourceTables.GetInt(4) - ResourceTables.GetInt(4)),
          ColorSourceA.Get(),
          SingletonHolder558.lyn());

        rowY += rowHeight;

        // Outside that controlMode the loop stops after the first entry, so only one line style is
        // listed.
        if ((int)controlMode != ResourceTables.GetInt(0))
        {
          break;
        }
      }

      // In that controlMode, an X made of two diagonals in GridColor, crossMarkHalf to each side,
      // is added below the line styles with its own caption.
      if ((int)controlMode == ResourceTables.GetInt(0))
      {
        rowY += ResourceTables.GetInt(20);

        int crossMarkHalf = ResourceTables.GetInt(17);

        Pen crossMarkPen = SingletonHolder484.lsv(GridColor);

        SingletonHolder505.lul(crossMarkPen, ResourceTables.GetFloat(16));

        PointF crossCenter = new PointF((float)markX, (float)rowY);

        SingletonHolder489.ltf(
          g,
          crossMarkPen,
          InstanceHolder291.jks(ref crossCenter) - crossMarkHalf,
          InstanceHolder292.jku(ref crossCenter) - crossMarkHalf,
          InstanceHolder291.jks(ref crossCenter) + crossMarkHalf,
          InstanceHolder292.jku(ref crossCenter) + crossMarkHalf);

        SingletonHolder489.ltf(
          g,
          crossMarkPen,
          InstanceHolder291.jks(ref crossCenter) - crossMarkHalf,
          InstanceHolder292.jku(ref crossCenter) + crossMarkHalf,
          InstanceHolder291.jks(ref crossCenter) + crossMarkHalf,
          InstanceHolder292.jku(ref crossCenter) - crossMarkHalf);

        ResourceDisposer.ijt(crossMarkPen);

        Size crossTextSize = SingletonHolder538.lwz(StringResources.gju(966), legendFont);

        SingletonHolder498.ltx(
          g,
          StringResources.gju(966),
          legendFont,
          new Point(textX, rowY - SingletonHolder499.ltz(ref crossTextSize) / ResourceTables.GetInt(4) + ResourceTables.GetInt(0)),
          ColorSourceA.Get(),
          SingletonHolder558.lyn());
      }

      // The legend font is released last, after every legend text has been drawn with it.
      SingletonHolder500.lub(legendFont);
    }

    /// <summary>
    /// Lets PaintPlot skip painting once the control has been disposed.
    /// </summary>
    internal static class SingletonHolder010 { internal static bool kig(OWLRyubokuPlot plot) { return plot.IsDisposed; } }
    /// <summary>
    /// Builds a styled font that the caller owns and must dispose.
    /// </summary>
    internal static class SingletonHolder111 { internal static Font kqa(string familyName, float emSize, FontStyle style) { return new Font(familyName, emSize, style); } }
    internal static class SingletonHolder456 { internal static int lqr(OWLRyubokuPlot plot) { return plot.Width; } }
    /// <summary>
    /// Wraps a rectangle in a Region so it can serve as the clip.
    /// </summary>
    internal static class SingletonHolder468 { internal static Region lrp(Rectangle rect) { return new Region(rect); } }
    /// <summary>
    /// Sets the clip, which stays in force for the rest of the paint.
    /// </summary>
    internal static class SingletonHolder469 { internal static void lrr(Graphics g, Region region) { g.Clip = region; } }
    internal static class SingletonHolder470 { internal static void lrt(Graphics g, SmoothingMode mode) { g.SmoothingMode = mode; } }
    /// <summary>
    /// Returns the visible clip bounds, so calling it after the clip is set yields the clipped
    /// area.
    /// </summary>
    internal static class SingletonHolder471 { internal static RectangleF lrv(Graphics g) { return g.VisibleClipBounds; } }
    internal static class SingletonHolder472 { internal static Color lrx(OWLSetting setting) { return setting.BackColor1; } }
    internal static class SingletonHolder473 { internal static Color lrz(OWLSetting setting) { return setting.BackColor2; } }
    /// <summary>
    /// Creates a gradient brush between two colours across rect in the given direction.
    /// </summary>
    internal static class SingletonHolder474 { internal static LinearGradientBrush lsb(RectangleF rect, Color color1, Color color2, LinearGradientMode mode) { return new LinearGradientBrush(rect, color1, color2, mode); } }
    internal static class SingletonHolder475 { internal static void lsd(Graphics g, Brush brush, Rectangle rect) { g.FillRectangle(brush, rect); } }
    internal static class SingletonHolder476 { internal static void lsf(Brush brush) { brush.Dispose(); } }
    internal static class SingletonHolder477 { internal static float lsh(Matrix matrix) { return matrix.OffsetX; } }
    internal static class SingletonHolder478 { internal static float lsj(Matrix matrix) { return matrix.OffsetY; } }
    /// <summary>
    /// Turns a matrix offset into map coordinates through the control's CreateMapPoint.
    /// </summary>
    internal static class SingletonHolder479 { internal static PointF lsl(OWLRyubokuPlot plot, float x, float y) { return plot.CreateMapPoint(x, y); } }
    internal static class SingletonHolder480 { internal static float lsn(OWLRyubokuPlot plot, float value) { return plot.DeviceToMapX(value); } }
    internal static class SingletonHolder481 { internal static int lsp(ref Rectangle rect) { return rect.Bottom; } }
    internal static class SingletonHolder482 { internal static float lsr(OWLRyubokuPlot plot, float value) { return plot.DeviceToMapY(value); } }
    internal static class SingletonHolder483 { internal static Color lst(OWLSetting setting) { return setting.GridLargeLineColor; } }
    /// <summary>
    /// A Pen made from a colour alone has width 1; callers change the width afterwards where
    /// needed.
    /// </summary>
    internal static class SingletonHolder484 { internal static Pen lsv(Color color) { return new Pen(color); } }
    internal static class SingletonHolder485 { internal static Color lsx(OWLSetting setting) { return setting.GridSmallLineColor; } }
    internal static class SingletonHolder486 { internal static Color lsz(Pen pen) { return pen.Color; } }
    /// <summary>
    /// Assigning a dash pattern also switches the pen's DashStyle to Custom.
    /// </summary>
    internal static class SingletonHolder487 { internal static void ltb(Pen pen, float[] pattern) { pen.DashPattern = pattern; } }
    internal static class SingletonHolder488 { internal static float ltd(OWLRyubokuPlot plot, float value) { return plot.ToScreenX(value); } }
    internal static class SingletonHolder489 { internal static void ltf(Graphics g, Pen pen, float x1, float y1, float x2, float y2) { g.DrawLine(pen, x1, y1, x2, y2); } }
    internal static class SingletonHolder490 { internal static float lth(OWLRyubokuPlot plot, float value) { return plot.ToScreenY(value); } }
    internal static class SingletonHolder491 { internal static Color ltj(OWLSetting setting) { return setting.OriginLineColor; } }
    internal static class SingletonHolder492 { internal static float ltl(OWLSetting setting) { return setting.GaugeFontSize; } }
    internal static class SingletonHolder493 { internal static bool ltn(OWLSetting setting) { return setting.ShowOriginLine; } }
    internal static class SingletonHolder494 { internal static string ltp(int value) { return value.ToString(); } }
    /// <summary>
    /// Measures against the given Graphics and is used for the ruler numbers.
    /// </summary>
    internal static class SingletonHolder495 { internal static Size ltr(Graphics g, string text, Font font) { return TextRenderer.MeasureText(g, text, font); } }
    internal static class SingletonHolder496 { internal static int ltt(ref Size size) { return size.Width; } }
    internal static class SingletonHolder497 { internal static Color ltv(OWLSetting setting) { return setting.GaugeTextColor; } }
    /// <summary>
    /// Draws text with TextRenderer, filling backColor behind it.
    /// </summary>
    internal static class SingletonHolder498 { internal static void ltx(Graphics g, string text, Font font, Point point, Color foreColor, Color backColor) { TextRenderer.DrawText(g, text, font, point, foreColor, backColor); } }
    internal static class SingletonHolder499 { internal static int ltz(ref Size size) { return size.Height; } }
    internal static class SingletonHolder500 { internal static void lub(Font font) { font.Dispose(); } }
    internal static class SingletonHolder501 { internal static MouseMode lud(OWLRyubokuPlot plot) { return plot.CurrentMouseMode; } }
    internal static class SingletonHolder502 { internal static Color luf(OWLSetting setting) { return setting.ListCursorColor; } }
    internal static class SingletonHolder503 { internal static bool luh(OWLRyubokuPlot plot, bool exact) { return plot.IsShiftPressed(exact); } }
    internal static class SingletonHolder504 { internal static void luj(Pen pen, DashStyle style) { pen.DashStyle = style; } }
    internal static class SingletonHolder505 { internal static void lul(Pen pen, float width) { pen.Width = width; } }
    internal static class SingletonHolder506 { internal static Color lun(OWLSetting setting) { return setting.MeasurePosColor; } }
    /// <summary>
    /// Visibility test shared by the survey-point and tree loops; the margin is passed straight
    /// through to IsInRectangle.
    /// </summary>
    internal static class SingletonHolder507 { internal static bool lup(Rectangle rect, int x, int y, int margin) { return IsInRectangle(rect, x, y, margin); } }
    internal static class SingletonHolder508 { internal static void lur(OWLRyubokuPlot plot, Graphics g, PointF point) { plot.DrawRyubokuAt(g, point); } }
    internal static class SingletonHolder509 { internal static bool lut(OWLRyubokuPlot plot, int count) { return plot.IsRyubokuCountBelow(count); } }
    internal static class SingletonHolder510 { internal static PointF luv(OWLRyubokuPlot plot, float x, float y) { return plot.ToClientPoint(x, y); } }
    internal static class SingletonHolder511 { internal static void lux(Graphics g, Pen pen, PointF point1, PointF point2) { g.DrawLine(pen, point1, point2); } }
    /// <summary>
    /// Euclidean distance; for (0,0) and (3,4) it returns 5.
    /// </summary>
    internal static class SingletonHolder512 { internal static double luz(double x1, double y1, double x2, double y2) { return System.Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)); } }
    internal static class SingletonHolder513 { internal static void lvb(OWLRyubokuPlot plot, Graphics g, float x, float y, string text, float size) { plot.DrawCenteredText(g, x, y, text, size); } }
    internal static class SingletonHolder514 { internal static void lvd(OWLRyubokuPlot plot, Graphics g, PointF point, string text) { plot.DrawLabelText(g, point, text); } }
    internal static class SingletonHolder515 { internal static void lvf(OWLRyubokuPlot plot, Graphics g, PointF point, int number) { plot.DrawLabelNumber(g, point, number); } }
    internal static class SingletonHolder516 { internal static void lvh(OWLRyubokuPlot plot, Graphics g, Rectangle rect) { plot.DrawRyubokus(g, rect); } }
    internal static class SingletonHolder517 { internal static void lvj(OWLRyubokuPlot plot, Graphics g, Ryuboku ryuboku, bool kyuryo) { plot.DrawRyuboku(g, ryuboku, kyuryo); } }
    internal static class SingletonHolder518 { internal static Ryuboku lvl(RyubokuMoveInfo moveInfo) { return moveInfo.Ryuboku; } }
    internal static class SingletonHolder519 { internal static bool lvn(Ryuboku ryuboku) { return ryuboku.Modified; } }
    internal static class SingletonHolder520 { internal static void lvp(OWLRyubokuPlot plot, Graphics g) { plot.DrawRyubokus(g); } }
    internal static class SingletonHolder521 { internal static bool lvr(OWLRyubokuPlot plot) { return plot.IsHitTestMode(); } }
    internal static class SingletonHolder522 { internal static bool lvt(OWLRyubokuPlot plot, bool exact) { return plot.IsCtrlPressed(exact); } }
    internal static class SingletonHolder523 { internal static RectangleF lvv(OWLRyubokuPlot plot, RectangleF rect) { return plot.ToClientRectangle(rect); } }
    internal static class SingletonHolder524 { internal static Color lvx(OWLSetting setting) { return setting.RyubokuPropertyCursorColor; } }
    internal static class SingletonHolder525 { internal static Color lvz(OWLSetting setting) { return setting.RyubokuListCursorColor; } }
    /// <summary>
    /// Fixed red, used for one EditStep mark and for vertex-state marks other than the black one.
    /// </summary>
    internal static class SingletonHolder526 { internal static Color lwb() { return Color.Red; } }
    internal static class SingletonHolder527 { internal static float lwd(ref RectangleF rect) { return rect.X; } }
    internal static class SingletonHolder528 { internal static float lwf(ref RectangleF rect) { return rect.Y; } }
    internal static class SingletonHolder529 { internal static float lwh(ref RectangleF rect) { return rect.Width; } }
    internal static class SingletonHolder530 { internal static float lwj(ref RectangleF rect) { return rect.Height; } }
    internal static class SingletonHolder531 { internal static void lwl(Graphics g, Pen pen, float x, float y, float width, float height) { g.DrawRectangle(pen, x, y, width, height); } }
    internal static class SingletonHolder532 { internal static Color lwn(OWLSetting setting) { return setting.RyubokuHiLightColor; } }
    internal static class SingletonHolder533 { internal static Color lwp(OWLSetting setting) { return setting.RyubokuNormalColor; } }
    internal static class SingletonHolder534 { internal static void lwr(Pen pen, Color color) { pen.Color = color; } }
    internal static class SingletonHolder535 { internal static bool lwt(OWLRyubokuPlot plot) { return plot.IsChokeiCorrected; } }
    internal static class SingletonHolder536 { internal static int lwv(RoleManager role) { return role.Mode; } }
    internal static class SingletonHolder537 { internal static bool lwx(OWLRyubokuPlot plot) { return plot.ShowTagNo; } }
    /// <summary>
    /// Measures without a Graphics, unlike the ruler-number helper, and is used for title, hint and
    /// legend text.
    /// </summary>
    internal static class SingletonHolder538 { internal static Size lwz(string text, Font font) { return TextRenderer.MeasureText(text, font); } }
    internal static class SingletonHolder539 { internal static void lxb(OWLRyubokuPlot plot, Graphics g) { plot.DrawTicks(g); } }
    internal static class SingletonHolder540 { internal static Color lxd(OWLSetting setting) { return setting.ChosaAreaLineColor; } }
    internal static class SingletonHolder541 { internal static void lxf(OWLRyubokuPlot plot, Graphics g, PointF point, Pen pen) { plot.DrawPointMark(g, point, pen); } }
    internal static class SingletonHolder542 { internal static NetTopologySuite.Geometries.Polygon lxh(OWLRyubokuPlot plot) { return plot.ReferencePolygon; } }
    internal static class SingletonHolder543 { internal static void lxj(OWLRyubokuPlot plot, Graphics g, int index, Pen pen) { plot.DrawPointCross(g, index, pen); } }
    internal static class SingletonHolder544 { internal static Color lxl(OWLSetting setting) { return setting.RyubokuPendingColor; } }
    internal static class SingletonHolder545 { internal static Color lxn(OWLSetting setting) { return setting.KyokaiColor; } }
    internal static class SingletonHolder546 { internal static Color lxp(OWLSetting setting) { return setting.RyubokuKanbatuColor; } }
    internal static class SingletonHolder547 { internal static Color lxr(OWLSetting setting) { return setting.RyubokuKanbatuMarkColor; } }
    internal static class SingletonHolder548 { internal static Color lxt(OWLSetting setting) { return setting.KuiColor; } }
    internal static class SingletonHolder549 { internal static Color lxv(OWLSetting setting) { return setting.RyubokuKosonColor; } }
    internal static class SingletonHolder550 { internal static Color lxx(OWLSetting setting) { return setting.RyubokuKosonColor; } }
    internal static class SingletonHolder551 { internal static Color lxz(OWLSetting setting) { return setting.RyubokuByochugaiColor; } }
    internal static class SingletonHolder552 { internal static Color lyb(OWLSetting setting) { return setting.RyubokuFumeiColor; } }
    internal static class SingletonHolder553 { internal static int lyd(OWLRyubokuPlot plot) { return plot.ClientRectangle.Top; } }
    /// <summary>
    /// Returns the shared system white brush, which callers must not dispose.
    /// </summary>
    internal static class SingletonHolder554 { internal static Brush lyf() { return Brushes.White; } }
    internal static class SingletonHolder556 { internal static void lyj(Graphics g, Pen pen, Rectangle rect) { g.DrawRectangle(pen, rect); } }
    internal static class SingletonHolder557 { internal static void lyl(OWLRyubokuPlot plot, Graphics g, float x, float y, float size, int shape, Color color, bool isSelected, bool isExcluded, bool drawOutline) { plot.DrawSymbol(g, x, y, size, shape, color, isSelected, isExcluded, drawOutline); } }
    internal static class SingletonHolder558 { internal static Color lyn() { return Color.White; } }
    internal static class SingletonHolder559 { internal static Color lyp(OWLSetting setting) { return setting.MeasurePosAreaColor; } }
    /// <summary>
    /// Replaces only the alpha of color; FromArgb throws ArgumentException for an alpha outside 0
    /// to 255.
    /// </summary>
    internal static class SingletonHolder560 { internal static Color lyr(int alpha, Color color) { return Color.FromArgb(alpha, color); } }
    internal static class SingletonHolder561 { internal static HatchBrush lyt(HatchStyle style, Color foreColor, Color backColor) { return new HatchBrush(style, foreColor, backColor); } }
    internal static class SingletonHolder562 { internal static void lyv(Graphics g, Brush brush, float x, float y, float width, float height) { g.FillRectangle(brush, x, y, width, height); } }
    internal static class SingletonHolder563 { internal static void lyx(Graphics g, Pen pen, float x, float y, float width, float height) { g.DrawRectangle(pen, x, y, width, height); } }
    internal static class SingletonHolder564 { internal static void lyz(OWLRyubokuPlot plot, Graphics g, float x, float y, float markSize, float width, float height) { plot.DrawStatusShape(g, x, y, markSize, width, height); } }
    internal static class SingletonHolder565 { internal static OWLNO_SHOW_TYPE lzb(OWLRyubokuPlot plot) { return plot.owlNoShowMode; } }
    internal static class SingletonHolder566 { internal static void lzd(OWLRyubokuPlot plot, Graphics g, float x, float y, string text, float size) { plot.DrawText(g, x, y, text, size); } }
    internal static class SingletonHolder567 { internal static Color lzf(OWLSetting setting) { return setting.KuiColor; } }
    /// <summary>
    /// Reads the mouse buttons held at the moment of the call, not those of any event.
    /// </summary>
    internal static class InstanceHolder425 { internal static MouseButtons jva() { return Control.MouseButtons; } }
    internal static class ColorSourceA { internal static Color Get() { return Color.Black; } }
    internal static class ColorSourceB { internal static Color Get() { return Color.Orange; } }
    internal static class ColorSourceC { internal static Color Get() { return Color.Blue; } }
    /// <summary>
    /// Formats with the current culture, so the decimal separator in segment lengths follows it.
    /// </summary>
    internal static class FloatingTextConverter { internal static string gvd(ref double value, string format) { return value.ToString(format); } }
    internal static class FontSizeFactory { internal static Font hdv(string familyName, float emSize) { return new Font(familyName, emSize); } }
    internal static class LineColorSource1 { internal static Color Get(OWLSetting setting) { return setting.ChosaAreaLineOldColor; } }
    internal static class LineColorSource2 { internal static Color Get(OWLSetting setting) { return setting.ChosaAreaLineColor; } }
    internal static class LineColorSource3 { internal static Color Get(OWLSetting setting) { return setting.ChosaAreaLineKariColor; } }
    /// <summary>
    /// Plain List indexer, so an index past the end throws ArgumentOutOfRangeException.
    /// </summary>
    internal static class NameListReader { internal static string GetAt(System.Collections.Generic.List<string> list, int index) { return list[index]; } }
    internal static class PenFactory { internal static Pen Create(Color color, float width) { return new Pen(color, width); } }
    internal static class RectFiller { internal static void lzj(Graphics g, Brush brush, float x, float y, float width, float height) { g.FillRectangle(brush, x, y, width, height); } }
    /// <summary>
    /// Returns the rectangle's Top edge.
    /// </summary>
    internal static class RectangleBottomReader { internal static int Read(ref Rectangle rect) { return rect.Top; } }
    internal static class RectangleLeftReader { internal static int Read(ref Rectangle rect) { return rect.Left; } }
    internal static class RectangleRightReader { internal static int Read(ref Rectangle rect) { return rect.Right; } }
    /// <summary>
    /// Disposes any IDisposable and is used to release pens after the section that needs them.
    /// </summary>
    internal static class ResourceDisposer { internal static void ijt(System.IDisposable resource) { resource.Dispose(); } }
    internal static class RoleChecker { internal static bool HasRole(RoleManager role, int roleId) { return role.HasRole(roleId); } }
    internal static class SolidBrushFactory { internal static SolidBrush lzh(Color color) { return new SolidBrush(color); } }
    /// <summary>
    /// True for null or empty, and used to skip the sub-text line.
    /// </summary>
    internal static class StringEmptyChecker { internal static bool hqp(string value) { return string.IsNullOrEmpty(value); } }
  }

  /// <summary>
  /// Declared outside OWLRyubokuPlot and accepts any Control; PaintPlot uses it to read the
  /// control's Height.
  /// </summary>
  internal static class InstanceHolder281 { internal static int jjy(Control control) { return control.Height; } }
}
