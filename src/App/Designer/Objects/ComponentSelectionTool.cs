/*
 * Handles the mouse input and the drawing for one report component on a design surface.
 * IsOverHandle reports a hit in two cases: near the small group icon above the top-left corner,
 * checked only while the component is selected, or within a narrow band around any of the four
 * edges. When coordinates are not local, both tests first map the component's corners through the
 * surface transform. OnMouseDown begins a resize on a handle of the active object; otherwise it
 * uses IsOverHandle to change the selection and start a move. ResizeTo turns pointer deltas into
 * snapped and clamped edges, and Draw paints the outline, icon and handles scaled by the matrix.
 */
using App.Export;
using App.Designer;
using Resources;
using App.Connections;
using FastReport;
using FastReport.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Designer.Objects
{
    internal class ComponentSelectionTool : SelectionTool
    {
        /// <summary>
        /// One bitmap shared by every instance of the tool.
        /// </summary>
        static Bitmap groupIcon;

        public ComponentSelectionTool(IReportComponent designObject)
        {
            DesignObject = designObject;
            // Because of the null check, only the first constructor call loads the image; later
            // instances reuse it.
            if (groupIcon == null)
                groupIcon = Res.GetImage(UiStrings.GroupIcon());
        }

        /// <summary>
        /// Used both for the icon's hit box and for the size of the drawn image, so the two stay
        /// the same size.
        /// </summary>
        private float IconSize()
        { return 16; }

        /// <summary>
        /// Half-width of the band that counts as a border hit. A point up to 5 units inside or
        /// outside an edge, and within that edge's span, is a hit.
        /// </summary>
        private float BorderTolerance()
        { return 5; }

        /// <summary>
        /// Points in the interior of the rectangle return false, so a click inside the component is
        /// not taken here. An unselected component reacts only to its border.
        /// </summary>
        public override bool IsOverHandle(float x, float y, bool isLocal)
        {
            DesignSurface surface = DesignObject.GetBounds();
            if (surface == null)
                return false;
            System.Collections.ObjectModel.ReadOnlyCollection<IReportComponent> selection = surface.GetSelectedObjects();

            if (selection != null && selection.Count > 0)
            {
                if (selection.Contains(DesignObject))
                {
                    if (IsOverGroupIcon(x, y, isLocal))
                        return true;
                }
            }
			
            // The border test runs whether or not the component is selected.
            return IsOverBorder(x, y, isLocal);
        }

        /// <summary>
        /// The hit box is 16 square, its left side 10 units right of the component's left edge and
        /// its top 5 units above the top edge. For example, a component at left 100, top 50 with
        /// local coordinates gives a box of x 110 to 126 and y 45 to 61, so (115, 50) is a hit.
        /// </summary>
        private bool IsOverGroupIcon(float x, float y, bool isLocal)// 处理分组变更的图标
        {
            float left = -1f, top = -1f, width = -1f, height = -1f;
            DesignSurface surface = DesignObject.GetBounds();
            if (surface == null)
                return false;
            left = DesignObject.GetComponent().Left;
            top = DesignObject.GetComponent().Top;
            width = DesignObject.GetComponent().Width;
            height = DesignObject.GetComponent().Height;

            // Only the anchor point is transformed. The 5-unit lift and the icon size are added
            // afterwards in the target space, so the box keeps a fixed size at any zoom.
            PointF[] points = new PointF[] { new PointF(left + 10, top) };
            // When isLocal is false, x and y are screen coordinates, so the anchor point is mapped
            // through the surface transform first. When isLocal is true, all values are taken as
            // already in the same space.
            if (!isLocal)
            {
                Matrix matrix = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
                matrix.TransformPoints(points);
            }

            float iconLeft = points[0].X, iconTop = points[0].Y - 5;
            float iconRight = iconLeft + IconSize(), iconBottom = iconTop + IconSize();
            if (x >= iconLeft && x <= iconRight && y >= iconTop && y <= iconBottom)
            {
                return true;
            }

            return false;
        }

        private bool IsOverBorder(float x, float y, bool isLocal)
        {
            float left = -1f, top = -1f, width = -1f, height = -1f;
            DesignSurface surface = DesignObject.GetBounds();
            left = DesignObject.GetComponent().Left;
            top = DesignObject.GetComponent().Top;
            width = DesignObject.GetComponent().Width;
            height = DesignObject.GetComponent().Height;

            // The span checks below take points[0] as the smaller corner on both axes after
            // transforming.
            PointF[] points = new PointF[] { new PointF(left, top), new PointF(left + width, top + height) };
            if (!isLocal)
            {
                Matrix matrix = surface.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
                matrix.TransformPoints(points);
            }

            // The four tests are, in order, the left, right, top and bottom edges. With corners
            // (100,50) and (200,150), the point (103, 80) hits the left edge, while (150, 100)
            // misses all four.
            if (x >= points[0].X - BorderTolerance() && x <= points[0].X + BorderTolerance() && y >= points[0].Y && y <= points[1].Y)
            {
                return true;
            }
            else if (x >= points[1].X - BorderTolerance() && x <= points[1].X + BorderTolerance() && y >= points[0].Y && y <= points[1].Y)
            {
                return true;
            }
            else if (x >= points[0].X && x <= points[1].X && y >= points[0].Y - BorderTolerance() && y <= points[0].Y + BorderTolerance())
            {
                return true;
            }
            else if (x >= points[0].X && x <= points[1].X && y >= points[1].Y - BorderTolerance() && y <= points[1].Y + BorderTolerance())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A hit on a resize handle of the active object goes straight to BeginResize and leaves
        /// the selection unchanged.
        /// </summary>
        public override bool OnMouseDown(TaggedMouseEventArgs e)
        {
            DesignSurface surface = DesignObject.GetBounds();

			if (e.Button == MouseButtons.Left)
            {
                if (surface.GetActiveObject() == DesignObject)
                {
                    ResizeHandle handle = HitTestHandle((float)e.X, (float)e.Y, false);
                    ActiveHandle = handle;
                    if (ActiveHandle != ResizeHandle.None)
                    {
                        BeginResize(handle, (float)e.X, (float)e.Y, false);
                        return true;
                    }
                }

                if (IsOverHandle((float)e.X, (float)e.Y, false))
                {
                    // Shift is compared by equality, so Shift combined with another modifier
                    // counts as no Shift: the selection is replaced by this component alone.
                    if (Control.ModifierKeys != Keys.Shift)
                        surface.ResetSelection();
                    surface.AddToSelection(DesignObject);
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        // With Shift, this component becomes active only if no report component is
                        // active yet. Otherwise the method returns true without calling BeginMove,
                        // so the click only extends the selection.
                        if (surface.GetActiveObject() == null || surface.GetActiveObject() is not IReportComponent)
                            surface.SetActive((IComponentHost)DesignObject);
                        else
                            return true;
                    }
                    else
                    {
                        surface.SetActive((IComponentHost)DesignObject);
                    }

                    // Screen coordinates are passed with isLocal false, the same as in the hit
                    // test.
                    BeginMove((float)e.X, (float)e.Y, false);

                    Moving = true;
                    return true;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right click makes this component the only selected and active object and
                // starts no move.
                if (IsOverHandle((float)e.X, (float)e.Y, false))
                {
                    surface.ResetSelection();
                    surface.AddToSelection(DesignObject);
                    surface.SetActive((IComponentHost)DesignObject);

                    return true;
                }
            }

            // False means neither button produced a hit on this component.
            return false;
        }

        public override bool OnMouseUp(TaggedMouseEventArgs e)
        {
            return base.OnMouseUp(e);
        }

        /// <summary>
        /// New edges are built from StartLeft, StartTop, StartWidth and StartHeight plus the
        /// pointer delta, not from the component's current bounds.
        /// </summary>
        public override void ResizeTo(ResizeHandle handle, float x, float y, bool isLocal)
        {
            DesignSurface surface = DesignObject.GetBounds();
            // The drag start and the current pointer are mapped back through the inverted
            // transform. This gives the delta dx, dy in component units, not in screen pixels.
            PointF[] points = new PointF[] { new PointF(DragStartX, DragStartY), new PointF(x, y) };
            if (!isLocal)
            {
                // This uses the GetTransform overload without the parent argument, unlike the hit
                // tests.
                Matrix matrix = surface.GetTransform(DesignObject.GetNode(), false);
                matrix.Invert();
                matrix.TransformPoints(points);
            }

            // unused stays 0 and fills the other axis for Snap on handles that move only one
            // coordinate.
            float dx = points[1].X - points[0].X, dy = points[1].Y - points[0].Y, unused = 0;
            bool force = false;
            // Shift is tested with a mask here, so combined modifiers still set force for Snap.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                force = true;

            // left, top, right and bottom are the edges at drag start; each handle shifts only its
            // own edges.
            float left = StartLeft, top = StartTop;
            float right = StartLeft + StartWidth, bottom = StartTop + StartHeight;
            // TopLeft moves left and top, Right moves right and top, RightEdge moves left and
            // bottom, and Top moves right and bottom. TopEdge moves only left, Bottom only top,
            // BottomEdge only right, and Center only bottom. For example, TopLeft starting at left
            // 100, top 50 with dx 10 and dy -5 gives left 110 and top 45 before snapping.
            if (handle == ResizeHandle.TopLeft)
            {
                left += dx;
                top += dy;
                SnapHelper.GetInstance().Snap(surface, force, ref left, ref top);
            }
            else if (handle == ResizeHandle.Right)
            {
                right += dx;
                top += dy;
                SnapHelper.GetInstance().Snap(surface, force, ref right, ref top);
            }
            else if (handle == ResizeHandle.RightEdge)
            {
                left += dx;
                bottom += dy;
                SnapHelper.GetInstance().Snap(surface, force, ref left, ref bottom);
            }
            else if (handle == ResizeHandle.Top)
            {
                right += dx;
                bottom += dy;
                SnapHelper.GetInstance().Snap(surface, force, ref right, ref bottom);
            }
            else if (handle == ResizeHandle.TopEdge)
            {
                left += dx;
                SnapHelper.GetInstance().Snap(surface, force, ref left, ref unused);
            }
            else if (handle == ResizeHandle.Bottom)
            {
                top += dy;
                SnapHelper.GetInstance().Snap(surface, force, ref unused, ref top);
            }
            else if (handle == ResizeHandle.BottomEdge)
            {
                right += dx;
                SnapHelper.GetInstance().Snap(surface, force, ref right, ref unused);
            }
            else if (handle == ResizeHandle.Center)
            {
                bottom += dy;
                SnapHelper.GetInstance().Snap(surface, force, ref unused, ref bottom);
            }

            // Vertical edges are clamped to the range from 0 to the band height; horizontal edges
            // are not clamped. With a band height of 80, a bottom dragged to 95 becomes 80.
            BandNode node = DesignObject.GetNode();
            if (top < 0)
                top = 0;
            if (bottom < 0)
                bottom = 0;
            if (top > node.GetBand().Height)
                top = node.GetBand().Height;
            if (bottom > node.GetBand().Height)
                bottom = node.GetBand().Height;

            // Dragging one edge past the opposite edge flips the rectangle instead of giving a
            // negative size. For example, left 210 and right 200 become left 200 and right 210, a
            // width of 10.
            if (left > right)
            {
                float swap = right;
                right = left;
                left = swap;
            }

            if (top > bottom)
            {
                float swap = bottom;
                bottom = top;
                top = swap;
            }

            // The position goes through SetBandLeft and SetBandTop, while the width and height are
            // written directly on the component.
            DesignObject.SetBandLeft(left);
            DesignObject.SetBandTop(top);
            DesignObject.GetComponent().Width = right - left;
            DesignObject.GetComponent().Height = bottom - top;
			
        }

        /// <summary>
        /// The base drawing runs first. A locked component then gets no outline, icon or handles
        /// from this method.
        /// </summary>
        public override void Draw(Matrix matrix, Graphics graphics)
        {
            base.Draw(matrix, graphics);

            if (DesignObject.IsLocked())
                return;

            DesignSurface surface = DesignObject.GetBounds();
            float left = DesignObject.GetComponent().Left;
            float top = DesignObject.GetComponent().Top;
            float width = DesignObject.GetComponent().Width;
            float height = DesignObject.GetComponent().Height;
            // Mapping a point and its neighbour one unit away gives the per-axis scale scaleX, scaleY
            // of the matrix. Later drawing multiplies coordinates by this scale and ignores any
            // translation.
            PointF[] points = new PointF[] { new PointF(left, top), new PointF(left + 1, top + 1) };
            matrix.TransformPoints(points);
            float scaleX = points[1].X - points[0].X, scaleY = points[1].Y - points[0].Y;

            Pen pen;
            System.Collections.ObjectModel.ReadOnlyCollection<IReportComponent> selection = surface.GetSelectedObjects();
            // The icon is drawn at a fixed 16-pixel size, 10 units right of the left edge and 5
            // pixels above the top. At scale 2 with left 100 and top 50, it lands at (220, 95).
            if (selection != null && selection.Count > 0 && (selection[0] == DesignObject || selection.Contains(DesignObject)))
            {
                graphics.DrawImage(groupIcon, (int)((left + 10) * scaleX), (int)(top * scaleY) - 5, (int)IconSize(), (int)IconSize());
            }

            // The active or a selected component gets a solid black outline; any other gets a
            // light grey dash-dot-dot outline.
            if (surface.GetActiveObject() == DesignObject || selection.Contains(DesignObject))
            {
                pen = Pens.Black;
            }
            else
            {
                pen = new Pen(Color.LightGray, 1);
                pen.DashStyle = DashStyle.DashDotDot;
            }
            graphics.DrawRectangle(pen, (int)(left * scaleX), (int)(top * scaleY), (int)(width * scaleX), (int)(height * scaleY));

            // The first selected component gets eight filled 10-pixel squares centred on its
            // corners and edge midpoints. With left 100, width 50 and scale 2, the top-middle
            // square spans x 245 to 255. Other selected components get their handles from
            // DrawHandles instead.
            if (selection != null && selection.Count > 0 && selection[0] == DesignObject)
            {
                graphics.FillRectangle(Brushes.Black, (int)(left * scaleX) - 5, (int)(top * scaleY) - 5, 10, 10);
                graphics.FillRectangle(Brushes.Black, (int)((left + width) * scaleX) - 5, (int)(top * scaleY) - 5, 10, 10);
                graphics.FillRectangle(Brushes.Black, (int)(left * scaleX) - 5, (int)((top + height) * scaleY) - 5, 10, 10);
                graphics.FillRectangle(Brushes.Black, (int)((left + width) * scaleX) - 5, (int)((top + height) * scaleY) - 5, 10, 10);

                graphics.FillRectangle(Brushes.Black, (int)(left * scaleX) - 5, (int)((top + height * 0.5f) * scaleY) - 5, 10, 10);
                graphics.FillRectangle(Brushes.Black, (int)((left + width * 0.5f) * scaleX) - 5, (int)(top * scaleY) - 5, 10, 10);
                graphics.FillRectangle(Brushes.Black, (int)((left + width) * scaleX) - 5, (int)((top + height * 0.5f) * scaleY) - 5, 10, 10);
                graphics.FillRectangle(Brushes.Black, (int)((left + width * 0.5f) * scaleX) - 5, (int)((top + height) * scaleY) - 5, 10, 10);
            }
            else if (selection != null && selection.Count > 0 && selection.Contains(DesignObject))
            {
                DrawHandles(graphics, left, top, width, height, scaleX, scaleY);
            }
        }
    }
}
