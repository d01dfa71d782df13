/*
 * Hit-tests, resizes and draws the selection outline for one report component on a design surface.
 * Hit tests read a per-pixel alpha mask sized to the component, which is rebuilt through
 * CreateMask when its size stops matching the component: lazily in IsOverHandle, after a drag in
 * EndResize, and unconditionally in ResetHitMask. ResizeTo rebuilds the rectangle on every drag
 * step from the start geometry kept by the base class plus the drag delta, snapping the moved
 * edges and clamping vertically to the band. Draw outlines the component and adds handles when it
 * is selected.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Connections;
using App.Export;

namespace App.Designer.Objects;

internal class ShapeSelectionTool : SelectionTool {
    /// <summary>
    /// Mask sampled in component-relative whole pixels; its width and height are compared with the
    /// component's to decide when to rebuild it.
    /// </summary>
    private SelectionTool.AlphaMask hitMask = null;

    public ShapeSelectionTool(IReportComponent designObject) {
        this.DesignObject = designObject;
        // Starts as an empty mask, so the first size check in IsOverHandle or EndResize decides
        // whether CreateMask replaces it.
        hitMask = new SelectionTool.AlphaMask();
    }

    public override bool IsOverHandle(float x, float y, bool isLocal) {
        float left = -1;
        float top = -1;
        float width = -1;
        float height = -1;
        DesignSurface surface = DesignObject.GetBounds();
        if (surface == null)
            return false;
        left = DesignObject.GetComponent().Left;
        top = DesignObject.GetComponent().Top;
        width = DesignObject.GetComponent().Width;
        height = DesignObject.GetComponent().Height;
        // Rebuilds the mask before sampling so pixel lookups match the component's current size.
        if (!this.IsSamePixel(hitMask.GetWidth(), width) || (!this.IsSamePixel(hitMask.GetHeight(), height)))
            hitMask = CreateMask();
        PointF[] points = new PointF[] { new PointF(x, y) };
        float localX, localY;
        // The inverted surface matrix maps a surface point back into the coordinate space of the
        // node's parent, where Left and Top are measured.
        if (!isLocal) {
            Matrix matrix = surface.GetMatrix(DesignObject.GetNode(), DesignObject.GetParent(), false);
            matrix.Invert();
            matrix.TransformPoints(points);
        }

        localX = points[0].X;
        localY = points[0].Y;
        localX -= left;
        localY -= top;
        if ((localX < 0) || (localY < 0))
            return false;
        // Flooring both sides keeps the mask index in range: with width 10.7, valid columns are 0
        // to 9, and localX 10.2 floors to 10 and is rejected.
        if ((Math.Floor(localX) >= Math.Floor(width)) || (Math.Floor(localY) >= Math.Floor(height)))
            return false;
        // A point inside the bounds counts as a hit only where the mask pixel is set.
        if (hitMask.GetPixel((int)Math.Floor(localX), (int)Math.Floor(localY)))
            return true;
        return false;
    }

    public void ResetHitMask() {
        // Rebuilds without the size comparison used elsewhere, so the mask is refreshed even when
        // the dimensions have not changed.
        hitMask = CreateMask();
    }

    public override void ResizeTo(ResizeHandle handle, float x, float y, bool isLocal) {
        DesignSurface surface = DesignObject.GetBounds();
        // The drag start and the current point are transformed together, so the delta is measured
        // in the node's local units, not in screen pixels.
        PointF[] points = new PointF[] { new PointF(DragStartX, DragStartY), new PointF(x, y) };
        float dx, dy, unused;
        bool modifierPressed;
        float left, top, right, bottom;
        BandNode node;
        if (!isLocal) {
            Matrix matrix = surface.GetMatrix(DesignObject.GetNode(), false);
            matrix.Invert();
            matrix.TransformPoints(points);
        }

        dx = points[1].X - points[0].X;
        dy = points[1].Y - points[0].Y;
        unused = 0;
        // The Control key state is passed to every snap call below.
        modifierPressed = false;
        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            modifierPressed = true;
        // The new rectangle is always derived from the geometry at drag start, not from the
        // previous step, so deltas do not accumulate.
        left = StartLeft;
        top = StartTop;
        right = StartLeft + StartWidth;
        bottom = StartTop + StartHeight;
        // Each branch moves one or two edges by the delta and snaps only those; single-axis
        // branches pass the scratch value for the other axis and then discard it.
        if (handle == ResizeHandle.TopLeft) {
            left += dx;
            top += dy;
            SnapHelper.GetInstance().Snap(surface, modifierPressed, ref left, ref top);
        } else if (handle == ResizeHandle.Right) {
            right += dx;
            top += dy;
            SnapHelper.GetInstance().Snap(surface, modifierPressed, ref right, ref top);
        } else if (handle == ResizeHandle.RightEdge) {
            left += dx;
            bottom += dy;
            SnapHelper.GetInstance().Snap(surface, modifierPressed, ref left, ref bottom);
        } else if (handle == ResizeHandle.Top) {
            right += dx;
            bottom += dy;
            SnapHelper.GetInstance().Snap(surface, modifierPressed, ref right, ref bottom);
        } else if (handle == ResizeHandle.TopEdge) {
            left += dx;
            SnapHelper.GetInstance().Snap(surface, modifierPressed, ref left, ref unused);
        } else if (handle == ResizeHandle.Bottom) {
            top += dy;
            SnapHelper.GetInstance().Snap(surface, modifierPressed, ref unused, ref top);
        } else if (handle == ResizeHandle.BottomEdge) {
            right += dx;
            SnapHelper.GetInstance().Snap(surface, modifierPressed, ref right, ref unused);
        } else if (handle == ResizeHandle.Center) {
            bottom += dy;
            SnapHelper.GetInstance().Snap(surface, modifierPressed, ref unused, ref bottom);
        }

        node = DesignObject.GetNode();
        // Top and bottom are clamped to the range 0 to the band height, while left and right are
        // left unclamped.
        if (top < 0)
            top = 0;
        if (bottom < 0)
            bottom = 0;
        if (top > node.GetBand().Height)
            top = node.GetBand().Height;
        if (bottom > node.GetBand().Height)
            bottom = node.GetBand().Height;
        // Dragging an edge past its opposite flips the rectangle instead of producing a negative
        // size: start left 50, width 20, dx +30 gives left 80 and right 70, swapped to a 10-wide
        // rectangle from 70 to 80.
        if (left > right) {
            float swap = right;
            right = left;
            left = swap;
        }

        if (top > bottom) {
            float swap = bottom;
            bottom = top;
            top = swap;
        }

        DesignObject.SetBandLeft(left);
        DesignObject.SetBandTop(top);
        DesignObject.GetComponent().Width = right - left;
        DesignObject.GetComponent().Height = bottom - top;
    }

    public override void EndResize(ResizeHandle handle, float x, float y, bool isLocal) {
        base.EndResize(handle, x, y, isLocal);
        float width = DesignObject.GetComponent().Width;
        float height = DesignObject.GetComponent().Height;
        // Rebuilds the mask once the drag ends, so later hit tests use the final size.
        if (!this.IsSamePixel(hitMask.GetWidth(), width) || (!this.IsSamePixel(hitMask.GetHeight(), height)))
            hitMask = CreateMask();
    }

    public override void Draw(Matrix matrix, Graphics graphics) {
        float left, top, width, height;
        Pen pen;
        ReadOnlyCollection<IReportComponent> selection;
        ReadOnlyCollection<IReportComponent> selected;
        base.Draw(matrix, graphics);
        // Locked components get only the base drawing, with no outline or handles.
        if (DesignObject.IsLocked())
            return;
        DesignSurface surface = DesignObject.GetBounds();
        left = DesignObject.GetComponent().Left;
        top = DesignObject.GetComponent().Top;
        width = DesignObject.GetComponent().Width;
        height = DesignObject.GetComponent().Height;
        // Transforming a one-unit step gives the per-axis scale; at 150% zoom, points one unit
        // apart land 1.5 apart, so coordinates are multiplied by 1.5.
        PointF[] points = new PointF[] { new PointF(left, top), new PointF(left + 1, top + 1) };
        matrix.TransformPoints(points);
        float scaleX = points[1].X - points[0].X;
        float scaleY = points[1].Y - points[0].Y;
        selection = surface.GetSelectedComponents();
        // Solid black outline when focused or selected, otherwise a light gray dash-dot-dot one.
        if ((surface.GetFocusedComponent() == DesignObject) || selection.Contains(DesignObject)) {
            pen = Pens.Black;
        } else {
            pen = new Pen(Color.LightGray, 1);
            pen.DashStyle = DashStyle.DashDotDot;
        }

        graphics.DrawRectangle(pen, (int)(left * scaleX), (int)(top * scaleY), (int)(width * scaleX), (int)(height * scaleY));
        selected = surface.GetSelectedComponents();
        // Only the first selected component gets the eight 10-by-10 squares centred on its corners
        // and edge midpoints; other selected components draw their handles through DrawHandles.
        if ((selected != null) && (selected.Count > 0) && (selected[0] == DesignObject)) {
            graphics.FillRectangle(Brushes.Black, (int)(left * scaleX) - 5, (int)(top * scaleY) - 5, 10, 10);
            graphics.FillRectangle(Brushes.Black, (int)((left + width) * scaleX) - 5, (int)(top * scaleY) - 5, 10, 10);
            graphics.FillRectangle(Brushes.Black, (int)(left * scaleX) - 5, (int)((top + height) * scaleY) - 5, 10, 10);
            graphics.FillRectangle(Brushes.Black, (int)((left + width) * scaleX) - 5, (int)((top + height) * scaleY) - 5, 10, 10);
            graphics.FillRectangle(Brushes.Black, (int)(left * scaleX) - 5, (int)((top + height * 0.5f) * scaleY) - 5, 10, 10);
            graphics.FillRectangle(Brushes.Black, (int)((left + width * 0.5f) * scaleX) - 5, (int)(top * scaleY) - 5, 10, 10);
            graphics.FillRectangle(Brushes.Black, (int)((left + width) * scaleX) - 5, (int)((top + height * 0.5f) * scaleY) - 5, 10, 10);
            graphics.FillRectangle(Brushes.Black, (int)((left + width * 0.5f) * scaleX) - 5, (int)((top + height) * scaleY) - 5, 10, 10);
        } else if ((selected != null) && (selected.Count > 0) && selected.Contains(DesignObject)) {
            DrawHandles(graphics, left, top, width, height, scaleX, scaleY);
        }
    }
}
