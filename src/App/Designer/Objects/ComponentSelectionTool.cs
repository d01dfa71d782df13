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
    /// <summary>
    /// Selection and drag tool for one report component: hit-tests its frame and group icon, starts
    /// moves, applies handle resizes and draws the frame and handles.
    /// </summary>
    internal class ComponentSelectionTool : SelectionTool
    {
        /// <summary>
        /// Shared by every instance and loaded once, by the first constructor call that finds it
        /// still null.
        /// </summary>
        static Bitmap groupIcon;

        public ComponentSelectionTool(IReportComponent e)
        {
            DesignObject = e;
            if (groupIcon == null)
                groupIcon = Res.GetImage(UiStrings.GroupIcon());
        }

        private float IconSize()
        { return 16; }

        private float BorderTolerance()
        { return 5; }

        /// <summary>
        /// The group icon is hit-tested only while this component is in the selection; otherwise
        /// only its border counts.
        /// </summary>
        public override bool IsOverHandle(float e, float f, bool g)
        {
            DesignSurface h = DesignObject.GetBounds();
            if (h == null)
                return false;
            System.Collections.ObjectModel.ReadOnlyCollection<IReportComponent> j = h.GetSelectedObjects();

            if (j != null && j.Count > 0)
            {
                if (j.Contains(DesignObject))
                {
                    if (IsOverGroupIcon(e, f, g))
                        return true;
                }
            }
			
            return IsOverBorder(e, f, g);
        }

        /// <summary>
        /// The icon box sits 10 units right of the component's left edge and 5 pixels above its
        /// top, and is IconSize() pixels square. Example: a top-left mapped to (100, 50) gives a
        /// hit box from (110, 45) to (126, 61).
        /// </summary>
        private bool IsOverGroupIcon(float e, float f, bool g)// 处理分组变更的图标
        {
            float h = -1f, i = -1f, j = -1f, k = -1f;
            DesignSurface l = DesignObject.GetBounds();
            if (l == null)
                return false;
            h = DesignObject.GetComponent().Left;
            i = DesignObject.GetComponent().Top;
            j = DesignObject.GetComponent().Width;
            k = DesignObject.GetComponent().Height;

            PointF[] m = new PointF[] { new PointF(h + 10, i) };
            // When g is false, e and f are screen coordinates, so the anchor point is mapped
            // through the surface transform first. When g is true, all values are taken as already
            // in the same space.
            if (!g)
            {
                Matrix n = l.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
                n.TransformPoints(m);
            }

            float o = m[0].X, p = m[0].Y - 5;
            float q = o + IconSize(), r = p + IconSize();
            if (e >= o && e <= q && f >= p && f <= r)
            {
                return true;
            }

            return false;
        }

        private bool IsOverBorder(float e, float f, bool g)
        {
            float h = -1f, i = -1f, j = -1f, k = -1f;
            DesignSurface m = DesignObject.GetBounds();
            h = DesignObject.GetComponent().Left;
            i = DesignObject.GetComponent().Top;
            j = DesignObject.GetComponent().Width;
            k = DesignObject.GetComponent().Height;

            PointF[] n = new PointF[] { new PointF(h, i), new PointF(h + j, i + k) };
            if (!g)
            {
                Matrix o = m.GetTransform(DesignObject.GetNode(), DesignObject.GetParent(), false);
                o.TransformPoints(n);
            }

            // Each of the four edges is hit within BorderTolerance() on either side of it and only
            // along the frame's span. A click well inside the frame is therefore no hit.
            if (e >= n[0].X - BorderTolerance() && e <= n[0].X + BorderTolerance() && f >= n[0].Y && f <= n[1].Y)
            {
                return true;
            }
            else if (e >= n[1].X - BorderTolerance() && e <= n[1].X + BorderTolerance() && f >= n[0].Y && f <= n[1].Y)
            {
                return true;
            }
            else if (e >= n[0].X && e <= n[1].X && f >= n[0].Y - BorderTolerance() && f <= n[0].Y + BorderTolerance())
            {
                return true;
            }
            else if (e >= n[0].X && e <= n[1].X && f >= n[1].Y - BorderTolerance() && f <= n[1].Y + BorderTolerance())
            {
                return true;
            }

            return false;
        }

        public override bool AllowsResize(TaggedMouseEventArgs e)
        {
            DesignSurface f = DesignObject.GetBounds();

			if (e.Button == MouseButtons.Left)
            {
                if (f.GetActiveObject() == DesignObject)
                {
                    ResizeHandle i = HitTestHandle((float)e.X, (float)e.Y, false);
                    ActiveHandle = i;
                    if (ActiveHandle != ResizeHandle.None)
                    {
                        BeginResize(i, (float)e.X, (float)e.Y, false);
                        return true;
                    }
                }

                // A Shift-click adds to the selection. It changes the active object only when none
                // is active or the active one is not a report component. In that second case the
                // method returns before a move begins.
                if (IsOverHandle((float)e.X, (float)e.Y, false))
                {
                    if (Control.ModifierKeys != Keys.Shift)
                        f.ResetSelection();
                    f.AddToSelection(DesignObject);
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        if (f.GetActiveObject() == null || f.GetActiveObject() is not IReportComponent)
                            f.SetActive((IComponentHost)DesignObject);
                        else
                            return true;
                    }
                    else
                    {
                        f.SetActive((IComponentHost)DesignObject);
                    }

                    BeginMove((float)e.X, (float)e.Y, false);

                    Moving = true;
                    return true;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (IsOverHandle((float)e.X, (float)e.Y, false))
                {
                    f.ResetSelection();
                    f.AddToSelection(DesignObject);
                    f.SetActive((IComponentHost)DesignObject);

                    return true;
                }
            }

            return false;
        }

        public override bool OnMouseUp(TaggedMouseEventArgs e)
        {
            return base.OnMouseUp(e);
        }

        public override void ResizeTo(ResizeHandle e, float f, float g, bool h)
        {
            DesignSurface i = DesignObject.GetBounds();
            // The drag start and the current pointer are mapped back through the inverted
            // transform. This gives the delta k, l in component units, not in screen pixels.
            PointF[] j = new PointF[] { new PointF(DragStartX, DragStartY), new PointF(f, g) };
            if (!h)
            {
                Matrix ad = i.GetTransform(DesignObject.GetNode(), false);
                ad.Invert();
                ad.TransformPoints(j);
            }

            // m stays 0 and fills the unused axis for Snap on handles that move only one
            // coordinate.
            float k = j[1].X - j[0].X, l = j[1].Y - j[0].Y, m = 0;
            bool n = false;
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                n = true;

            // o, q, r and aa are the left, top, right and bottom edges at drag start; each handle
            // shifts only its own edges.
            float o = StartLeft, q = StartTop;
            float r = StartLeft + StartWidth, aa = StartTop + StartHeight;
            if (e == ResizeHandle.TopLeft)
            {
                o += k;
                q += l;
                SnapHelper.GetInstance().Snap(i, n, ref o, ref q);
            }
            else if (e == ResizeHandle.Right)
            {
                r += k;
                q += l;
                SnapHelper.GetInstance().Snap(i, n, ref r, ref q);
            }
            else if (e == ResizeHandle.RightEdge)
            {
                o += k;
                aa += l;
                SnapHelper.GetInstance().Snap(i, n, ref o, ref aa);
            }
            else if (e == ResizeHandle.Top)
            {
                r += k;
                aa += l;
                SnapHelper.GetInstance().Snap(i, n, ref r, ref aa);
            }
            else if (e == ResizeHandle.TopEdge)
            {
                o += k;
                SnapHelper.GetInstance().Snap(i, n, ref o, ref m);
            }
            else if (e == ResizeHandle.Bottom)
            {
                q += l;
                SnapHelper.GetInstance().Snap(i, n, ref m, ref q);
            }
            else if (e == ResizeHandle.BottomEdge)
            {
                r += k;
                SnapHelper.GetInstance().Snap(i, n, ref r, ref m);
            }
            else if (e == ResizeHandle.Center)
            {
                aa += l;
                SnapHelper.GetInstance().Snap(i, n, ref m, ref aa);
            }

            BandNode node = DesignObject.GetNode();
            // The top and bottom edges are clamped to the band's height, so a resized frame cannot
            // leave its section. Left and right are not clamped.
            if (q < 0)
                q = 0;
            if (aa < 0)
                aa = 0;
            if (q > node.GetBand().Height)
                q = node.GetBand().Height;
            if (aa > node.GetBand().Height)
                aa = node.GetBand().Height;

            // Dragging one edge past the opposite one flips the rectangle rather than giving a
            // negative width or height.
            if (o > r)
            {
                float p = r;
                r = o;
                o = p;
            }

            if (q > aa)
            {
                float p = aa;
                aa = q;
                q = p;
            }

            DesignObject.SetBandLeft(o);
            DesignObject.SetBandTop(q);
            DesignObject.GetComponent().Width = r - o;
            DesignObject.GetComponent().Height = aa - q;
			
        }

        public override void Draw(Matrix e, Graphics f)
        {
            base.Draw(e, f);

            if (DesignObject.IsLocked())
                return;

            DesignSurface g = DesignObject.GetBounds();
            float h = DesignObject.GetComponent().Left;
            float i = DesignObject.GetComponent().Top;
            float j = DesignObject.GetComponent().Width;
            float k = DesignObject.GetComponent().Height;
            // Mapping a point and its neighbour one unit away gives the per-axis scale m, n of the
            // matrix. Later drawing multiplies coordinates by this scale and ignores any
            // translation.
            PointF[] l = new PointF[] { new PointF(h, i), new PointF(h + 1, i + 1) };
            e.TransformPoints(l);
            float m = l[1].X - l[0].X, n = l[1].Y - l[0].Y;

            Pen q;
            System.Collections.ObjectModel.ReadOnlyCollection<IReportComponent> r = g.GetSelectedObjects();
            if (r != null && r.Count > 0 && (r[0] == DesignObject || r.Contains(DesignObject)))
            {
                f.DrawImage(groupIcon, (int)((h + 10) * m), (int)(i * n) - 5, (int)IconSize(), (int)IconSize());
            }

            // The solid black pen marks the active or selected component; everything else gets a
            // light dashed frame.
            if (g.GetActiveObject() == DesignObject || r.Contains(DesignObject))
            {
                q = Pens.Black;
            }
            else
            {
                q = new Pen(Color.LightGray, 1);
                q.DashStyle = DashStyle.DashDotDot;
            }
            f.DrawRectangle(q, (int)(h * m), (int)(i * n), (int)(j * m), (int)(k * n));

            // Only the first selected object gets the eight filled 10x10 handles, centred on its
            // corners and edge midpoints. Other selected objects use DrawHandles.
            if (r != null && r.Count > 0 && r[0] == DesignObject)
            {
                f.FillRectangle(Brushes.Black, (int)(h * m) - 5, (int)(i * n) - 5, 10, 10);
                f.FillRectangle(Brushes.Black, (int)((h + j) * m) - 5, (int)(i * n) - 5, 10, 10);
                f.FillRectangle(Brushes.Black, (int)(h * m) - 5, (int)((i + k) * n) - 5, 10, 10);
                f.FillRectangle(Brushes.Black, (int)((h + j) * m) - 5, (int)((i + k) * n) - 5, 10, 10);

                f.FillRectangle(Brushes.Black, (int)(h * m) - 5, (int)((i + k * 0.5f) * n) - 5, 10, 10);
                f.FillRectangle(Brushes.Black, (int)((h + j * 0.5f) * m) - 5, (int)(i * n) - 5, 10, 10);
                f.FillRectangle(Brushes.Black, (int)((h + j) * m) - 5, (int)((i + k * 0.5f) * n) - 5, 10, 10);
                f.FillRectangle(Brushes.Black, (int)((h + j * 0.5f) * m) - 5, (int)((i + k) * n) - 5, 10, 10);
            }
            else if (r != null && r.Count > 0 && r.Contains(DesignObject))
            {
                DrawHandles(f, h, i, j, k, m, n);
            }
        }
    }
}
