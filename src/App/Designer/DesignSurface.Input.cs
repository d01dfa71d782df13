using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using App.Connections;
using App.Export;
using Splitter = App.Connections.Splitter;

namespace App.Designer
{
    /// <summary>
    /// The pointer: while no drawing tool is chosen the surface itself takes the canvas mouse and
    /// keys and hands them to the splitters and to the selection tools of the objects.
    /// </summary>
    internal partial class DesignSurface : IInteractionHandler
    {
        private BoundsBase capturedBounds;
        private IReportComponent capturedItem;
        private bool selecting;
        private Point selectStart;
        private Point selectEnd;

        /// <summary>
        /// What is under a canvas point: a splitter, a band, the band tree strip, or null. With
        /// bandsOnly only bands are looked for.
        /// </summary>
        public BoundsBase HitTest(int x, int y, bool bandsOnly)
        {
            Layout();
            if (currentPage == null)
                return null;
            List<BandNode> items = currentPage.GetItems();
            if (!bandsOnly)
            {
                foreach (BandNode node in items)
                {
                    if (node.LayoutInfo != null && node.LayoutInfo.Visible && HitBounds(node.LayoutInfo, x, y))
                        return node.LayoutInfo;
                }
                if (treeSplitter.Visible && HitBounds(treeSplitter, x, y))
                    return treeSplitter;
                if (bandTree.Visible && x < treeSplitter.Left)
                    return bandTree;
            }
            foreach (BandNode node in items)
            {
                if (((BoundsBase)node).ContainsPoint(x, y))
                    return node;
            }
            return null;
        }

        public BoundsBase HitTest(int x, int y) => HitTest(x, y, false);

        private static bool HitBounds(BoundsBase bounds, int x, int y)
        {
            return x >= bounds.Left && x <= bounds.Left + bounds.Width && y >= bounds.Top && y <= bounds.Top + bounds.Height;
        }

        /// <summary>
        /// Adds to the mouse event its place in the current band (Row = x, Column = y, in report
        /// units, snapped to the grid) and the element under it.
        /// </summary>
        public TaggedMouseEventArgs ToDesignArgs(MouseEventArgs e)
        {
            float x = e.X;
            float y = e.Y;
            BandNode band = currentBand ?? HitTest(e.X, e.Y, true) as BandNode;
            if (band != null)
            {
                Matrix matrix = GetTransform(band, false);
                matrix.Invert();
                PointF[] points = { new PointF(x, y) };
                matrix.TransformPoints(points);
                x = points[0].X;
                y = points[0].Y;
                SnapHelper.GetInstance().Snap(this, ref x, ref y);
            }
            return new TaggedMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, e.X, e.Y, (int)Math.Round(x), (int)Math.Round(y), hoverObject as BoundsBase);
        }

