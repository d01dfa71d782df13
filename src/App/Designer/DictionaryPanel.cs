/*
 * Shows a report's data dictionary as a tree in a dockable designer panel and lets the user change
 * it through a right-click menu, double-click and in-place label editing. SetReport2 hands in the
 * design surface, and the handlers check that surface before they act. Most handlers read the
 * selected node, branch on its node type (group nodes are matched by Name), change the matching
 * dictionary object, mark the surface modified with a description string, and rebind the tree from
 * the surface. Selection changes are forwarded to the active MainForm, and the active flag tracks
 * whether the tree has focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resources;
using FastReport.Data;
using App.Connections;
using Dialogs;
using FastReport.Utils;
using Image = System.Drawing.Image;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WeifenLuo.WinFormsUI.Docking;
using static App.Connections.DataSourceTreeView;

namespace App.Designer
{
    internal class DictionaryPanel : DockContent
    {
        /// <summary>
        /// Tree of connections, data sources, columns, totals, parameters and relations. Every
        /// handler takes its target from its SelectedNode.
        /// </summary>
        private DataSourceTreeView dataTree;
        /// <summary>
        /// One shared menu. PrepareContextMenu shows or hides its items, and relabels the relation
        /// item, before each use.
        /// </summary>
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem newConnectionMenuItem;
        private ToolStripMenuItem cloneConnectionMenuItem;
        private ToolStripMenuItem editMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem viewDataMenuItem;
        private ToolStripMenuItem renameMenuItem;
        private ToolStripMenuItem newParameterMenuItem;
        private ToolStripMenuItem newTotalMenuItem;
        private ToolStripMenuItem relationMenuItem;
        /// <summary>
        /// Design surface whose report dictionary is shown. While it is null, most handlers return
        /// early and the tree stays empty.
        /// </summary>
        private DesignSurface surface = null;
        /// <summary>
        /// True between the tree's Enter and Leave events, and read through IsActive.
        /// </summary>
        private bool active = false;
        private System.ComponentModel.IContainer components = null;


        public DictionaryPanel()
        {
            this.InitializeComponent();

            // Allows floating and docking to any of the four edges. No document-area docking is
            // listed.
            this.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;

            // Icons are assigned after InitializeComponent, because the menu items only exist once
            // it has run.
            this.editMenuItem.Image = Res.GetImage(UiStrings.Bn());
            this.renameMenuItem.Image = Res.GetImage(UiStrings.Ci());
            this.viewDataMenuItem.Image = Res.GetImage(UiStrings.CJ());
            this.deleteMenuItem.Image = Res.GetImage(UiStrings.Bo());
            this.relationMenuItem.Image = Res.GetImage(UiStrings.Cj());
        }


        /// <summary>
        /// A null surface clears the tree. Any other surface rebinds the tree to that surface's
        /// dictionary.
        /// </summary>
        public void SetReport2(DesignSurface designSurface)
        {
            surface = designSurface;
            if (surface == null)
            {
                dataTree.Nodes.Clear();
            }

            else
                dataTree.BindDataOwner(designSurface);
        }

        /// <summary>
        /// Only right clicks are handled. The node under the cursor is selected first, so the menu
        /// handlers, which all read SelectedNode, act on the clicked node rather than on the
        /// previous selection.
        /// </summary>
        void OnTreeMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode node = dataTree.GetNodeAt(e.X, e.Y);
                if (node != null)
                {
                    dataTree.SelectedNode = node;
                    if (PrepareContextMenu(node))
                        contextMenu.Show(this, e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// Returns false, so that no menu is shown, when there is no surface or the node matches no
        /// case. Otherwise it returns true with only the items that fit that node visible.
        /// </summary>
        bool PrepareContextMenu(TreeNode node)
        {
            if (node == null || surface == null)
                return false;

            // Every item is hidden first, so nothing stays visible from the node that was clicked
            // before.
            newConnectionMenuItem.Visible = false;
            cloneConnectionMenuItem.Visible = false;
            editMenuItem.Visible = false;
            deleteMenuItem.Visible = false;
            viewDataMenuItem.Visible = false;
            renameMenuItem.Visible = false;
            newTotalMenuItem.Visible = false;
            newParameterMenuItem.Visible = false;
            relationMenuItem.Visible = false;


            // Node-type tests come before the Name tests for the group nodes, so a typed node
            // never falls through to a group match.
            if (node is ConnectionNode)
            {
                newConnectionMenuItem.Visible = true;
                cloneConnectionMenuItem.Visible = true;
                editMenuItem.Visible = true;
                deleteMenuItem.Visible = true;
            }

            else if (node is DataSourceNode)
            {
                editMenuItem.Visible = true;
                deleteMenuItem.Visible = true;
                viewDataMenuItem.Visible = true;
                renameMenuItem.Visible = true;
                // The same menu item is relabelled per node: one text when it creates a relation
                // from a data source, another when it edits an existing relation.
                relationMenuItem.Text = UiStrings.CK();
                relationMenuItem.Visible = true;
            }

            else if (node is ColumnNode)
            {
                deleteMenuItem.Visible = true;
                renameMenuItem.Visible = true;
                // A column node may hold a JSON table data source. Such a node gets the same view
                // and relation items as a data source node.
                Column dataSource = (node as ColumnNode).GetColumn();
                if (dataSource is FastReport.Data.JsonConnection.JsonTableDataSource)
                {
                    viewDataMenuItem.Visible = true;
                    relationMenuItem.Text = UiStrings.CK();
                    relationMenuItem.Visible = true;
                }
                else
                {
                    viewDataMenuItem.Visible = false;
                }
            }

            else if (node is TotalNode)
            {
                editMenuItem.Visible = true;
                renameMenuItem.Visible = true;
                deleteMenuItem.Visible = true;
            }

            else if (node is ParameterNode)
            {
                editMenuItem.Visible = true;
                renameMenuItem.Visible = true;
                deleteMenuItem.Visible = true;
            }

            else if (node.Name == UiStrings.Ck())
            {
                newConnectionMenuItem.Visible = true;
            }

            else if (node.Name == UiStrings.CL())
            {
                newTotalMenuItem.Visible = true;
            }

            else if (node.Name == UiStrings.Cl())
            {
                newParameterMenuItem.Visible = true;
            }

            else if (node is RelationNode)
            {
                relationMenuItem.Text = UiStrings.CM();
                relationMenuItem.Visible = true;
                renameMenuItem.Visible = true;
                deleteMenuItem.Visible = true;
            }

            else
                return false;

            return true;
        }

        /// <summary>
        /// Deletes the selected object after a Yes/No confirmation. Data sources and ordinary
        /// columns are only disabled (Enabled = false). Calculated columns whose parent is a
        /// TableDataSource are actually removed from Columns. Totals, parameters and relations are
        /// removed from the report dictionary. Connections are passed to surface.RemoveConnection.
        /// </summary>
        void OnDeleteClick(object sender, EventArgs e)
        {
            if (dataTree.SelectedNode == null || surface == null)
                return;

            TreeNode node = dataTree.SelectedNode;

            DialogResult result = MessageBox.Show(
                UiStrings.Cm(), UiStrings.CN(),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question
            );

            if (result == DialogResult.No)
                return;

            try
            {
                if (node is ConnectionNode)
                {
                    ConnectionNode connectionNode = node as ConnectionNode;
                    surface.RemoveConnection(connectionNode.GetConnection());
                }

                else if (node is DataSourceNode)
                {
                    DataSourceNode dataSourceNode = node as DataSourceNode;
                    dataSourceNode.GetTable().Enabled = false;
                    surface.SetModified(UiStrings.Cn());
                }

                else if (node is ColumnNode)
                {
                    ColumnNode columnNode = node as ColumnNode;
                    if (columnNode.GetColumn().Calculated && columnNode.GetColumn().Parent is TableDataSource)
                    {
                        (columnNode.GetColumn().Parent as TableDataSource).Columns.Remove(columnNode.GetColumn());
                    }
                    else
                    {
                        columnNode.GetColumn().Enabled = false;
                    }
                    surface.SetModified(UiStrings.CO());
                }

                else if (node is TotalNode)
                {
                    TotalNode totalNode = node as TotalNode;
                    surface.GetReport().Dictionary.Totals.Remove(totalNode.Total);
                    surface.SetModified(UiStrings.Co());
                }

                else if (node is ParameterNode)
                {
                    ParameterNode parameterNode = node as ParameterNode;
                    surface.GetReport().Dictionary.Parameters.Remove(parameterNode.Parameter);
                    surface.SetModified(UiStrings.CP());
                }

                else if (node is RelationNode)
                {
                    RelationNode relationNode = node as RelationNode;
                    surface.GetReport().Dictionary.Relations.Remove(relationNode.Relation);
                    surface.SetModified(UiStrings.Cp());
                }
            }
            catch (Exception ex)
            {
                SnapHelper.ShowError(ex.Message);
            }

            // Rebinding runs even after an error or when the node matched no case, so the tree is
            // rebuilt from the current dictionary state.
            dataTree.BindDataOwner(surface);
        }

        /// <summary>
        /// Pretty-prints JSON. For example, {"a":1} becomes three lines with "a": 1 indented by two
        /// spaces. Null or whitespace-only input is returned as is. Malformed input is rethrown as
        /// an ArgumentException whose message is a prefix string plus the parser's message, and
        /// OnViewDataClick turns it into an error box.
        /// </summary>
        public static string FormatJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return json;
            try
            {
                var token = JToken.Parse(json);
                return token.ToString(Formatting.Indented);
            }
            catch (JsonReaderException ex)
            {
                throw new System.ArgumentException(
                    UiStrings.CQ() + ex.Message, ex
                );
            }
        }

        /// <summary>
        /// JSON table sources are shown as formatted raw text in a modal text editor. Any other
        /// object goes to the data preview dialog as a TableDataSource.
        /// </summary>
        private void ViewData(object dataObject)
        {
            FastReport.Data.JsonConnection.JsonTableDataSource jsonDataSource = dataObject as FastReport.Data.JsonConnection.JsonTableDataSource;
            if (jsonDataSource != null)
            {
                // Use the current instance from the active report's dictionary when there is one
                FastReport.Report activeReport = surface.GetActiveReport();
                FastReport.Data.JsonConnection.JsonTableDataSource freshDs = activeReport.Dictionary.FindByName(jsonDataSource.Name) as FastReport.Data.JsonConnection.JsonTableDataSource;
                // If the active report has no JSON table source with that name, the instance taken
                // from the tree node is used instead.
                if (freshDs == null) freshDs = jsonDataSource;
                TextEditorForm rraw = new TextEditorForm(FormatJson(freshDs.TableData), true);
                rraw.ShowDialog(this);
            }
            else
            {
                TableDataSource tableDataSource = dataObject as TableDataSource;
                DataPreviewForm dataSourceEditorForm = new DataPreviewForm(surface, tableDataSource);
                dataSourceEditorForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Data source nodes pass their table and column nodes pass their column. Errors, including
        /// those from FormatJson, become an error box.
        /// </summary>
        void OnViewDataClick(object sender, EventArgs e)
        {
            if (dataTree.SelectedNode == null || surface == null)
                return;

            try
            {
                TreeNode selectedNode = dataTree.SelectedNode;
                if (selectedNode is DataSourceNode dataTableGroup)
                {
                    ViewData(dataTableGroup.GetTable());
                }
                else if (selectedNode is ColumnNode dataTableItem)
                {
                    FastReport.Data.Column dataSource = dataTableItem.GetColumn();
                    ViewData(dataSource);
                }
            }
            catch (Exception ex)
            {
                SnapHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Only starts label editing on node kinds that OnAfterLabelEdit knows how to apply. Group
        /// nodes are left alone.
        /// </summary>
        private void OnRenameClick(object sender, System.EventArgs e)
        {
            if (dataTree.SelectedNode == null || surface == null) return;
            TreeNode node = dataTree.SelectedNode;
            if (node is ConnectionNode || node is DataSourceNode || node is ColumnNode || node is TotalNode || node is ParameterNode || node is RelationNode)
            {
                node.BeginEdit();
            }
        }

        /// <summary>
        /// Applies a finished in-place edit. Data sources and columns get the new text as their
        /// Alias. Connections, totals, parameters and relations get it as their Name.
        /// </summary>
        void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (surface == null) return;
            TreeNode node = e.Node;
            // WinForms passes a null Label when the edit ends without a change. A label that, once
            // trimmed, equals UiStrings.d() is also rejected. CancelEdit keeps the old node text
            // in both cases.
            if (e.Label == null || e.Label.Trim() == UiStrings.d())
            {
                e.CancelEdit = true;
                return;
            }

            try
            {
                if (node is ConnectionNode)
                {
                    ConnectionNode connectionNode = node as ConnectionNode;
                    connectionNode.GetConnection().Name = e.Label;
                    surface.SetModified(UiStrings.Cq());
                }

                else if (node is DataSourceNode)
                {
                    DataSourceNode dataSourceNode = node as DataSourceNode;
                    dataSourceNode.GetTable().Alias = e.Label;
                    surface.SetModified(UiStrings.CR());
                }

                else if (node is ColumnNode)
                {
                    ColumnNode columnNode = node as ColumnNode;
                    columnNode.GetColumn().Alias = e.Label;
                    surface.SetModified(UiStrings.Cr());
                }

                else if (node is TotalNode)
                {
                    TotalNode totalNode = node as TotalNode;
                    totalNode.Total.Name = e.Label;
                    surface.SetModified(UiStrings.CS());
                }

                else if (node is ParameterNode)
                {
                    ParameterNode parameterNode = node as ParameterNode;
                    parameterNode.Parameter.Name = e.Label;
                    surface.SetModified(UiStrings.Cs());
                }

                else if (node is RelationNode)
                {
                    RelationNode relationNode = node as RelationNode;
                    relationNode.Relation.Name = e.Label;
                    surface.SetModified(UiStrings.Cs());
                }
            }
            catch (Exception ex)
            {
                SnapHelper.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Forwards the model object behind a node to the active MainForm. Relation nodes, group
        /// nodes and any other node select null. Nothing happens without a MainForm, a node or a
        /// surface.
        /// </summary>
        void SelectNodeObject(TreeNode node)
        {
            MainForm mainForm = SnapHelper.GetActiveForm() as MainForm;
            if (mainForm != null && node != null && surface != null)
            {
                if (node is ConnectionNode)
                {
                    ConnectionNode connectionNode = node as ConnectionNode;
                    mainForm.SelectObject(surface, connectionNode.GetConnection());
                }

                else if (node is DataSourceNode)
                {
                    DataSourceNode dataSourceNode = node as DataSourceNode;
                    mainForm.SelectObject(surface, dataSourceNode.GetTable());
                }

                else if (node is ColumnNode)
                {
                    ColumnNode columnNode = node as ColumnNode;
                    mainForm.SelectObject(surface, columnNode.GetColumn());
                }

                else if (node is ParameterNode)
                {
                    ParameterNode parameterNode = node as ParameterNode;
                    mainForm.SelectObject(surface, parameterNode.Parameter);
                }

                else if (node is TotalNode)
                {
                    TotalNode totalNode = node as TotalNode;
                    mainForm.SelectObject(surface, totalNode.Total);
                }


                else
                    mainForm.SelectObject(surface, null);
            }
        }

        void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            this.SelectNodeObject(e.Node);
        }

        /// <summary>
        /// Re-sends the current selection when the panel is activated, so the main form shows this
        /// panel's object again after focus was elsewhere.
        /// </summary>
        private void OnPanelActivated(object sender, System.EventArgs e)
        {

            this.SelectNodeObject(dataTree.SelectedNode);
        }

        private void OnNewConnectionClick(object sender, EventArgs e)
        {
            MainForm mainForm = SnapHelper.GetActiveForm() as MainForm;
            if (mainForm != null && surface != null)
            {
                mainForm.NewConnection(surface);
            }

        }

        /// <summary>
        /// Calls Clone on the selected connection, marks the surface modified and rebinds the tree.
        /// It then finds the top-level group node by name (non-recursive search) and selects that
        /// group's last child, if the group has any children.
        /// </summary>
        private void OnCloneConnectionClick(object sender, EventArgs e)
        {
            MainForm mainForm = SnapHelper.GetActiveForm() as MainForm;
            TreeNode node = dataTree.SelectedNode;

            if (mainForm != null && node != null && surface != null)
            {
                if (node is ConnectionNode)
                {
                    ConnectionNode connectionNode = node as ConnectionNode;
                    connectionNode.GetConnection().Clone();
                    surface.SetModified(UiStrings.ca());

                    dataTree.BindDataOwner(surface);

                    TreeNode[] found = dataTree.Nodes.Find(UiStrings.Ck(), false);
                    if (found != null && found.Length != 0)
                    {
                        TreeNode connectionsNode = found[0];
                        if (connectionsNode.Nodes.Count > 0)
                            dataTree.SelectedNode = connectionsNode.LastNode;
                    }
                }
            }
        }

        /// <summary>
        /// Also reached by double-click. Each node kind opens its own modal editor, and the tree is
        /// rebound and the surface marked modified only when that editor returns OK.
        /// </summary>
        private void OnEditClick(object sender, EventArgs e)
        {
            MainForm mainForm = SnapHelper.GetActiveForm() as MainForm;
            TreeNode node = dataTree.SelectedNode;

            if (node is ConnectionNode)
            {
                ConnectionNode connectionNode = node as ConnectionNode;
                mainForm.EditConnection(surface, connectionNode.GetConnection());
            }

            else if (node is DataSourceNode)
            {
                DataSourceNode dataSourceNode = node as DataSourceNode;

                // Data sources whose GetSourceKind value is 2 use DataSourceEditorDialog. All
                // other kinds use DataSourceEditorForm.
                int kind = DataSourceNode.GetSourceKind(dataSourceNode.GetTable());
                if (kind == 2)
                {
                    using (DataSourceEditorDialog cds = new DataSourceEditorDialog(dataSourceNode.GetTable()))
                    {
                        if (cds.ShowDialog() == DialogResult.OK)
                        {
                            dataTree.BindDataOwner(surface);
                            surface.SetModified(UiStrings.CT());
                        }
                    }
                }
                else
                {
                    DataSourceEditorForm tableParamDlg = new DataSourceEditorForm(dataSourceNode.GetTable());
                    if (tableParamDlg.ShowDialog(this) == DialogResult.OK)
                    {
                        dataTree.BindDataOwner(surface);
                        surface.SetModified(UiStrings.CT());
                    }
                }
            }

            else if (node is TotalNode)
            {
                if (surface == null)
                    return;
                TotalNode totalNode = node as TotalNode;
                TotalEditorForm ddTotal = new TotalEditorForm(surface, totalNode.Total);
                if (ddTotal.ShowDialog(this) == DialogResult.OK)
                {
                    dataTree.BindDataOwner(surface);
                    surface.SetModified(UiStrings.Ct());
                }
            }

            else if (node is ParameterNode)
            {
                if (surface == null)
                    return;
                ParameterNode parameterNode = node as ParameterNode;
                // The parameter's current value seeds the dialog, and on OK the edited value is
                // written back before the tree is rebuilt.
                ParameterEditorForm paramDlg = new ParameterEditorForm(parameterNode.Parameter, parameterNode.Parameter.Value);
                if (paramDlg.ShowDialog(this) == DialogResult.OK)
                {
                    parameterNode.Parameter.Value = paramDlg.Value;
                    dataTree.BindDataOwner(surface);
                    surface.SetModified(UiStrings.CU());
                }
            }
        }

        /// <summary>
        /// Tries the prefix followed by 1, 2, 3 and so on, and returns the first name not found
        /// among the report's parameters. If the prefix with 1 and with 2 already exist, it returns
        /// the prefix with 3. The fallback after the loop is only reached once every number up to
        /// int.MaxValue - 1 is taken.
        /// </summary>
        string GetUniqueParameterName()
        {
            for (Int32 i = 1; i < int.MaxValue; i++)
            {
                string s = UiStrings.Cu() + i.ToString();
                Parameter par = surface.GetReport().Dictionary.Parameters.FindByName(s);
                if (par == null)
                    return s;
            }
            return UiStrings.CV();
        }

        private void OnNewParameterClick(object sender, EventArgs e)
        {
            TreeNode node = dataTree.SelectedNode;
            // Parameters are only added when the selected node is the parameter group node,
            // matched by Name.
            if (node.Name == UiStrings.Cl())
            {
                Parameter par = new Parameter(GetUniqueParameterName());
                // The new parameter is linked to the report before it is added to the dictionary
                // and the tree is rebuilt.
                par.SetReport(surface.GetReport());
                surface.GetReport().Dictionary.Parameters.Add(par);
                dataTree.BindDataOwner(surface);
                surface.SetModified(UiStrings.Cv());
            }
        }

        /// <summary>
        /// TotalEditorForm is built with only the surface, so it edits a new total. The tree is
        /// refreshed only on OK.
        /// </summary>
        private void OnNewTotalClick(object sender, EventArgs e)
        {
            if (surface == null)
                return;

            TotalEditorForm ddTotal = new TotalEditorForm(surface);
            if (ddTotal.ShowDialog(this) == DialogResult.OK)
            {
                dataTree.BindDataOwner(surface);
                surface.SetModified(UiStrings.CW());
            }

        }

        /// <summary>
        /// Starts a copy drag with the dragged tree node as the data, for drop targets elsewhere in
        /// the designer.
        /// </summary>
        void OnItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item, DragDropEffects.Copy);
        }

        public bool IsActive()
        {
            return active;
        }

        private void OnTreeEnter(object sender, EventArgs e)
        {
            // Without an active MainForm the flag is not set. With one, the command state is
            // refreshed right after the tree gains focus.
            MainForm mainForm = SnapHelper.GetActiveForm() as MainForm;
            if (mainForm == null) return;
            active = true;
            mainForm.UpdateCommands();
        }

        private void OnTreeLeave(object sender, EventArgs e)
        {
            active = false;
        }

        private void OnTreeDoubleClick(object sender, EventArgs e)
        {
            this.OnEditClick(null, new EventArgs());
        }

        /// <summary>
        /// Key that the docking library stores for this panel when it saves the layout and matches
        /// when it restores it.
        /// </summary>
        protected override string GetPersistString()
        {
            return UiStrings.Cw();
        }

        /// <summary>
        /// An existing relation is edited directly. A data source or JSON-column node opens the
        /// editor for a new relation starting from that table. Any other node opens it with neither
        /// a relation nor a table. Each dialog is disposed by its using block, and the tree is
        /// rebound on OK.
        /// </summary>
        private void OnRelationClick(object sender, EventArgs e)
        {
            TreeNode node = dataTree.SelectedNode;
            if (node is RelationNode)
            {
                Relation rel = (node as RelationNode).Relation;
                using (RelationEditorDialog relForm = new RelationEditorDialog(surface, rel, null))
                {
                    if (relForm.ShowDialog() == DialogResult.OK)
                    {
                        dataTree.BindDataOwner(surface);
                    }
                }
            }
            else if (node is DataSourceNode)
            {
                DataSourceNode tgnode = node as DataSourceNode;
                using (RelationEditorDialog relForm = new RelationEditorDialog(surface, null, tgnode.GetTable()))
                {
                    if (relForm.ShowDialog() == DialogResult.OK)
                    {
                        dataTree.BindDataOwner(surface);
                    }
                }
            }
            else if (node is ColumnNode && (node as ColumnNode).GetColumn() is FastReport.Data.JsonConnection.JsonTableDataSource)
            {
                FastReport.Data.JsonConnection.JsonTableDataSource tgnode = (node as ColumnNode).GetColumn() as FastReport.Data.JsonConnection.JsonTableDataSource;
                using (RelationEditorDialog relForm = new RelationEditorDialog(surface, null, tgnode))
                {
                    if (relForm.ShowDialog() == DialogResult.OK)
                    {
                        dataTree.BindDataOwner(surface);
                    }
                }
            }
            else
                using (RelationEditorDialog relForm = new RelationEditorDialog(surface, null, null))
                {
                    if (relForm.ShowDialog() == DialogResult.OK)
                    {
                        dataTree.BindDataOwner(surface);
                    }
                }
        }

        /// <summary>
        /// Disposes the container that owns the context menu before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu and the tree, and wires all event handlers. The tree starts with
        /// two placeholder root nodes, one of which has a child, before SetReport2 runs. Label
        /// editing is enabled here, which the rename and label-edit handlers depend on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TreeNode treeNode1 = new TreeNode(UiStrings.CX());
            TreeNode treeNode2 = new TreeNode(UiStrings.Cx(), new TreeNode[] { treeNode1 });
            TreeNode treeNode3 = new TreeNode(UiStrings.CY());
            contextMenu = new ContextMenuStrip(components);
            newConnectionMenuItem = new ToolStripMenuItem();
            cloneConnectionMenuItem = new ToolStripMenuItem();
            newTotalMenuItem = new ToolStripMenuItem();
            newParameterMenuItem = new ToolStripMenuItem();
            relationMenuItem = new ToolStripMenuItem();
            viewDataMenuItem = new ToolStripMenuItem();
            editMenuItem = new ToolStripMenuItem();
            renameMenuItem = new ToolStripMenuItem();
            deleteMenuItem = new ToolStripMenuItem();
            dataTree = new DataSourceTreeView();
            contextMenu.SuspendLayout();
            this.SuspendLayout();
            //
            // contextMenu
            //
            contextMenu.Items.AddRange(new ToolStripItem[] { newConnectionMenuItem, cloneConnectionMenuItem, newTotalMenuItem, newParameterMenuItem, viewDataMenuItem, editMenuItem, relationMenuItem, renameMenuItem, deleteMenuItem });
            contextMenu.Name = UiStrings.Cy();
            contextMenu.Size = new Size(195, 224);
            //
            // newConnectionMenuItem
            //
            newConnectionMenuItem.Name = UiStrings.CZ();
            newConnectionMenuItem.Size = new Size(194, 22);
            newConnectionMenuItem.Text = UiStrings.Cz();
            newConnectionMenuItem.Click += new EventHandler(this.OnNewConnectionClick);
            //
            // cloneConnectionMenuItem
            //
            cloneConnectionMenuItem.Name = UiStrings.cA();
            cloneConnectionMenuItem.Size = new Size(194, 22);
            cloneConnectionMenuItem.Text = UiStrings.ca();
            cloneConnectionMenuItem.Click += new EventHandler(this.OnCloneConnectionClick);
            //
            // newTotalMenuItem
            //
            newTotalMenuItem.Name = UiStrings.cB();
            newTotalMenuItem.Size = new Size(194, 22);
            newTotalMenuItem.Text = UiStrings.CW();
            newTotalMenuItem.Click += new EventHandler(this.OnNewTotalClick);
            //
            // newParameterMenuItem
            //
            newParameterMenuItem.Name = UiStrings.cb();
            newParameterMenuItem.Size = new Size(194, 22);
            newParameterMenuItem.Text = UiStrings.Cv();
            newParameterMenuItem.Click += new EventHandler(this.OnNewParameterClick);
            //
            // relationMenuItem
            //
            relationMenuItem.Name = UiStrings.cC();
            relationMenuItem.Size = new Size(194, 22);
            relationMenuItem.Text = UiStrings.CK();
            relationMenuItem.Click += new EventHandler(this.OnRelationClick);
            //
            // viewDataMenuItem
            //
            viewDataMenuItem.Name = UiStrings.cc();
            viewDataMenuItem.Size = new Size(194, 22);
            viewDataMenuItem.Text = UiStrings.cD();
            viewDataMenuItem.Click += new EventHandler(this.OnViewDataClick);
            //
            // editMenuItem
            //
            editMenuItem.Name = UiStrings.cd();
            editMenuItem.Size = new Size(194, 22);
            editMenuItem.Text = UiStrings.cE();
            editMenuItem.Click += new EventHandler(this.OnEditClick);
            //
            // renameMenuItem
            //
            renameMenuItem.Name = UiStrings.ce();
            renameMenuItem.Size = new Size(194, 22);
            renameMenuItem.Text = UiStrings.cF();
            renameMenuItem.Click += new EventHandler(this.OnRenameClick);
            //
            // deleteMenuItem
            //
            deleteMenuItem.Name = UiStrings.cf();
            deleteMenuItem.Size = new Size(194, 22);
            deleteMenuItem.Text = UiStrings.CN();
            deleteMenuItem.Click += new EventHandler(this.OnDeleteClick);
            //
            // dataTree
            //
            dataTree.Dock = DockStyle.Fill;
            dataTree.ImageIndex = 0;
            dataTree.ItemMouseClickEvent = null;
            dataTree.LabelEdit = true;
            dataTree.Location = new Point(0, 0);
            dataTree.Margin = new Padding(4, 3, 4, 3);
            dataTree.Name = UiStrings.cG();
            treeNode1.Name = UiStrings.cg();
            treeNode1.Text = UiStrings.CX();
            treeNode2.Name = UiStrings.cH();
            treeNode2.Text = UiStrings.Cx();
            treeNode3.Name = UiStrings.ch();
            treeNode3.Text = UiStrings.CY();
            dataTree.Nodes.AddRange(new TreeNode[] { treeNode2, treeNode3 });
            dataTree.SelectedImageIndex = 0;
            dataTree.SetShowTables(true);
            dataTree.SetShowLeafColumns(true);
            dataTree.ShowNodeToolTips = true;
            dataTree.SetShowPlaceholder(false);
            dataTree.SetShowParameters(true);
            dataTree.SetShowRelations(true);
            dataTree.SetShowSystemVariables(true);
            dataTree.SetShowTotals(true);
            dataTree.Size = new Size(346, 530);
            dataTree.TabIndex = 0;
            dataTree.AfterLabelEdit += new NodeLabelEditEventHandler(this.OnAfterLabelEdit);
            dataTree.ItemDrag += new ItemDragEventHandler(this.OnItemDrag);
            dataTree.AfterSelect += new TreeViewEventHandler(this.OnAfterSelect);
            dataTree.DoubleClick += new EventHandler(this.OnTreeDoubleClick);
            dataTree.Enter += new EventHandler(this.OnTreeEnter);
            dataTree.Leave += new EventHandler(this.OnTreeLeave);
            dataTree.MouseClick += new MouseEventHandler(this.OnTreeMouseClick);
            //
            // DictionaryPanel
            //
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(346, 530);
            this.Controls.Add(dataTree);
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = UiStrings.cI();
            this.Text = UiStrings.ci();
            this.Activated += new EventHandler(this.OnPanelActivated);
            contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
