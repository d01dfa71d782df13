/*
 * Keeps one FastReport report together with a designer tree built from it. BuildPages wraps each
 * ReportPage in a page adapter, each band in a band node with a splitter under it, and each
 * supported object in a design item; every change to the report's structure rebuilds that tree,
 * and RebuildPages then restores the selection by object name. The selection list, the active
 * object, the current page and the current band are shared state, read by the commands, by Layout
 * and by Draw. Layout turns zoom, scroll and view size into canvas bounds for the bands of the
 * current page, and Draw calls it first so painting uses those bounds. Changes are announced
 * through the private event fields, which eventsSuspended and redrawSuspended can hold back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using App.Connections;
using App.Designer.Objects;
using App.Export;
using Splitter = App.Connections.Splitter;
using FastReport;
using FastReport.Barcode;
using FastReport.Table;
using FastReport.Utils;

namespace App.Designer
{
    /// <summary>
    /// The designer of one report document: it owns the report, builds a page adapter per page, a
    /// band node per band and a design item per object, keeps the current page, the selection, the
    /// zoom and scroll, draws the current page on the canvas and raises the document's events.
    /// </summary>
    internal partial class DesignSurface
    {
        /// <summary>
        /// Gap in canvas pixels between the rulers or band tree strip and the page; ZoomToFit
        /// subtracts it on both sides of the page width.
        /// </summary>
        private const float PageMargin = 10;
        private readonly DesignCanvas canvas;
        /// <summary>
        /// The one report this designer works on; the field is readonly, so loading fills this same
        /// instance.
        /// </summary>
        private readonly Report report = new Report();
        /// <summary>
        /// One adapter per ReportPage, in report order; BuildPages skips other page kinds, so an
        /// index here need not match the same index in report.Pages.
        /// </summary>
        private readonly List<ReportPageAdapter> pages = new List<ReportPageAdapter>();
        /// <summary>
        /// Selected components. The first entry is the primary one: Select inserts at index 0, and
        /// RebuildPages and SelectAll make selection[0] the active object.
        /// </summary>
        private readonly List<IReportComponent> selection = new List<IReportComponent>();
        private readonly BandTreeRenderer bandTree;
        private readonly Splitter treeSplitter;
        private readonly Ruler cornerRuler;
        private readonly Ruler horzRuler;
        private readonly Ruler vertRuler;
        /// <summary>
        /// Null only when the report holds no ReportPage.
        /// </summary>
        private ReportPageAdapter currentPage;
        private BandNode currentBand;
        /// <summary>
        /// May be a page, a band node or a selected component; GetSelectedObject and its aliases
        /// return it.
        /// </summary>
        private IComponentHost activeObject;
        /// <summary>
        /// The object last hit by the mouse, as given to SetActiveObject.
        /// </summary>
        private object hoverObject;
        private Cursor cursor = Cursors.Default;
        /// <summary>
        /// When set, Draw calls it last, with the origin at the page's top left and a matrix that
        /// only scales by zoom.
        /// </summary>
        private DragTrackHandler dragTracker;
        /// <summary>
        /// Kept between 0.1 and 8 by SetZoom.
        /// </summary>
        private float zoom = 1;
        /// <summary>
        /// Added to the page origin by Layout; scrollY does the same vertically.
        /// </summary>
        private float scrollX;
        private float scrollY;
        private int viewWidth;
        private int viewHeight;
        /// <summary>
        /// Height in pixels of the stacked bands and splitters, measured by Layout from pageTop.
        /// </summary>
        private float contentHeight;
        private float mouseX;
        private float mouseY;
        /// <summary>
        /// Canvas position of the page's top left, recomputed by each Layout; ScreenToPage
        /// subtracts it.
        /// </summary>
        private float pageLeft;
        private float pageTop;
        private float pageWidth;
        private float pageHeight;
        /// <summary>
        /// While true, NotifySelectionChanged and UpdateLayout raise nothing; RebuildPages sets it
        /// for the length of a rebuild.
        /// </summary>
        private bool eventsSuspended;
        private bool redrawSuspended;
        /// <summary>
        /// True between SetUpdating(true) and SetUpdating(false); while set, SetCurrentPage does
        /// not select the page.
        /// </summary>
        private bool updating;
        /// <summary>
        /// While true, UpdateLayout returns at once.
        /// </summary>
        private bool batchUpdate;
        /// <summary>
        /// When the script tab is shown, SelectAll raises its command and leaves the selection as
        /// it is.
        /// </summary>
        private bool scriptVisible;
        private string reportTitle;

        /// <summary>
        /// Handlers are combined by the Add...Handler methods below and invoked through Raise,
        /// RaiseCommand or directly.
        /// </summary>
        private EventHandler zoomChanged;
        private EventHandler<PositionEventArgs> positionChanged;
        private EventHandler pagesChanged;
        private EventHandler objectsChanged;
        private EventHandler selectionChanged;
        private EventHandler selectionMoved;
        private EventHandler propertiesChanged;
        private EventHandler fileNameChanged;
        private EventHandler reportLoaded;
        private EventHandler stateChanged;
        private EventHandler settingsChanged;
        private EventHandler scriptSync;
        private EventHandler scriptReload;
        private EventHandler<CommandEventArgs> command;
        private EventHandler<ElementEventArgs> navigate;
        private EventHandler<ElementEventArgs> eventHandlerRequest;
        private EventHandler find;

        /// <summary>
        /// Receives a matrix that scales report units by the zoom and a Graphics already moved to
        /// the page origin.
        /// </summary>
        public delegate void DragTrackHandler(Matrix matrix, Graphics graphics);

        /// <summary>
        /// Starts with a new report: one page with a title, a page header, a data band and a page
        /// footer.
        /// </summary>
        public DesignSurface(DesignCanvas canvas, int viewWidth, int viewHeight)
        {
            this.canvas = canvas;
            this.viewWidth = viewWidth;
            this.viewHeight = viewHeight;
            // The band tree, splitter and rulers take this designer; their places on the canvas
            // are set later by Layout.
            bandTree = new BandTreeRenderer(this);
            treeSplitter = new Splitter(this, bandTree, Splitter.SplitDirection.Vertical);
            cornerRuler = new Ruler(this, Ruler.Orientation.Both, 0, 0);
            horzRuler = new Ruler(this, Ruler.Orientation.Horizontal, 0, 0);
            vertRuler = new Ruler(this, Ruler.Orientation.Vertical, 0, 0);
            // CreatePage attaches the new page to the report, BuildPages builds its adapter and
            // makes it current, and ResetUndo stores this report as undo step 0, below which Undo
            // does not go.
            CreatePage();
            BuildPages();
            ResetUndo();
        }

        #region Report and pages

        public Report GetReport() => report;

        public Report GetActiveReport() => GetReport();

        private ReportPage CreatePage()
        {
            // The bands' heights are multiples of Units.Centimeters: the title is one centimetre
            // high, the page header three quarters, the data band and page footer half.
            ReportPage page = new ReportPage();
            page.Parent = report;
            page.CreateUniqueName();
            AddBand(page, new ReportTitleBand(), Units.Centimeters);
            AddBand(page, new PageHeaderBand(), Units.Centimeters * 0.75f);
            AddBand(page, new DataBand(), Units.Centimeters * 0.5f);
            AddBand(page, new PageFooterBand(), Units.Centimeters * 0.5f);
            return page;
        }

        private static void AddBand(ReportPage page, BandBase band, float height)
        {
            band.Parent = page;
            band.CreateUniqueName();
            band.Height = height;
        }

        /// <summary>
        /// Makes the designer tree again from the report: a page adapter per report page, a band
        /// node per band (nested bands under their band) and a design item per object.
        /// </summary>
        private void BuildPages()
        {
            // The current page is remembered by index because all adapters are replaced. With
            // pages A, B, C and C current (index 2), deleting B leaves A, C; index 2 clamps to 1,
            // which is C. With B current (index 1), index 1 is again C.
            int index = currentPage == null ? 0 : pages.IndexOf(currentPage);
            pages.Clear();
            // These all point into the old tree, so they are cleared; RebuildPages restores the
            // selection by name afterwards.
            selection.Clear();
            activeObject = null;
            currentBand = null;
            hoverObject = null;
            foreach (PageBase page in report.Pages)
            {
                // Pages of other kinds stay in the report without an adapter and are never shown.
                if (!(page is ReportPage))
                    continue;
                ReportPageAdapter adapter = new ReportPageAdapter(page, this);
                // Only direct children: nested bands are handled by CreateBandNode and objects by
                // AddItem inside it.
                foreach (Base child in ChildrenOf(page))
                {
                    if (child is BandBase)
                        adapter.AddChildBand(CreateBandNode((BandBase)child, adapter));
                }
                pages.Add(adapter);
            }
            // The remembered index is clamped to the new count; stays null when the report has no
            // ReportPage.
            currentPage = pages.Count == 0 ? null : pages[Math.Max(0, Math.Min(index, pages.Count - 1))];
            activeObject = currentPage;
        }

        private static IEnumerable<Base> ChildrenOf(Base parent)
        {
            // AllObjects holds all descendants, so filtering on Parent keeps only the direct
            // children.
            return parent.AllObjects.Where(b => b.Parent == parent).ToList();
        }

        private BandNode CreateBandNode(BandBase band, IDesignObject parent)
        {
            // The band takes the page width before its node is made; Layout repeats the same check
            // on every pass.
            band.Width = band.GetPageWidth();
            BandNode node = new BandNode(band, this, parent);
            // The splitter under the band is placed by Layout and its handle painted by Draw.
            node.LayoutInfo = new Splitter(this, node, Splitter.SplitDirection.Horizontal);
            foreach (Base child in ChildrenOf(band))
            {
                if (child is BandBase)
                    node.AddChildBand(CreateBandNode((BandBase)child, node));
                else
                    AddItem(node, child);
            }
            return node;
        }

        /// <summary>
        /// Wraps an object that is already in the report in its design item and lists it under the
        /// band or container. Objects of other kinds stay in the report but are not designed.
        /// </summary>
        private void AddItem(IDesignObject parent, Base obj)
        {
            IReportComponent item = null;
            // More derived types are tested first: FastReport derives CellularTextObject from
            // TextObject and PolygonObject from PolyLineObject, so each pair is checked in that
            // order to give the derived object its own item.
            if (obj is CellularTextObject)
                item = new CellularTextDesignItem(parent, (CellularTextObject)obj);
            else if (obj is TextObject)
                item = new TextElementFactory(parent, (TextObject)obj);
            else if (obj is LineObject)
                item = new LineDesignItem(parent, (LineObject)obj);
            else if (obj is PictureObject)
                item = new PictureDesignItem(parent, (PictureObject)obj);
            else if (obj is CheckBoxObject)
                item = new CheckBoxDesignItem(parent, (CheckBoxObject)obj);
            else if (obj is ShapeObject)
                item = new ShapeObjectDesigner(parent, (ShapeObject)obj);
            else if (obj is PolygonObject)
                item = new PolygonDesignItem(parent, (PolygonObject)obj);
            else if (obj is PolyLineObject)
                item = new PolyLineObjectDesigner(parent, (PolyLineObject)obj);
            else if (obj is SubreportObject)
                item = new SubreportObjectDesigner(parent, (SubreportObject)obj);
            else if (obj is BarcodeObject)
                item = new BarcodeObjectDesigner(parent, (BarcodeObject)obj);
            else if (obj is TableObject)
                item = new TableDesigner(parent, (TableObject)obj);
            else if (obj is ContainerObject)
            {
                // A container's children are wrapped recursively and listed under the container
                // item, not under the band.
                ContainerDesignItem container = new ContainerDesignItem(parent, (ContainerObject)obj);
                foreach (Base child in ChildrenOf(obj))
                    AddItem(container, child);
                item = container;
            }
            // The item is appended to its parent's list, which PasteObjects relies on to find it
            // at the old count.
            if (item != null)
                parent.GetSelection().Add(item);
        }

        /// <summary>
        /// Returns a copy, so a caller iterating it is not affected when the list is rebuilt.
        /// </summary>
        public IEnumerable<ReportPageAdapter> GetPages() => pages.ToList();

        public IEnumerable<ReportPageAdapter> GetPageAdapters() => GetPages();

        public ReportPageAdapter GetCurrentPage() => currentPage;

        public void SetCurrentPage(ReportPageAdapter page)
        {
            // An adapter that is not in the current list, such as one kept from before a rebuild,
            // is ignored.
            if (page == null || !pages.Contains(page))
                return;
            // Selecting the page first lets the document switch to it together with its page tab.
            if (!updating)
                Select(page);
            currentPage = page;
            // The current band belonged to the old page, so it is dropped.
            currentBand = null;
            Layout();
            Redraw();
        }

        public void SetCurrentPage(IComponentHost page) => SetCurrentPage(page as ReportPageAdapter);

        /// <summary>
        /// The designer view of the current page, listing its top bands.
        /// </summary>
        public DesignSurface GetPageView() => this;

        /// <summary>
        /// An empty new list when there is no current page, so callers need no null check.
        /// </summary>
        public List<BandNode> GetBandNodes() => currentPage == null ? new List<BandNode>() : currentPage.BandItems();

        public void AddPage()
        {
            ReportPage page = CreatePage();
            // Passing the new page makes RebuildPages switch to it and make it the active object.
            RebuildPages(page);
            SetModified(Res.Get("DesignSurface,NewPage"));
        }

        /// <summary>
        /// The copy goes after the last page; it and everything on it get new unique names.
        /// </summary>
        public void DuplicatePage(ReportPageAdapter page)
        {
            Base copy = page.Page().Clone();
            copy.Parent = report;
            copy.CreateUniqueName();
            // Every object in the copy is renamed as well, so no name repeats one on the source
            // page; FindByName and the name-based selection in RebuildPages depend on names being
            // unique.
            foreach (Base obj in copy.AllObjects.ToList())
                obj.CreateUniqueName();
            RebuildPages(copy);
            SetModified(Res.Get("DesignSurface,CopyPage"));
        }

        /// <summary>
        /// The last page of a report is kept.
        /// </summary>
        public void DeletePage(ReportPageAdapter page)
        {
            // With fewer than two adapters nothing happens, so the last designed page is not
            // deleted; a page restricted from deletion is kept too.
            if (pages.Count < 2 || page.Page().HasRestriction(Restrictions.DontDelete))
                return;
            // A null Parent takes the page out of the report; the rebuild then leaves out its
            // adapter and the current page index is clamped.
            page.Page().Parent = null;
            RebuildPages();
            SetModified(Res.Get("DesignSurface,DeletePage"));
        }

        public void EditPage(ReportPageAdapter page)
        {
            ReportPage reportPage = page.Page() as ReportPage;
            if (reportPage == null)
                return;
            using (ReportPageSettingsDialog dialog = new ReportPageSettingsDialog(reportPage))
            {
                // Cancel returns without a relayout or undo step; on OK the layout is redone,
                // since Layout sizes bands to the page width.
                if (dialog.ShowDialog(canvas.FindForm()) != DialogResult.OK)
                    return;
            }
            UpdateLayout();
            SetModified(Res.Get("DesignSurface,PageSettings"));
        }

        /// <summary>
        /// Builds the designer tree again after the report's structure changed, keeping the
        /// selection by object name; a new page given becomes the current one.
        /// </summary>
        private void RebuildPages(Base newPage = null)
        {
            // Only names survive the rebuild, because every design item is replaced; they are read
            // before BuildPages clears the selection.
            List<string> names = selection.Select(c => c.GetComponent().Name).ToList();
            string active = activeObject == null ? null : activeObject.GetComponent().Name;
            // The caller's suspension state is saved and put back afterwards, so a nested call
            // does not lift a suspension early; meanwhile AddToSelection below raises nothing.
            bool suspended = eventsSuspended;
            eventsSuspended = true;
            BuildPages();
            if (newPage != null)
            {
                // Falls back to the page BuildPages chose if no adapter wraps the new page.
                currentPage = pages.FirstOrDefault(p => p.Page() == newPage) ?? currentPage;
                // A new page drops the old selection and becomes the active object itself.
                names.Clear();
                active = newPage.Name;
            }
            foreach (string name in names)
            {
                if (FindByName(name) is IReportComponent item)
                    AddToSelection(item);
            }
            object found = active == null ? null : FindByName(active);
            // The active object falls back to the primary selected item, then to the current page,
            // for example when the previously active object was deleted.
            activeObject = found is IComponentHost ? (IComponentHost)found : selection.Count > 0 ? (IComponentHost)selection[0] : currentPage;
            eventsSuspended = suspended;
            Layout();
            // Raised once, after the suspension state is restored.
            Raise(pagesChanged);
            NotifySelectionChanged();
        }

        public void RebuildBands() => RebuildPages();

        /// <summary>
        /// Returns false when the node has no page; otherwise the node is removed, the page's items
        /// rebuilt and the layout redone. No undo step is recorded here.
        /// </summary>
        public bool RemoveBand(BandNode band)
        {
            ReportPageAdapter page = band.GetPage();
            if (page == null)
                return false;
            page.RemoveNode(band);
            page.BuildItems();
            UpdateLayout();
            return true;
        }

        public object FindByGuid(Guid id)
        {
            // Pages are searched in order and the first match wins; FindByName below works the
            // same way.
            foreach (ReportPageAdapter page in pages)
            {
                object found = page.FindByGuid(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public object FindByName(string name)
        {
            foreach (ReportPageAdapter page in pages)
            {
                object found = page.FindByName(name);
                if (found != null)
                    return found;
            }
            return null;
        }

        public void RemoveConnection(FastReport.Data.DataConnectionBase connection)
        {
            // The removal is recorded as an undo step with the delete caption.
            report.Dictionary.Connections.Remove(connection);
            SetModified(Res.Get("DesignSurface,Delete"));
        }

        #endregion

        #region Selection

        public ReadOnlyCollection<IReportComponent> GetSelectedObjects() => selection.AsReadOnly();

        public ReadOnlyCollection<IReportComponent> GetSelection() => GetSelectedObjects();

        public ReadOnlyCollection<IReportComponent> GetSelectedComponents() => GetSelectedObjects();

        /// <summary>
        /// The object the designer works on: a page, a band or the primary selected component.
        /// </summary>
        public IComponentHost GetSelectedObject() => activeObject;

        public IComponentHost GetPrimarySelection() => GetSelectedObject();

        public IComponentHost GetActiveObject() => GetSelectedObject();

        public IComponentHost GetFocusedComponent() => GetSelectedObject();

        public IComponentHost GetPrimaryObject() => GetSelectedObject();

        public bool IsSingleSelection() => selection.Count == 1;

        /// <summary>
        /// A component becomes the primary selected one (alone, unless it already belongs to the
        /// selection); a page or band replaces the selection.
        /// </summary>
        public void Select(IComponentHost host)
        {
            IReportComponent component = host as IReportComponent;
            if (component != null)
            {
                // An unselected component replaces the selection; a selected one moves to the
                // front. With A, B, C selected, selecting C gives C, A, B, and C becomes primary.
                if (!selection.Contains(component))
                    selection.Clear();
                selection.Remove(component);
                selection.Insert(0, component);
            }
            else
            {
                selection.Clear();
            }
            activeObject = host;
            // A selected band also becomes the current band, which PasteObjects uses as its
            // target.
            if (host is BandNode)
                currentBand = (BandNode)host;
            NotifySelectionChanged();
        }

        public void SelectComponent(IComponentHost host) => Select(host);

        public void SetActive(IComponentHost host) => Select(host);

        public void SetActiveComponent(IComponentHost host) => Select(host);

        public void SelectObject(IReportComponent component) => Select((IComponentHost)component);

        public void AddToSelection(IReportComponent component)
        {
            // Null and duplicates are ignored without raising anything.
            if (component == null || selection.Contains(component))
                return;
            selection.Add(component);
            NotifySelectionChanged();
        }

        public void ClearSelection()
        {
            selection.Clear();
            // A page or band stays active, since it is not part of the selection.
            if (activeObject is IReportComponent)
                activeObject = null;
            NotifySelectionChanged();
        }

        public void ResetSelection() => ClearSelection();

        public void UpdateSelection() => NotifySelectionChanged();

        public void NotifySelectionChanged()
        {
            // While suspended nothing is raised or redrawn; RebuildPages calls this again once its
            // suspension ends.
            if (eventsSuspended)
                return;
            Raise(selectionChanged);
            RaisePosition();
            Redraw();
        }

        public void SelectAll()
        {
            // The command is raised first in every case, so the script editor can handle it when
            // its tab is shown.
            RaiseCommand(CommandEventArgs.CommandKind.SelectAll);
            if (scriptVisible || currentPage == null)
                return;
            selection.Clear();
            foreach (BandNode band in currentPage.GetItems())
                selection.AddRange(band.GetSelection().Where(c => !c.IsLocked()));
            // With nothing selectable, the page itself becomes active.
            activeObject = selection.Count > 0 ? (IComponentHost)selection[0] : currentPage;
            NotifySelectionChanged();
        }

        public void SetActiveObject(object hit)
        {
            // The hit becomes the current band only when it is a band node; any other hit clears
            // the current band.
            hoverObject = hit;
            currentBand = hit as BandNode;
        }

        public object GetHoverObject() => hoverObject;

        public BandNode GetHoverBand() => hoverObject as BandNode;

        public BandNode GetCurrentBand() => currentBand;

        #endregion

        #region View

        public float GetZoom() => zoom;

        public float GetScale() => GetZoom();

        public void SetZoom(float value)
        {
            // Clamping makes ZoomIn and ZoomOut stop at the limits: 6.4 times 1.25 is 8, and the
            // next ZoomIn stays at 8.
            zoom = Math.Max(0.1f, Math.Min(8f, value));
            Layout();
            Raise(zoomChanged);
            Redraw();
        }

        public void ZoomIn() => SetZoom(zoom * 1.25f);

        public void ZoomOut() => SetZoom(zoom / 1.25f);

        /// <summary>
        /// Fits the page width into the view and scrolls back to its start.
        /// </summary>
        public void ZoomToFit()
        {
            // The page's MaxWidth, in report units. With a 1000-pixel view, a 50-pixel offset and
            // a width of 720, the zoom becomes (1000 - 50 - 20) / 720, about 1.29.
            float width = currentPage == null ? 0 : currentPage.MaxWidth();
            scrollX = 0;
            scrollY = 0;
            // A page with no width keeps the zoom but is still scrolled back to the start.
            if (width > 0)
                SetZoom((viewWidth - PageOffsetX() - 2 * PageMargin) / width);
        }

        public float GetScrollX() => scrollX;

        public float GetScrollY() => scrollY;

        public void SetScrollX(float value)
        {
            // Layout applies the offset to the page origin; no redraw is requested here.
            scrollX = value;
            Layout();
        }

        public void SetScrollY(float value)
        {
            scrollY = value;
            Layout();
        }

        public int GetRotation() => 0;

        public int GetViewWidth() => viewWidth;

        public int GetViewHeight() => viewHeight;

        public void SetViewWidth(int value)
        {
            viewWidth = value;
            Layout();
        }

        public void SetViewHeight(int value)
        {
            viewHeight = value;
            Layout();
        }

        public void UpdateViewSize(int width, int height)
        {
            // Both sizes are set before one layout and one redraw.
            viewWidth = width;
            viewHeight = height;
            Layout();
            Redraw();
        }

        public void SetPageWidth(float value) => pageWidth = value;

        public void SetPageHeight(float value) => pageHeight = value;

        public Cursor GetCursor() => cursor;

        public void SetCursor(Cursor value) => cursor = value;

        public Control GetControl() => canvas;

        public void SetDragTracker(DragTrackHandler tracker) => dragTracker = tracker;

        /// <summary>
        /// Set when an edit of an object's points ends, which is then recorded as a step.
        /// </summary>
        public void SetStatusText(string text)
        {
            // The text becomes the undo caption; nothing is displayed.
            CommitIfChanged(text);
        }

        public void SetReportTitle(string title, bool value) => reportTitle = title;

        public void SetScriptVisible(bool value) => scriptVisible = value;

        public bool IsScriptVisible() => scriptVisible;

        public void SetEventsSuspended(bool value) => eventsSuspended = value;

        public void SetRedrawSuspended(bool value) => redrawSuspended = value;

        /// <summary>
        /// Brackets a change made outside the selection tools; a change of the report between
        /// the brackets is recorded as a step.
        /// </summary>
        public void SetUpdating(bool value)
        {
            // Ending the bracket commits with the insert caption; CommitIfChanged compares saved
            // reports, so a bracket that changed nothing adds no step.
            updating = value;
            if (!value)
                CommitIfChanged(Res.Get("DesignSurface,Insert"));
        }

        public void SetBatchUpdate(bool value) => batchUpdate = value;

        /// <summary>
        /// Only the page origin is subtracted; the result is still in zoomed pixels, not report
        /// units.
        /// </summary>
        public PointF ScreenToPage(float x, float y) => new PointF(x - pageLeft, y - pageTop);

        /// <summary>
        /// Maps band units to canvas pixels: the band's place on the canvas and the zoom.
        /// </summary>
        public Matrix GetTransform(BandNode band, bool flag)
        {
            // The matrix first scales report units by the zoom, then moves to the band's canvas
            // position. At zoom 2, a point at 10, 5 in a band placed at 100, 40 maps to 120, 50.
            Matrix matrix = new Matrix();
            // No band gives the identity matrix.
            if (band == null)
                return matrix;
            matrix.Translate(((BoundsBase)band).Left, ((BoundsBase)band).Top);
            matrix.Scale(zoom, zoom);
            return matrix;
        }

        /// <summary>
        /// As the band's transform, for coordinates inside the given container of the band.
        /// </summary>
        public Matrix GetTransform(BandNode band, IDesignObject parent, bool flag)
        {
            Matrix matrix = GetTransform(band, flag);
            float x = 0;
            float y = 0;
            // Walks up to the band, adding each container's offset. Translate prepends, so the sum
            // is applied in report units before the zoom.
            for (IDesignObject p = parent; p != null && !(p is BandNode) && !(p is ReportPageAdapter); p = p.GetParent())
            {
                x += p.GetOffsetLeft();
                y += p.GetOffsetTop();
            }
            matrix.Translate(x, y);
            return matrix;
        }

        public Matrix GetMatrix(BandNode band, bool flag) => GetTransform(band, flag);

        public Matrix GetMatrix(BandNode band, IDesignObject parent, bool flag) => GetTransform(band, parent, flag);

        private float PageOffsetX()
        {
            // The page starts right of the vertical ruler and, when the band tree is visible,
            // right of the tree and its splitter.
            float x = DesignerSettings.ShowRulers ? Ruler.DefaultThickness : 0;
            if (bandTree.Visible)
                x += bandTree.Width + Splitter.DefaultSize;
            return x;
        }

        /// <summary>
        /// Places the rulers, the band tree strip and the bands of the current page on the canvas;
        /// the bands are stacked with a splitter under each.
        /// </summary>
        private void Layout()
        {
            // When shown, the ruler thickness insets everything from the top and left.
            float ruler = DesignerSettings.ShowRulers ? Ruler.DefaultThickness : 0;
            ((BoundsBase)bandTree).Left = ruler;
            ((BoundsBase)bandTree).Top = ruler;
            ((BoundsBase)bandTree).Height = viewHeight;
            treeSplitter.Left = ruler + bandTree.Width;
            treeSplitter.Top = ruler;
            treeSplitter.Height = viewHeight;
            // Scroll is added to the origin, so the page moves by the scroll value in pixels.
            pageLeft = PageOffsetX() + PageMargin + scrollX;
            pageTop = ruler + PageMargin + scrollY;
            if (currentPage == null)
                return;
            float y = pageTop;
            foreach (BandNode node in currentPage.GetItems())
            {
                BandBase band = node.GetBand();
                float width = band.GetPageWidth();
                // A band's width follows its page width, written only when it differs.
                if (band.Width != width)
                    band.Width = width;
                BoundsBase bounds = node;
                bounds.Left = pageLeft;
                bounds.Top = y;
                // Canvas sizes are report sizes times zoom: a band 40 units high at zoom 1.5 takes
                // 60 pixels, and the splitter height is added before the next band.
                bounds.Width = band.Width * zoom;
                bounds.Height = band.Height * zoom;
                y += bounds.Height;
                if (node.LayoutInfo != null)
                {
                    node.LayoutInfo.Left = pageLeft;
                    node.LayoutInfo.Top = y;
                    node.LayoutInfo.Width = bounds.Width;
                    node.LayoutInfo.Height = Splitter.DefaultSize;
                }
                y += Splitter.DefaultSize;
            }
            // Includes the splitter below the last band.
            contentHeight = y - pageTop;
        }

        public void Redraw()
        {
            // Only invalidates the canvas; the painting itself happens later.
            if (!redrawSuspended && canvas != null)
                canvas.Invalidate();
        }

        public void RefreshView() => Redraw();

        public void RefreshDesign() => Redraw();

        public void InvalidateAll() => Redraw();

        /// <summary>
        /// The whole tree is rebuilt so item order follows the report again.
        /// </summary>
        public void RefreshZOrder() => RebuildPages();

        /// <summary>
        /// Places everything again after objects or bands changed and tells the document that the
        /// report's structure changed.
        /// </summary>
        public void UpdateLayout()
        {
            // During a batch update nothing is placed, raised or redrawn.
            if (batchUpdate)
                return;
            Layout();
            if (!eventsSuspended)
                Raise(pagesChanged);
            Redraw();
        }

        public void RefreshLayout() => UpdateLayout();

        public void RebuildLayout() => UpdateLayout();

        public void RefreshObjects() => Raise(objectsChanged);

        public void NotifyStructureChanged() => UpdateLayout();

        public void Draw(Graphics g)
        {
            // Layout runs first, so the bounds used below match the current zoom, scroll and view
            // size.
            Layout();
            g.Clear(Color.FromArgb(207, 214, 229));
            if (currentPage == null)
                return;
            List<BandNode> items = currentPage.GetItems();
            // For each band: its content at its origin, then the grid, then PaintFromRoot over the
            // grid, then the splitter handle. Saving and restoring the state around each move
            // keeps every band's translation from adding to the next.
            foreach (BandNode node in items)
            {
                Matrix matrix = GetTransform(node, false);
                GraphicsState state = g.Save();
                g.TranslateTransform(((BoundsBase)node).Left, ((BoundsBase)node).Top);
                node.Paint(matrix, g);
                g.Restore(state);
                SnapHelper.GetInstance().DrawGrid(node, g);
                state = g.Save();
                g.TranslateTransform(((BoundsBase)node).Left, ((BoundsBase)node).Top);
                node.PaintFromRoot(matrix, g);
                g.Restore(state);
                node.LayoutInfo?.DrawHandle(matrix, g);
            }
            // Band tree, splitter, rulers, drag preview and tool are painted after the bands, so
            // they cover anything drawn under them.
            Matrix identity = new Matrix();
            bandTree.Paint(identity, g, 0, viewHeight);
            treeSplitter.DrawHandle(identity, g);
            if (DesignerSettings.ShowRulers)
            {
                horzRuler.DrawBackground(g, identity, viewWidth, viewHeight);
                vertRuler.DrawBackground(g, identity, viewWidth, viewHeight);
                cornerRuler.DrawBackground(g, identity, viewWidth, viewHeight);
                // The horizontal ruler follows the first band; the vertical ruler is drawn once
                // for each band.
                if (items.Count > 0)
                    horzRuler.DrawRuler(g, items[0]);
                foreach (BandNode node in items)
                    vertRuler.DrawRuler(g, node);
            }
            if (dragTracker != null)
            {
                GraphicsState state = g.Save();
                // The drag preview gets the page origin and a zoom scale, so it draws in report
                // units.
                g.TranslateTransform(pageLeft, pageTop);
                Matrix matrix = new Matrix();
                matrix.Scale(zoom, zoom);
                dragTracker(matrix, g);
                g.Restore(state);
            }
            // The current tool paints last, on top of everything else.
            SnapHelper.GetCurrentTool()?.Paint(identity, g);
        }

        #endregion

        #region Events

        public void AddZoomChangedHandler(EventHandler handler) => zoomChanged += handler;

        public void AddPositionChangedHandler(EventHandler<PositionEventArgs> handler) => positionChanged += handler;

        public void AddPagesChangedHandler(EventHandler handler) => pagesChanged += handler;

        public void AddObjectsChangedHandler(EventHandler handler) => objectsChanged += handler;

        public void AddSelectionChangedHandler(EventHandler handler) => selectionChanged += handler;

        public void AddSelectionMovedHandler(EventHandler handler) => selectionMoved += handler;

        public void AddPropertiesChangedHandler(EventHandler handler) => propertiesChanged += handler;

        public void AddFileNameChangedHandler(EventHandler handler) => fileNameChanged += handler;

        public void AddReportLoadedHandler(EventHandler handler) => reportLoaded += handler;

        public void AddStateChangedHandler(EventHandler handler) => stateChanged += handler;

        public void AddSettingsChangedHandler(EventHandler handler) => settingsChanged += handler;

        public void AddScriptSyncHandler(EventHandler handler) => scriptSync += handler;

        public void AddScriptReloadHandler(EventHandler handler) => scriptReload += handler;

        public void AddCommandHandler(EventHandler<CommandEventArgs> handler) => command += handler;

        public void AddNavigateHandler(EventHandler<ElementEventArgs> handler) => navigate += handler;

        public void AddEventHandlerRequestHandler(EventHandler<ElementEventArgs> handler) => eventHandlerRequest += handler;

        public void AddFindHandler(EventHandler handler) => find += handler;

        private void Raise(EventHandler handler)
        {
            // With no handler attached nothing happens.
            handler?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseCommand(CommandEventArgs.CommandKind kind)
        {
            command?.Invoke(this, new CommandEventArgs(kind));
        }

        /// <summary>
        /// Tells the mouse position in the band (report units); without one, the last position.
        /// </summary>
        private void RaisePosition(float x, float y)
        {
            // Stores the position so the parameterless form can send it again later.
            mouseX = x;
            mouseY = y;
            RaisePosition();
        }

        private void RaisePosition()
        {
            // Sends a point, with the second corner left at zero.
            positionChanged?.Invoke(this, new PositionEventArgs(mouseX, mouseY, 0, 0, true));
        }

        public void ShowProperties() => Raise(propertiesChanged);

        public void Find() => Raise(find);

        /// <summary>
        /// Tells the document that a designer setting (unit, rulers) changed.
        /// </summary>
        public void NotifySettingsChanged() => Raise(settingsChanged);

        /// <summary>
        /// Asks for a handler method of the given name in the script (the Events tab's request).
        /// </summary>
        public void RequestEventHandler(Type handlerType, string name) => eventHandlerRequest?.Invoke(this, new ElementEventArgs(handlerType, name));

        /// <summary>
        /// Navigation sends a null handler type with the member name.
        /// </summary>
        public void NavigateTo(string name) => navigate?.Invoke(this, new ElementEventArgs(null, name));

        /// <summary>
        /// Carries a handler type and a member name; navigation leaves the type null.
        /// </summary>
        internal class ElementEventArgs : EventArgs
        {
            private readonly Type handlerType;
            private readonly string memberName;

            public ElementEventArgs(Type handlerType, string memberName)
            {
                this.handlerType = handlerType;
                this.memberName = memberName;
            }

            public Type GetHandlerType() => handlerType;

            public string GetMemberName() => memberName;
        }

        /// <summary>
        /// A point, or a range from (X, Y) to (X2, Y2), in report units.
        /// </summary>
        internal class PositionEventArgs : EventArgs
        {
            private readonly float x;
            private readonly float y;
            private readonly float x2;
            private readonly float y2;
            /// <summary>
            /// True when only X and Y carry a position.
            /// </summary>
            private readonly bool point;

            public PositionEventArgs(float x, float y, float x2, float y2, bool point)
            {
                this.x = x;
                this.y = y;
                this.x2 = x2;
                this.y2 = y2;
                this.point = point;
            }

            public float GetX() => x;

            public float GetY() => y;

            public float GetX2() => x2;

            public float GetY2() => y2;

            public bool IsPoint() => point;
        }

        /// <summary>
        /// Raised by Undo, Redo, Cut, Copy, Paste and SelectAll before they act, whichever tab is
        /// shown.
        /// </summary>
        internal class CommandEventArgs : EventArgs
        {
            private readonly CommandKind kind;

            public CommandEventArgs(CommandKind kind)
            {
                this.kind = kind;
            }

            public CommandKind GetKind() => kind;

            internal enum CommandKind
            {
                Undo,
                Redo,
                Cut,
                Copy,
                Paste,
                SelectAll
            }
        }

        #endregion
    }
}