        /// <summary>
        /// The wheel scrolls the page; with Ctrl it zooms.
        /// </summary>
        public void HandleMouseWheel(TaggedMouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (e.Delta > 0)
                    ZoomIn();
                else
                    ZoomOut();
                return;
            }
            float step = e.Delta / 120f * 40;
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                SetScrollX(Math.Min(0, scrollX + step));
            else
                SetScrollY(Math.Max(-contentHeight, Math.Min(0, scrollY + step)));
            Redraw();
        }

        /// <summary>
        /// Components of the current page in hit order: the topmost first, container children
        /// before their container.
        /// </summary>
        private IEnumerable<IReportComponent> HitOrder()
        {
            List<IReportComponent> result = new List<IReportComponent>();
            if (currentPage != null)
            {
                foreach (BandNode band in currentPage.GetItems())
                    Collect(band, result);
            }
            result.Reverse();
            return result;
        }

        private static void Collect(IDesignObject parent, List<IReportComponent> result)
        {
            foreach (IReportComponent item in parent.GetSelection().ToList())
            {
                result.Add(item);
                if (item is IDesignObject)
                    Collect((IDesignObject)item, result);
            }
        }

        private IReportComponent Primary => activeObject as IReportComponent;

        public void BeginInteraction(TaggedMouseEventArgs e)
        {
            capturedBounds = null;
            capturedItem = null;
            selecting = false;
            BoundsBase hit = hoverObject as BoundsBase;
            if (hit is Splitter)
            {
                capturedBounds = hit;
                hit.CanSelect2(e);
                return;
            }
            IReportComponent primary = Primary;
            if (primary != null && primary.GetCanvas().OnMouseDown(e))
            {
                capturedItem = primary;
                return;
            }
            foreach (IReportComponent item in HitOrder())
            {
                if (item.IsVisible() && item.GetCanvas().OnMouseDown(e))
                {
                    capturedItem = item;
                    return;
                }
            }
            if (hit is BandNode)
            {
                Select((BandNode)hit);
                currentBand = (BandNode)hit;
                if (e.Button == MouseButtons.Left)
                {
                    selecting = true;
                    selectStart = e.Location;
                    selectEnd = e.Location;
                }
            }
            else if (hit is BandTreeRenderer)
            {
                BandNode band = HitTest(e.X, e.Y, true) as BandNode;
                if (band != null)
                    Select(band);
            }
            else if (currentPage != null)
            {
                Select(currentPage);
            }
        }

        public void UpdateInteraction(TaggedMouseEventArgs e)
        {
            if (capturedBounds != null)
            {
                capturedBounds.CanStart(e);
                return;
            }
            if (capturedItem != null)
            {
                capturedItem.GetCanvas().OnMouseMove(e);
                RaisePosition(e.Row, e.Column);
                return;
            }
            if (selecting)
            {
                selectEnd = e.Location;
                Redraw();
                return;
            }
            SetCursor(Cursors.Default);
            BoundsBase hit = HitTest(e.X, e.Y);
            if (hit is Splitter)
            {
                hit.CanStart(e);
            }
            else
            {
                IReportComponent primary = Primary;
                if (primary == null || !primary.GetCanvas().OnMouseMove(e))
                {
                    foreach (IReportComponent item in HitOrder())
                    {
                        if (item.IsVisible() && item.GetCanvas().OnMouseMove(e))
                            break;
                    }
                }
            }
            RaisePosition(e.Row, e.Column);
        }

        public void EndInteraction(TaggedMouseEventArgs e)
        {
            if (capturedBounds != null)
            {
                capturedBounds.CanEdit(e);
                capturedBounds = null;
                UpdateLayout();
                return;
            }
            if (capturedItem != null)
            {
                IReportComponent item = capturedItem;
                capturedItem = null;
                item.GetCanvas().OnMouseUp(e);
                Layout();
                Raise(selectionMoved);
                RaisePosition(e.Row, e.Column);
                Redraw();
                return;
            }
            if (selecting)
            {
                selecting = false;
                SelectInRect();
            }
            if (e.Button == MouseButtons.Right && hoverObject is BandNode)
                ((BandNode)hoverObject).GetContextMenu().Show(canvas, e.Location);
            Redraw();
        }

        /// <summary>
        /// Selects the objects that the dragged rectangle touches.
        /// </summary>
        private void SelectInRect()
        {
            if (currentPage == null || (Math.Abs(selectEnd.X - selectStart.X) < 3 && Math.Abs(selectEnd.Y - selectStart.Y) < 3))
                return;
            List<IReportComponent> found = new List<IReportComponent>();
            foreach (BandNode band in currentPage.GetItems())
                band.SelectObjectsInRect(found, selectStart.X, selectStart.Y, selectEnd.X, selectEnd.Y);
            found = found.Where(c => !c.IsLocked()).Distinct().ToList();
            if (found.Count == 0)
                return;
            selection.Clear();
            selection.AddRange(found);
            activeObject = (IComponentHost)found[0];
            NotifySelectionChanged();
        }

        /// <summary>
        /// A double click edits the selected object.
        /// </summary>
        public void HandleMouseDown(MouseEventArgs e)
        {
            Primary?.GetCanvas().OnMouseDown(e);
        }

        public void HandleKeyDown(KeyEventArgs e)
        {
            Primary?.GetCanvas().OnKeyDown(e);
        }

        /// <summary>
        /// Key up ends a keyboard move of the selected object; Delete removes the selection unless
        /// the object's tool used the key.
        /// </summary>
        public void HandleKeyUp(KeyEventArgs e)
        {
            IReportComponent primary = Primary;
            if (primary != null)
                primary.GetCanvas().OnKeyUp(e);
            if (!e.Handled && e.KeyCode == Keys.Delete)
                DeleteSelection();
            else if (primary != null)
                Raise(selectionMoved);
        }

        public void HandleKeyPress(KeyPressEventArgs e)
        {
            Primary?.GetCanvas().OnKeyPress(e);
        }

        public bool ProcessCommandKey(ref Message msg, Keys keyData)
        {
            IReportComponent primary = Primary;
            if (primary == null)
                return false;
            bool handled = primary.GetCanvas().ProcessCommandKey(ref msg, keyData);
            if (handled)
                RaisePosition();
            return handled;
        }

        public string GetHelpText() => string.Empty;

        public void Cancel()
        {
            SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Draws the selection rectangle being dragged.
        /// </summary>
        public void Paint(Matrix matrix, Graphics graphics)
        {
            if (!selecting)
                return;
            using (Pen pen = new Pen(Color.Gray, 1))
            {
                pen.DashStyle = DashStyle.Dot;
                graphics.DrawRectangle(pen, Math.Min(selectStart.X, selectEnd.X), Math.Min(selectStart.Y, selectEnd.Y), Math.Abs(selectEnd.X - selectStart.X), Math.Abs(selectEnd.Y - selectStart.Y));
            }
        }
    }
}
