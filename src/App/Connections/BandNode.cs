/*
 * Wraps one report band as a node in the design-surface tree. The node holds the band's
 * design-time components and any nested band nodes, and routes painting, hit testing, mouse
 * dispatch, rubber-band selection, adding and removing components, and scaling through that tree.
 * Coordinates arrive in surface space and are mapped into band-local space by inverting the
 * surface's transform for this node. Adding or removing a component updates both this node's list
 * and the band's own object collection, so the two stay in step. One context menu is shared by all
 * nodes; GetContextMenu points it at the node it is shown for, and the static click handlers
 * recover that node from the menu's owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;
using App.Designer;
using App.Designer.Objects;
using App.Export;
using ColumnDesigner;

namespace App.Connections
{
    internal partial class BandNode : BoundsBase, IDesignObject, IComponentHost
    {
        /// <summary>
        /// Report band this node draws and edits; its size, absolute position, containment rule and
        /// display name all come from this band.
        /// </summary>
        private BandBase band = null;

        /// <summary>
        /// Surface that owns this node; it supplies the transform into screen space and handles
        /// selection, layout and redraw.
        /// </summary>
        private DesignSurface surface = null;

        /// <summary>
        /// Enclosing design object; GetPage and GetBandIndex walk upward from here until they reach
        /// a ReportPageAdapter.
        /// </summary>
        private IDesignObject parent = null;

        /// <summary>
        /// Components placed directly on this band, kept in step with band.Objects by AddObject and
        /// Intersects.
        /// </summary>
        private List<IReportComponent> objects;

        /// <summary>
        /// Nested band nodes; they are searched, scaled and measured recursively, but are not added
        /// to band.Objects.
        /// </summary>
        private List<BandNode> childBands;

        /// <summary>
        /// Single context menu shared by every BandNode, built on the first request and re-pointed
        /// at the requesting node each time.
        /// </summary>
        private static ColumnMenu contextMenu = null;

        /// <summary>
        /// Returns the live list, so changes made through it change this node's contents directly.
        /// </summary>
        public List<IReportComponent> GetSelection()
        {
            return objects;
        }

        /// <summary>
        /// Returns a copy so that callers can iterate while components are added or removed during
        /// the walk.
        /// </summary>
        public List<IReportComponent> GetChildren()
        {

            return this.A(objects);
        }

        /// <summary>
        /// Shallow copy: a new list holding the same component references.
        /// </summary>
        private List<IReportComponent> A(List<IReportComponent> list) => new List<IReportComponent>(list);

        public List<BandNode> GetNodes()
        {
            return childBands;
        }

        #region LayoutInfo -> Splitter

        public Splitter LayoutInfo { get => layoutInfo; set => layoutInfo = value; }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Splitter layoutInfo = null;

        #endregion LayoutInfo -> Splitter

        /// <summary>
        /// Both lists start empty; band, surface and parent are stored as given, without checks.
        /// </summary>
        public BandNode(BandBase band, DesignSurface surface, IDesignObject parent)
        {
            this.band = band;

            this.surface = surface;

            objects = new List<IReportComponent>();

            childBands = new List<BandNode>();

            this.parent = parent;
        }

        public FastReport.ComponentBase GetComponent()
        {

            return band;
        }

        public BandBase GetBand()
        {
            return band;
        }

        /// <summary>
        /// Delegates to the surface, passing flag through unchanged.
        /// </summary>
        public Matrix GetMatrix(bool flag = false)
        {
            return surface.GetTransform(this, flag);
        }

        /// <summary>
        /// Draws the band at screen scale but shifted so its top-left corner lands at the graphics
        /// origin. The scale comes from mapping the band corner and a point one unit further along
        /// each axis: if the matrix doubles sizes, the two points end up 2 apart, so scaleX is 2,
        /// and a band at AbsLeft 10 is translated by -20.
        /// </summary>
        public void Paint(Matrix matrix, Graphics g)
        {
            // Clears the node's own area first, in node coordinates, before any shift is applied.
            g.FillRectangle(Brushes.White, 0, 0, Width, base.Height);

            float left = band.AbsLeft;

            float top = band.AbsTop;

            PointF[] points = new[]{
                            new PointF(left, top),
                            new PointF(left + 1, top + 1)
            };

            matrix.TransformPoints(points);

            float scaleX = (points[1].X - points[0].X);

            float scaleY = (points[1].Y - points[0].Y);

            g.TranslateTransform(-left * scaleX, -top * scaleY);

            var args = new FastReport.Utils.FRPaintEventArgs(g, scaleX, scaleY, SnapHelper.GetGraphicCache());

            // Any exception from the band's drawing is swallowed, so the translation below still
            // undoes the shift and later painting is not offset.
            try
            {
                band.Draw(args);
            }
            catch
            {

            }

            g.TranslateTransform(left * scaleX, top * scaleY);
        }

        /// <summary>
        /// Renders each component of container, then recurses into nested containers with the
        /// graphics origin moved to the child's offset. The saved state is restored afterwards so
        /// that siblings are drawn from the parent's origin.
        /// </summary>
        private void PaintChildren(IDesignObject container, Matrix matrix, Graphics g)
        {
            foreach (IReportComponent item in container.GetSelection())
            {
                item.Render(matrix, g);

                if (item is IDesignObject)
                {
                    IDesignObject child = (IDesignObject)item;
                    var state = g.Save();
                    // Mapping the origin and (1,1) yields only the scale, because any translation
                    // in the matrix cancels out in the difference.
                    PointF[] points = new[]{
                            new PointF(0, 0),
                            new PointF(1, 1)
                    };

                    matrix.TransformPoints(points);
                    float scaleX = (points[1].X - points[0].X);
                    float scaleY = (points[1].Y - points[0].Y);
                    g.TranslateTransform(child.GetOffsetLeft() * scaleX, child.GetOffsetTop() * scaleY);
                    PaintChildren(child, matrix, g);
                    g.Restore(state);
                }
            }
        }

        /// <summary>
        /// Hit test order: a nested container's own contents before the container itself, then each
        /// direct component, then child bands depth first. The first match wins, and null means
        /// nothing lies under the event.
        /// </summary>
        public IReportComponent FindComponent(TaggedMouseEventArgs e)
        {
            List<IReportComponent> items = this.GetChildren();

            foreach (IReportComponent item in items)
            {
                if (item is IDesignObject)
                {
                    IReportComponent found = ((IDesignObject)item).FindComponent(e);

                    if (found != null)
                        return found;
                }

                if (item.GetCanvas().IsInSelection(e) == true)
                    return item;
            }

            foreach (var child in childBands)
            {
                var found = child.FindComponent(e);

                if (found != null)
                    return found;
            }

            return null;

        }

        /// <summary>
        /// Sends the mouse-down to each component's canvas and stops at the first that handles it,
        /// checking nested containers before their own canvas and child bands last; true means
        /// something took the event.
        /// </summary>
        public bool CanSelect(TaggedMouseEventArgs e)
        {
            List<IReportComponent> items = this.GetChildren();
            foreach (IReportComponent item in items)
            {
                if (item is IDesignObject)
                {
                    if (((IDesignObject)item).CanSelect(e) == true)
                        return true;
                }

                if (item.GetCanvas().OnMouseDown(e) == true)
                {
                    return true;
                }
            }

            foreach (BandNode child in childBands)
            {
                if (child.CanSelect(e) == true)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same walk as CanSelect, but dispatches mouse-move.
        /// </summary>
        public bool CanMove(TaggedMouseEventArgs e)
        {
            List<IReportComponent> items = this.GetChildren();
            foreach (IReportComponent item in items)
            {
                if (item is IDesignObject)
                {
                    if (((IDesignObject)item).CanMove(e) == true)
                        return true;
                }

                if (item.GetCanvas().OnMouseMove(e) == true)
                {
                    return true;
                }
            }

            foreach (BandNode child in childBands)
            {
                if (child.CanMove(e) == true)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Same walk as CanSelect, but dispatches mouse-up.
        /// </summary>
        public bool CanResize(TaggedMouseEventArgs e)
        {
            List<IReportComponent> items = this.GetChildren();
            foreach (IReportComponent item in items)
            {
                if (item is IDesignObject)
                {
                    if (((IDesignObject)item).CanResize(e) == true)
                        return true;
                }

                if (item.GetCanvas().OnMouseUp(e) == true)
                {
                    return true;
                }
            }

            foreach (BandNode child in childBands)
            {
                if (child.CanResize(e) == true)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Paints the component tree of this node, starting at the current graphics origin.
        /// </summary>
        public void PaintFromRoot(Matrix matrix, Graphics g)
        {
            PaintChildren(this, matrix, g);
        }

        /// <summary>
        /// Only drops this node's references; band.Objects is left as it is.
        /// </summary>
        public void ClearChildren()
        {
            objects.Clear();

            childBands.Clear();
        }

        public bool AddObject(IReportComponent item)
        {
            return AddObject(item, false, false);
        }

        public bool AddObject(IReportComponent item, bool suppressRefresh)
        {
            return AddObject(item, suppressRefresh, false);
        }

        /// <summary>
        /// Adds item to this node and to the band, then makes this node its parent. With adjust
        /// set, the item's canvas may attach it based on its position; the handled result is not
        /// used here. Unless suppressRefresh is set, the surface selection is replaced by the item
        /// and the layout is rebuilt, which requires the item to implement IComponentHost or the
        /// cast throws. Always returns true.
        /// </summary>
        public bool AddObject(IReportComponent item, bool suppressRefresh, bool adjust)
        {
            objects.Add(item);

            band.Objects.Add(item.GetComponent());

            item.SetParent(this);

            float left = item.GetComponent().Left;

            float top = item.GetComponent().Top;

            // Gives the new parent a chance to shift the component's coordinates before attaching.
            item.GetParent().AdjustPosition(ref left, ref top);

            bool handled = false;

            if (adjust)
                item.GetCanvas().TryAttach(this, left, top, ref handled);

            if (suppressRefresh == false)
            {
                surface.ClearSelection();

                surface.AddToSelection(item);

                surface.UpdateLayout();

                surface.Select((IComponentHost)item);

            }

            return true;
        }

        public bool Intersects(IReportComponent item)
        {
            return Intersects(item, false);
        }

        /// <summary>
        /// Removes item from wherever it sits below this node and reports whether it was found. A
        /// direct child is removed here; otherwise nested containers and then child bands are
        /// searched, stopping at the first one that removes it.
        /// </summary>
        public bool Intersects(IReportComponent item, bool suppressRefresh)
        {
            if (objects.Contains(item) == true)
            {
                // Table columns are removed through their owning table rather than from these
                // lists directly.
                if (item is TableColumnDesigner)
                {
                    TableDesigner table = TableDesigner.FromChild(item);

                    table.RemoveColumn((TableColumnDesigner)item);
                }
                else
                {
                    objects.Remove(item);

                    band.Objects.Remove(item.GetComponent());
                }
                // Cleared in both branches, so the removed item no longer points at this node.
                item.SetParent((IDesignObject)null);

                if (suppressRefresh == false)
                    surface.UpdateLayout();

                return true;
            }

            foreach (var child in objects)
            {
                var container = child as IDesignObject;

                if (container != null)
                {
                    if (container.Intersects(item, suppressRefresh) == true)
                        return true;
                }
            }

            foreach (var childBand in childBands)
            {
                if (childBand.Intersects(item, suppressRefresh) == true)
                    return true;
            }

            return false;
        }

        public void AddChildBand(BandNode node)
        {
            this.childBands.Add(node);
        }

        /// <summary>
        /// Returns false when node is not a direct child; nested child bands are not searched.
        /// </summary>
        public bool RemoveNode(BandNode node)
        {
            if (!childBands.Contains(node)) return false;

            return childBands.Remove(node);
        }

        /// <summary>
        /// Collects into result the components of container that the rectangle touches, with all
        /// coordinates in container-local space. If the rectangle lies wholly within a nested
        /// container and that container yields matches, only those are kept and this level is not
        /// scanned. Otherwise every component here whose canvas intersects the area is added.
        /// Returns whether anything was added.
        /// </summary>
        private bool CollectObjectsInRect(IDesignObject container, List<IReportComponent> result, float x1, float y1, float x2, float y2)
        {
            bool found = false;

            foreach (IReportComponent item in container.GetSelection())
            {
                if (item is IDesignObject)
                {
                    IDesignObject child = (IDesignObject)item;

                    if (child.ContainsRect(x1, y1, x2, y2) == true)
                    {
                        found = CollectObjectsInRect(child, result, x1, y1, x2, y2);

                        if (found == true)
                        {
                            return true;
                        }
                    }
                }
            }

            foreach (IReportComponent item in container.GetSelection())
            {
                if (item.GetCanvas().IntersectsArea(x1, y1, x2, y2, true) == true)
                {
                    result.Add(item);

                    found = true;
                }
            }

            return found;
        }

        /// <summary>
        /// Maps the two screen corners into band-local space by inverting this node's surface
        /// transform, then collects the intersecting components from there.
        /// </summary>
        public bool SelectObjectsInRect(List<IReportComponent> result, int x1, int y1, int x2, int y2)
        {
            bool found = default;

            Matrix matrix = surface.GetTransform(this, false);

            PointF[] points = new[]{new PointF(x1, y1),
                                        new PointF(x2, y2)};

            matrix.Invert();

            matrix.TransformPoints(points);

            found = CollectObjectsInRect(this, result, points[0].X, points[0].Y, points[1].X, points[1].Y);

            return found;
        }

        /// <summary>
        /// Inverts the surface transform for this node to map a screen point into band-local
        /// coordinates.
        /// </summary>
        public PointF ToLocal(PointF point)
        {
            Matrix matrix = surface.GetTransform(this, false);

            PointF[] points = new[] { point };

            matrix.Invert();

            matrix.TransformPoints(points);

            return points[0];
        }

        /// <summary>
        /// True when the rectangle lies within the local bounds 0 to Width and 0 to Height, with
        /// edges included: x 10 and width 90 in a Width of 100 ends exactly at 100 and passes.
        /// </summary>
        public bool IsRectInside(float x, float y, float width, float height)
        {
            if (x < 0)
                return false;

            if (y < 0)
                return false;

            if (x + width > Width)
                return false;

            if (y + height > base.Height)
                return false;

            return true;
        }

        /// <summary>
        /// Walks the parent chain, starting above this node, and returns the first page adapter, or
        /// null when there is none.
        /// </summary>
        public ReportPageAdapter GetPage()
        {
            for (var current = parent; current != null; current = current.GetParent())
            {
                if (current is ReportPageAdapter)
                    return (ReportPageAdapter)current;
            }

            return null;
        }

        public IDesignObject GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Lowest bottom edge among the direct components, never below 1: components at top 5
        /// height 10 and top 0 height 3 give 15, and an empty band gives 1.
        /// </summary>
        public float GetContentHeight()
        {

            float height = 1;

            foreach (IReportComponent item in objects)
            {
                height = Math.Max(height, item.GetComponent().Top + item.GetComponent().Height);
            }

            return height;

        }

        /// <summary>
        /// Position of this node among the page's items, or -1 when it is not listed there.
        /// </summary>
        public int GetIndex()
        {
            int index = 0;

            foreach (BandNode node in GetPage().GetItems())
            {
                if (node == this)
                    return index;

                index += 1;
            }

            return -1;
        }

        /// <summary>
        /// Null for the first item (index 0) or when this node is not on the page.
        /// </summary>
        public BandNode GetPreviousSibling()
        {
            int index = GetIndex();

            if (index < 1)
                return null;

            return GetPage().GetItems()[index - 1];
        }

        /// <summary>
        /// Null when this node is not on the page or is the last item: with 3 items, index 2
        /// exceeds 3 - 2 and yields null.
        /// </summary>
        public BandNode GetNextSibling()
        {
            int index = GetIndex();

            if (index < 0)
                return null;

            if (index > GetPage().GetItems().Count - 2)
                return null;

            return GetPage().GetItems()[index + 1];
        }

        /// <summary>
        /// Total height of all nested bands, each counted with its own descendants plus a gap of 3:
        /// two children of heights 20 and 30 with no children of their own give 20 + 3 + 30 + 3 =
        /// 56.
        /// </summary>
        public float GetChildrenHeight()
        {
            float total = 0;

            foreach (BandNode child in childBands)
            {
                total += ((BoundsBase)child).Height;

                total += child.GetChildrenHeight();

                total += 3;
            }

            return total;
        }

        /// <summary>
        /// Number of parent steps from this node up to the page: a band whose parent is the page
        /// gives 0. If the chain ends without a page, the number of steps taken is returned.
        /// </summary>
        public int GetBandIndex()
        {
            int depth = 0;

            var current = parent;

            while (current != null)
            {
                if (current is ReportPageAdapter)
                {
                    return depth;
                }

                current = current.GetParent();

                depth += 1;
            }

            return depth;
        }

        /// <summary>
        /// Absolute values come from the band's position on the page; the offset getters below
        /// return the band's own Left and Top relative to its container.
        /// </summary>
        public float GetAbsoluteLeft()
        {
            return band.AbsLeft;
        }

        public float GetAbsoluteTop()
        {
            return band.AbsTop;
        }

        public float GetOffsetLeft()
        {
            return band.Left;
        }

        public float GetOffsetTop()
        {
            return band.Top;
        }

        /// <summary>
        /// Leaves the coordinates unchanged: a band applies no position correction to components
        /// placed in it.
        /// </summary>
        public void AdjustPosition(ref float x, ref float y)
        {
        }

        /// <summary>
        /// Leaves the coordinates unchanged.
        /// </summary>
        public void ScalePosition(ref float x, ref float y)
        {
        }

        /// <summary>
        /// Defers to the band's own containment rule for the item's component.
        /// </summary>
        public bool CanAdopt(IReportComponent item)
        {
            return band.CanContain(item.GetComponent());
        }

        /// <summary>
        /// Local-space test against 0 to Width and 0 to Height, with edges included.
        /// </summary>
        public bool ContainsPoint(float x, float y)
        {
            if (x < 0)
                return false;

            if (y < 0)
                return false;

            if (x > Width)
                return false;

            if (y > base.Height)
                return false;

            return true;
        }

        /// <summary>
        /// Both corners must lie within the local bounds; each corner is tested on its own, so the
        /// corners need not be ordered.
        /// </summary>
        public bool ContainsRect(float x1, float y1, float x2, float y2)
        {
            if (x1 < 0)
                return false;

            if (y1 < 0)
                return false;

            if (x1 > Width)
                return false;

            if (y1 > base.Height)
                return false;

            if (x2 < 0)
                return false;

            if (y2 < 0)
                return false;

            if (x2 > Width)
                return false;

            if (y2 > base.Height)
                return false;

            return true;
        }

        /// <summary>
        /// Tests a horizontal strip only: any x passes, and y counts when it lies from Top to Top +
        /// Height inclusive.
        /// </summary>
        public override bool ContainsPoint(int x, int y)
        {
            if (y < Top)
                return false;

            if (y > Top + base.Height)
                return false;

            return true;
        }

        /// <summary>
        /// Returns the owning surface, not a rectangle.
        /// </summary>
        public DesignSurface GetBounds()
        {
            return surface;
        }

        /// <summary>
        /// The first matching band type wins, so a band derived from a type tested earlier receives
        /// that earlier name; types that match none get the final fallback string.
        /// </summary>
        public virtual string GetDisplayName()
        {
            if (band is ReportTitleBand)
            {
                return Resources.UiStrings.WN();
            }

            if (band is ReportSummaryBand)
            {
                return Resources.UiStrings.Wn();
            }

            if (band is PageHeaderBand)
            {
                return Resources.UiStrings.WO();
            }

            if (band is PageFooterBand)
            {
                return Resources.UiStrings.Wo();
            }

            if (band is ColumnHeaderBand)
            {
                return Resources.UiStrings.WP();
            }

            if (band is ColumnFooterBand)
            {
                return Resources.UiStrings.Wp();
            }

            if (band is DataHeaderBand)
            {
                return Resources.UiStrings.WQ();
            }

            if (band is DataBand)
            {
                return Resources.UiStrings.Wq();
            }

            if (band is DataFooterBand)
            {
                return Resources.UiStrings.WR();
            }

            if (band is GroupHeaderBand)
            {
                return Resources.UiStrings.Wr();
            }

            if (band is GroupFooterBand)
            {
                return Resources.UiStrings.WS();
            }

            if (band is ChildBand)
            {
                return Resources.UiStrings.Ws();
            }

            if (band is OverlayBand)
            {
                return Resources.UiStrings.WT();
            }

            return Resources.UiStrings.Wt();
        }

        /// <summary>
        /// Scales the nested components, then the child bands recursively, then this band's size; a
        /// scale of 0.5 turns a width of 200 into 100. Layout updating is flagged on the band while
        /// the size changes and is cleared in finally even when setting a size fails. Such failures
        /// are shown to the user rather than thrown.
        /// </summary>
        public void ScaleBy(float scale)
        {
            foreach (IReportComponent item in objects)
            {
                item.SetRotation(scale);
            }

            foreach (BandNode child in childBands)
            {
                child.ScaleBy(scale);
            }

            try
            {
                band.SetDesignerUpdatingLayout(true);

                band.Width = band.Width * scale;

                band.Height = band.Height * scale;
            }
            catch (Exception ex)
            {
                SnapHelper.ShowError(ex);
            }
            finally
            {
                band.SetDesignerUpdatingLayout(false);
            }
        }

        /// <summary>
        /// Menu handlers are static because the menu is shared; each recovers the target node from
        /// the owner that GetContextMenu set, and returns without action if any link in that chain
        /// is missing. The surface is redrawn only when the properties dialog is confirmed.
        /// </summary>
        private static void OnBandPropertiesClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;

            if (item == null) return;

            var menu = item.FindOwnerHost();

            if (menu == null) return;

            BandNode node = menu.GetOwner() as BandNode;

            if (node == null) return;

            BandPropertiesForm form = new BandPropertiesForm(node);

            if (form.ShowDialog() == DialogResult.OK)
                node.GetBounds().Redraw();
        }

        private static void OnPageSettingsClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;

            if (item == null) return;

            var menu = item.FindOwnerHost();

            if (menu == null) return;

            BandNode node = menu.GetOwner() as BandNode;

            if (node == null) return;

            // The dialog is parented to the form hosting the surface control.
            var owner = node.GetBounds().GetControl().FindForm();

            App.Export.ReportPageSettingsDialog dialog = new App.Export.ReportPageSettingsDialog((ReportPage)node.GetPage().Page());

            dialog.ShowDialog(owner);

            // The layout is rebuilt whatever the dialog result.
            node.GetBounds().UpdateLayout();
        }

        private static void OnPasteClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;

            if (item == null) return;

            var menu = item.FindOwnerHost();

            if (menu == null) return;

            BandNode node = menu.GetOwner() as BandNode;

            if (node == null) return;

            node.GetBounds().PasteObjects();
        }

        /// <summary>
        /// Flips the global setting, so every surface is affected, then redraws the active surface,
        /// which may not be the one the menu was opened on.
        /// </summary>
        private static void OnShowGridClick(object sender, EventArgs e)
        {
            DesignerSettings.ShowGrid = !DesignerSettings.ShowGrid;

            DesignSurface designSurface = SnapHelper.GetActiveSurface();

            if (designSurface == null) return;

            designSurface.Redraw();
        }

        private static void OnSnapToGridClick(object sender, EventArgs e)
        {
            DesignerSettings.SnapToGrid = !DesignerSettings.SnapToGrid;

            DesignSurface designSurface = SnapHelper.GetActiveSurface();

            if (designSurface == null) return;

            designSurface.Redraw();
        }

        /// <summary>
        /// Rebuilds the active surface's layout; no node is needed.
        /// </summary>
        private static void OnRefreshClick(object sender, EventArgs e)
        {
            DesignSurface designSurface = SnapHelper.GetActiveSurface();

            if (designSurface == null) return;

            designSurface.UpdateLayout();
        }

        /// <summary>
        /// Builds the shared menu on the first call only. Every call then sets this node as owner
        /// and refreshes the paste item's visibility and the grid and snap check marks from the
        /// current settings. Items are later found by Name, so the names given when creating the
        /// items must match the keys used in those lookups.
        /// </summary>
        public ColumnMenu GetContextMenu()
        {
            if (BandNode.contextMenu == null)
            {
                BandNode.contextMenu = new ColumnMenu();

                NestedToolStripMenuItem propertiesItem = new NestedToolStripMenuItem()
                {
                    Name = Resources.UiStrings.WU(),

                    Text = Resources.UiStrings.Wu(),

                    Image = FastReport.Utils.Res.GetImage(Resources.UiStrings.Bn())
                };

                propertiesItem.Click += new EventHandler(OnBandPropertiesClick);


                BandNode.contextMenu.Items.Add(propertiesItem);



                NestedToolStripMenuItem pageItem = new NestedToolStripMenuItem()
                {
                    Name = Resources.UiStrings.WV(),

                    Text = Resources.UiStrings.Wv(),
                };

                pageItem.Click += new EventHandler(OnPageSettingsClick);

                BandNode.contextMenu.Items.Add(pageItem);




                NestedToolStripMenuItem gridItem = new NestedToolStripMenuItem()
                {
                    Name = Resources.UiStrings.WW(),

                    Text = Resources.UiStrings.Ww()
                };

                gridItem.Click += new EventHandler(OnShowGridClick);


                BandNode.contextMenu.Items.Add(gridItem);





                NestedToolStripMenuItem snapItem = new NestedToolStripMenuItem()
                {
                    Name = Resources.UiStrings.WX(),

                    Text = Resources.UiStrings.Eu()
                };

                snapItem.Click += new EventHandler(OnSnapToGridClick);


                BandNode.contextMenu.Items.Add(snapItem);





                NestedToolStripMenuItem refreshItem = new NestedToolStripMenuItem()
                {
                    Name = Resources.UiStrings.Wx(),

                    Text = Resources.UiStrings.WY(),

                    Image = FastReport.Utils.Res.GetImage(Resources.UiStrings.Wy())
                };

                refreshItem.Click += new EventHandler(OnRefreshClick);


                BandNode.contextMenu.Items.Add(refreshItem);





                NestedToolStripMenuItem pasteItem = new NestedToolStripMenuItem()
                {
                    Name = Resources.UiStrings.WZ(),

                    Text = Resources.UiStrings.DX(),

                    Image = FastReport.Utils.Res.GetImage(Resources.UiStrings.rY())
                };

                pasteItem.Click += new EventHandler(OnPasteClick);

                BandNode.contextMenu.Items.Add(pasteItem);
            }

            BandNode.contextMenu.SetOwner(this);

            BandNode.contextMenu.Items[Resources.UiStrings.WZ()].Visible = FastReport.Designer.DesignerOperations.CanPaste();

            ((NestedToolStripMenuItem)BandNode.contextMenu.Items[Resources.UiStrings.WW()]).Checked = DesignerSettings.ShowGrid;

            ((NestedToolStripMenuItem)BandNode.contextMenu.Items[Resources.UiStrings.WX()]).Checked = DesignerSettings.SnapToGrid;

            return BandNode.contextMenu;
        }
    }
}
