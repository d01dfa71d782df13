/*
 * Shows the design surface's pages, bands and report components as a tree in a dockable panel, and
 * keeps the tree's selection and the surface's selection in step. LoadDictionary rebuilds the tree
 * from the surface through the recursive FillNode, and SelectCurrentNode moves the tree to the
 * surface's current object. Tree events go the other way: selecting a node selects the object, a
 * double click edits it, and a right click opens the node's own menu. Nodes are matched to objects
 * by name, so Name and Text of each node hold the object's name. Owner drawing paints every node
 * that is part of the surface's selection, not only the tree's own selected node.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using FastReport.Utils;
using WeifenLuo.WinFormsUI.Docking;
using Resources;
using App.Export;
using App.Connections;
using Dialogs;

namespace App.Designer {
    class ReportTreePanel : DockContent {

        #region Private Fields

        /// <summary>
        /// Static, so one image list is shared by all panels and by the static GetImageIndex
        /// methods; the constructor must have run once before those methods are called.
        /// </summary>
        private static ImageList imageList;
        private static int dataFolderIndex;
        private ExpandStateTreeView childrenTree;
        /// <summary>
        /// The surface last passed to LoadDictionary or SelectCurrentNode; when it is null, the
        /// event handlers do nothing.
        /// </summary>
        private DesignSurface data = null;
        private Font selectedFont = new Font(UiStrings.BE(), 8, FontStyle.Bold);
        private SolidBrush selSolidBrush = new SolidBrush(SystemColors.Highlight);
        private SolidBrush selTextSolidBrush = new SolidBrush(SystemColors.HighlightText);
        private SolidBrush solidBrush = new SolidBrush(SystemColors.Window);
        private SolidBrush textSolidBrush = new SolidBrush(SystemColors.WindowText);
        /// <summary>
        /// Set while the panel itself changes the selection, so the AfterSelect and double-click
        /// handlers ignore the events this raises.
        /// </summary>
        private bool updatingSelection = false;
        private IContainer components = null;

        #endregion Private Fields

        #region Public Constructors

        public ReportTreePanel() {
            InitializeComponent();
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            if (!DesignMode) {
                if (imageList == null) {
                    imageList = new ImageList();
                    childrenTree.ImageList = imageList;
                    imageList.ColorDepth = ColorDepth.Depth24Bit;
                    imageList.ImageSize = new Size(16, 16);
                    imageList.TransparentColor = Color.Transparent;
                    // The first image added sits at index 0, which is why dataFolderIndex is set
                    // to 0 below.
                    imageList.Images.Add(Res.GetImage(UiStrings.Bu()));
                } else
                    childrenTree.ImageList = imageList;
                dataFolderIndex = 0;
            }
        }

        #endregion Public Constructors

        #region Private methods

        // returns image index in the ImageList
        public static int GetImageIndex(IReportComponent c) {
            // One special display name always maps to the folder image, whatever its key. Any
            // other name is looked up by key and loaded on first use.
            if (c.GetDisplayName() == UiStrings.d())
                return dataFolderIndex;
            int index = imageList.Images.IndexOfKey(c.GetDisplayName());
            // Cache miss: the image is loaded from resources under a prefix plus the display name
            // and stored under the name as its key. For example, if only the folder image is
            // present, the first new name gets index 1, and later calls with that name find the
            // key instead of loading it again.
            if (index == -1) {
                imageList.Images.Add(c.GetDisplayName(), Res.GetImage(UiStrings.cR() + c.GetDisplayName()));
                index = imageList.Images.IndexOfKey(c.GetDisplayName());
            }
            return index;
        }

        // returns image index in the ImageList
        public static int GetImageIndex(IDesignObject c) {
            if (c.GetDisplayName() == UiStrings.d())
                return dataFolderIndex;
            else {
                int index = imageList.Images.IndexOfKey(c.GetDisplayName());
                if (index == -1) {
                    imageList.Images.Add(c.GetDisplayName(), Res.GetImage(UiStrings.cR() + c.GetDisplayName()));
                    index = imageList.Images.IndexOfKey(c.GetDisplayName());
                }
                return index;
            }
        }

        /// <summary>
        /// Adds a node for obj under node and recurses. Locked children are skipped with their
        /// whole subtree. Children that are design objects recurse, and plain components become
        /// leaves. For a band, its non-null sub-bands are appended after its components.
        /// </summary>
        void FillNode(IDesignObject obj, TreeNode node) {
            int ind = GetImageIndex(obj);
            TreeNode treeNode;
            if (obj is BandNode)
                treeNode = new DataSourceNode((BandNode)obj);
            else if (obj is IReportComponent) {
                treeNode = new DataItemNode((IReportComponent)obj);
            } else
                throw new Exception(UiStrings.cr());
            node.Nodes.Add(treeNode);
            foreach (IReportComponent child in obj.GetSelection()) {
                if (child.IsLocked())
                    continue;
                else if (child is IDesignObject)
                    FillNode((IDesignObject)child, treeNode);
                else
                    treeNode.Nodes.Add(new DataItemNode(child));
            }
            if (obj is BandNode) {
                foreach (BandNode o in obj.GetNodes()) {
                    if (o != null) {
                        FillNode((IDesignObject)o, treeNode);
                    }
                }
            }
        }

        #endregion Private methods

        #region Public Methods

        /// <summary>
        /// A null surface only empties the tree. The rebuild runs between BeginUpdate and EndUpdate
        /// so the tree is not repainted for each node added.
        /// </summary>
        public void LoadDictionary(DesignSurface dd) {
            data = dd;
            if (data == null) {
                childrenTree.Nodes.Clear();
            } else {

                childrenTree.SaveScrollPosition();
                // The rebuild may move the tree's selection; that is not a user's choice.
                updatingSelection = true;
                childrenTree.BeginUpdate();
                childrenTree.Nodes.Clear();

                // One top-level node per page, with the page's bands as children, so every object
                // name on the surface can be reached by Nodes.Find.
                foreach (ReportPageAdapter report in dd.GetPages()) {
                    CategoryNode categoryNode = new CategoryNode(report);
                    childrenTree.Nodes.Add(categoryNode);

                    foreach (BandNode page in report.BandItems()) {
                        FillNode((IDesignObject)page, categoryNode);
                    }
                }

                childrenTree.RestoreScrollPosition();
                childrenTree.EndUpdate();
                updatingSelection = false;
            }
        }

        /// <summary>
        /// If no node's Name matches, the tree keeps its old selected node. If several match, the
        /// first one found is used.
        /// </summary>
        public void SelectCurrentNode(DesignSurface surface) {
            data = surface;
            Object current = surface.GetSelectedObject();
            if (current == null) {
                childrenTree.SelectedNode = null;
                childrenTree.Invalidate();
                return;
            }
            string name;
            if (current is IReportComponent) name = ((IReportComponent)current).GetComponent().Name;
            else if (current is BandNode) name = ((BandNode)current).GetBand().Name;
            else if (current is ReportPageAdapter) name = ((ReportPageAdapter)current).Page().Name;
            else throw new Exception(UiStrings.Bw());
            var found = childrenTree.Nodes.Find(name, true);
            if (found.Length > 0)
                childrenTree.SelectedNode = found[0];
            childrenTree.Invalidate();
        }

        #endregion Public Methods

        #region Private methods

        /// <summary>
        /// Wired to AfterSelect, so it runs for keyboard and code-driven selection as well as for
        /// clicks.
        /// </summary>
        private void cells_MouseDown(object sender, TreeViewEventArgs e) {
            if (data == null)
                return;
            if (updatingSelection)
                return;

            Object selected = data.FindByName(e.Node.Name);
            if (selected == null)
                return;

            updatingSelection = true;

            IReportComponent component = selected as IReportComponent;
            if (component != null) {
                // By default the click replaces the surface selection. It is added to the
                // selection instead when Ctrl alone is held (the exact comparison means Ctrl+Shift
                // does not count) or when the component is already part of a multi-selection. For
                // example, with three objects selected, clicking one of them keeps all three.
                bool isShiftKey = true;
                if (Control.ModifierKeys == Keys.Control)
                    isShiftKey = false;
                if (data.GetSelectedObjects().Count > 1 && data.GetSelectedObjects().Contains(component)) {
                    isShiftKey = false;
                }
                if (!isShiftKey) {
                    data.AddToSelection(component);
                    // When adding, the component becomes current only if the surface has no
                    // current object yet.
                    if (data.GetSelectedObject() == null)
                        data.Select((IComponentHost)component);
                } else {
                    data.ClearSelection();
                    data.AddToSelection(component);
                    data.Select((IComponentHost)component);
                }

            } else if (selected is ReportPageAdapter) {
                data.Select((IComponentHost)selected);
            } else if (selected is BandNode) {
                data.Select((IComponentHost)selected);
            }
            data.Redraw();

            updatingSelection = false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                selectedFont.Dispose();
                selSolidBrush.Dispose();
                selTextSolidBrush.Dispose();
                solidBrush.Dispose();
                textSolidBrush.Dispose();
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With a Tag, the rectangle is widened by the bold width of the tag text plus 6. The
        /// offset and inflate by width/2 keep the left edge fixed, so for a width of 21 the right
        /// edge moves 20 pixels (10 + 10, because of integer division).
        /// </summary>
        Rectangle GetNodeRect(TreeNode node) {
            Rectangle bounds = node.Bounds;
            if (node.Tag != null) {
                Graphics graphics = childrenTree.CreateGraphics();
                int width = (int)graphics.MeasureString(node.Tag.ToString(), selectedFont).Width + 6;
                bounds.Offset(width / 2, 0);
                bounds = Rectangle.Inflate(bounds, width / 2, 0);
                graphics.Dispose();
            }
            return bounds;
        }

        private void cells_DrawNode(object sender, DrawTreeNodeEventArgs e) {
            if (data == null)
                return;

            // Highlighting follows the surface's selection by comparing names with node text, so
            // several nodes can be painted as selected at once.
            var cits = data.GetSelectedObjects();
            bool hasSel = false;
            foreach (IReportComponent c in cits) {
                if (c.GetComponent().Name == e.Node.Text) {
                    hasSel = true;
                    break;
                }
            }

            bool isCur = false;
            if (data.GetSelectedObject() is ReportPageAdapter)
                isCur = ((ReportPageAdapter)data.GetSelectedObject()).Page().Name == e.Node.Text;
            else if (data.GetSelectedObject() is BandNode)
                isCur = ((BandNode)data.GetSelectedObject()).GetBand().Name == e.Node.Text;
            else if (data.GetSelectedObject() is IReportComponent)
                isCur = ((IReportComponent)data.GetSelectedObject()).GetComponent().Name == e.Node.Text;
            else if (data.GetSelectedObject() == null)
                isCur = false;
            else
                throw new Exception(UiStrings.Bw());

            Brush brush = selSolidBrush;
            Brush brush2 = hasSel ? selTextSolidBrush : textSolidBrush;
            // The background is filled when the tree selects the node or the surface selects its
            // object. The text brush turns to highlight colour only in the second case.
            if ((((e.State & TreeNodeStates.Selected) != 0) | hasSel))
                e.Graphics.FillRectangle(brush, GetNodeRect(e.Node));

            Font f = e.Node.NodeFont;
            if (f == null)
                f = ((TreeView)sender).Font;
            // The bold font marks the current object only when more than one object is selected,
            // so it shows which one is primary.
            if (isCur && cits.Count>1) {
                f = selectedFont;
            }
            e.Graphics.DrawString(e.Node.Text, f, brush2, Rectangle.Inflate(e.Bounds, 2, 0));
            if ((e.State & TreeNodeStates.Focused) != 0) {
                using (Pen focusPen = new Pen(Color.Black)) {
                    focusPen.DashStyle = DashStyle.Dot;
                    Rectangle rect = GetNodeRect(e.Node);
                    // Shrunk by one pixel so the right and bottom edges of the dotted rectangle
                    // fall inside the node area.
                    rect.Size = new Size(rect.Width - 1, rect.Height - 1);
                    e.Graphics.DrawRectangle(focusPen, rect);
                }
            }
        }

        private void cells_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                TreeNode node = childrenTree.GetNodeAt(e.X, e.Y);
                if (node == null) return;
                // Setting SelectedNode raises AfterSelect, so a right click also selects the
                // object on the surface before any menu opens.
                childrenTree.SelectedNode = node;

                // Page nodes inherit the null menu from ContextMenuNode, so right-clicking them
                // shows nothing.
                if (!(node is ContextMenuNode)) return;
                ContextMenuStrip contextMenu = ((ContextMenuNode)node).GetContextMenu();

                if (contextMenu == null) return;
                contextMenu.Show(this, e.X, e.Y);
            }
        }

        private void tree_Enter(object sender, EventArgs e) {
            var mainForm = SnapHelper.GetActiveForm() as MainForm;
            if (mainForm == null) return;
            mainForm.SetPanelActive(true);
            mainForm.RefreshCommands();
        }

        private void tree_Leave(object sender, EventArgs e) {
            var mainForm = SnapHelper.GetActiveForm() as MainForm;
            if (mainForm == null) return;
            mainForm.SetPanelActive(false);
        }

        /// <summary>
        /// The docking library uses this string to identify the panel when it saves and restores a
        /// layout.
        /// </summary>
        protected override string GetPersistString() {
            return UiStrings.cS();
        }

        private void cells_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e) {
            if (data == null)
                return;

            if (updatingSelection)
                return;

            // Only leaf nodes open an editor; a double click on a node with children is ignored.
            if (e.Node.Nodes.Count > 0)
                return;

            Object dd = data.FindByName(e.Node.Name);
            if (dd == null)
                return;

            IReportComponent c = dd as IReportComponent;
            if (c != null) {
                c.Edit();
            }
        }

        private void InitializeComponent() {
            TreeNode treeNode = new TreeNode(UiStrings.cs());
            TreeNode treeNode2 = new TreeNode(UiStrings.cT(), new TreeNode[] { treeNode });
            TreeNode treeNode3 = new TreeNode(UiStrings.ct(), new TreeNode[] { treeNode2 });
            childrenTree = new ExpandStateTreeView();
            SuspendLayout();
            childrenTree.Dock = DockStyle.Fill;
            childrenTree.DrawMode = TreeViewDrawMode.OwnerDrawText;
            childrenTree.HideSelection = false;
            childrenTree.Location = new Point(0, 0);
            childrenTree.Margin = new Padding(4, 3, 4, 3);
            childrenTree.Name = UiStrings.cU();
            treeNode.Name = UiStrings.ch();
            treeNode.Text = UiStrings.cs();
            treeNode2.Name = UiStrings.cg();
            treeNode2.Text = UiStrings.cT();
            treeNode3.Name = UiStrings.cH();
            treeNode3.Text = UiStrings.ct();
            childrenTree.Nodes.AddRange(new TreeNode[] { treeNode3 });
            childrenTree.Size = new Size(302, 471);
            childrenTree.TabIndex = 1;
            childrenTree.DrawNode += new DrawTreeNodeEventHandler(cells_DrawNode);
            childrenTree.AfterSelect += new TreeViewEventHandler(cells_MouseDown);
            childrenTree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(cells_NodeMouseDoubleClick);
            childrenTree.Enter += new EventHandler(tree_Enter);
            childrenTree.Leave += new EventHandler(tree_Leave);
            childrenTree.MouseClick += new MouseEventHandler(cells_MouseClick);
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(302, 471);
            Controls.Add(childrenTree);
            Margin = new Padding(4, 3, 4, 3);
            Name = UiStrings.cu();
            Text = UiStrings.cV();
            ResumeLayout(false);
        }
        #endregion Private methods

        #region Nested type: NodeBase

        /// <summary>
        /// Base for every node built here. By default a node has no menu; the subclasses that wrap
        /// an object pass on the object's own menu.
        /// </summary>
        internal abstract class ContextMenuNode : TreeNode {

            public virtual ContextMenuStrip GetContextMenu() => null;
        }

        #endregion Nested type: NodeBase
        #region Nested type: ReportNode

        internal class CategoryNode : ContextMenuNode {
            public ReportPageAdapter Category { get; set; }
            /// <summary>
            /// Name is set as well as Text, because Nodes.Find and FindByName both match on Name.
            /// </summary>
            public CategoryNode(ReportPageAdapter report) {
                Category = report;
                Name = report.Page().Name;
                Text = report.Page().Name;
                ImageIndex = dataFolderIndex;
                SelectedImageIndex = dataFolderIndex;
            }
        }

        #endregion Nested type: ReportNode
        #region Nested type: PageNode

        internal class DataSourceNode : ContextMenuNode {
            public BandNode DataSource { get; set; }
            /// <summary>
            /// Keeps the band so GetContextMenu can ask it for its menu. The image comes from the
            /// band's display name.
            /// </summary>
            public DataSourceNode(BandNode page) {
                DataSource = page;
                Name = page.GetBand().Name;
                Text = page.GetBand().Name;
                ImageIndex = GetImageIndex((IDesignObject)page);
                SelectedImageIndex = ImageIndex;
            }

            public override ContextMenuStrip GetContextMenu() => DataSource.GetContextMenu();
        }

        #endregion Nested type: PageNode
        #region Nested type: ObjectNode

        internal class DataItemNode : ContextMenuNode {
            public IReportComponent DataItem { get; set; }
            /// <summary>
            /// Wraps one report component as a leaf. Its name is used both to find the node and to
            /// find the object again on the surface.
            /// </summary>
            public DataItemNode(IReportComponent cell) {
                DataItem = cell;
                Name = cell.GetComponent().Name;
                Text = cell.GetComponent().Name;
                ImageIndex = GetImageIndex(cell);
                SelectedImageIndex = ImageIndex;
            }
            public override ContextMenuStrip GetContextMenu() => DataItem.GetContextMenu();
        }
        #endregion Nested type: ObjectNode
    }
}
