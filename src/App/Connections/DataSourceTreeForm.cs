/*
 * Shows a data connection's tables, procedures and queries as a checkable tree, and lets the user
 * enable them, load their schemas and add or edit SQL queries. A node whose only child is a
 * NoDataNode is filled on first check or expand through TreeView_LoadNode. For a group node, that
 * work runs on a worker thread and comes back through UpdateGroupNode. When a load fails or a
 * dialog is cancelled, TreeView_LoadNode sets _updateCancel, and the next AfterCheck or
 * AfterExpand undoes the user's action and clears the flag. Connection must be set before the
 * control loads.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Designer;
using App.Export;
using Dialogs;
using FastReport.Data;
using Resources;

namespace App.Connections
{
  partial class DataSourceTreeForm : ObservableUserControl
  {
    #region Private Fields
    /// <summary>
    /// Connection whose sources are shown and changed; every handler reaches it through the
    /// Connection property.
    /// </summary>
    private DataConnectionBase _conn;
    /// <summary>
    /// Set by TreeView_LoadNode when loading a node failed or its dialog was cancelled; the next
    /// AfterCheck or AfterExpand clears it and then unchecks or collapses that node.
    /// </summary>
    private bool _updateCancel = false;
    /// <summary>
    /// True while AfterCheck resets a check itself, so BeforeCheck does not try to load the node
    /// again and AfterSelect returns early.
    /// </summary>
    private bool _syncCheck = false;
    #endregion    // Private Fields

    #region Public Properties
    public DataConnectionBase Connection { get => _conn; set => _conn = value; }

    #endregion  // Public Properties

    #region Public Constructors
    /// <summary>
    /// Leaves Connection unset; it has to be assigned before the Load event, which reads it.
    /// </summary>
    public DataSourceTreeForm()
    {
      InitializeComponent();
      BackColor = SnapHelper.ControlColor;
      lbError.Text = string.Empty;
    }

    public DataSourceTreeForm(DataConnectionBase conn)
    {
      InitializeComponent();
      lbError.Text = string.Empty;
      BackColor = SnapHelper.ControlColor;

      Connection = conn;

      // The new-query button is offered only for connections that can hold procedures or are SQL
      // based.
      if (Connection.CanContainProcedures || Connection.IsSqlBased)
        btnQuery.Visible = true;
      else
        btnQuery.Visible = false;
    }

    #endregion  // Public Constructors

    #region Private Methods

    /// <summary>
    /// Rebuilds the tree with every group kind; when there is a single root, the whole tree is
    /// expanded.
    /// </summary>
    private async void DataSourceTreeForm_Load(object sender, EventArgs e)
    {
      tView.LoadConnection(Connection, DataSourceTreeView.GroupNode.GroupKind.All);
      if (tView.Nodes.Count == 1)
        tView.ExpandAll();
    }

    /// <summary>
    /// If the load behind this check failed, reverts the node to unchecked; otherwise passes the
    /// new check state to the column or data source the node stands for.
    /// </summary>
    private void TView_AfterCheck(object sender, TreeViewEventArgs e)
    {
      if (_updateCancel)
      {
        _updateCancel = false;
        _syncCheck = true;
        try
        {
          // This assignment raises BeforeCheck and AfterCheck again; _updateCancel is already
          // cleared, so the nested AfterCheck takes the else branch with Checked false.
          e.Node.Checked = false;
        }
        catch (Exception ex)
        {
          SnapHelper.LogError(ex);
        }
        finally
        {
          _syncCheck = false;
        }
      }
      else
      {
        if (e.Node is DataSourceTreeView.ColumnNode nodeColl)
          nodeColl.SetColumnEnabled(e.Node.Checked);
        else if (e.Node is DataSourceTreeView.DataSourceNode nodeObj)
          nodeObj.SetSourceEnabled(e.Node.Checked);
      }
    }

    /// <summary>
    /// A single NoDataNode child marks a node that is not filled yet; it is loaded before the check
    /// takes effect.
    /// </summary>
    private void TView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
    {
      if (_syncCheck) return;
      if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0] is DataSourceTreeView.NoDataNode)
      {
        TreeView_LoadNode(e.Node);
      }
    }

    private async void TView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
      if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0] is DataSourceTreeView.NoDataNode)
      {
        TreeView_LoadNode(e.Node);
      }
    }

    /// <summary>
    /// Collapses a node whose load failed or was cancelled during BeforeExpand, and clears the
    /// flag.
    /// </summary>
    private void TView_AfterExpand(object sender, TreeViewEventArgs e)
    {
      if (_updateCancel)
      {
        _updateCancel = false;
        e.Node.Collapse();
      }
    }

    /// <summary>
    /// Adds a source for each table that has none yet; queries and tables already set up stay.
    /// </summary>
    private void BtnAddAll_Click(object sender, EventArgs e)
    {
      Connection.CreateAllTables();
      tView.LoadConnection(Connection, DataSourceTreeView.GroupNode.GroupKind.All);
      tView.ExpandAll();
    }

    public int GetCheckedItemCount() => tView.CountChecked();

    public void RefreshTree() => tView.CommitChanges();

    /// <summary>
    /// Fills a node on demand. A procedure without parameters gets its schema read at once and is
    /// removed from the connection if that fails. A procedure with parameters first goes through
    /// the source editor dialog. Any other node loses its children; a group node is then reloaded
    /// asynchronously, and a data source node gets its columns from a fresh schema.
    /// </summary>
    private async void TreeView_LoadNode(TreeNode treeNode)
    {
      DataSourceTreeView.DataSourceNode sourceNode = treeNode as DataSourceTreeView.DataSourceNode;
      if (sourceNode != null && sourceNode.GetTable() is ProcedureDataSource)
      {
        ProcedureDataSource procedure = sourceNode.GetTable() as ProcedureDataSource;
        // The procedure is tied to this form's connection before any schema is read.
        procedure.Connection = Connection;
        if (procedure.Parameters.Count == 0)
        {
          try
          {
            procedure.InitSchema();
            tView.LoadColumns(procedure, sourceNode);
          }
          catch (Exception ex)
          {
            Connection.DeleteTable(procedure);
            SnapHelper.ShowMessage(UiStrings.ProcedureErrorPrefix() + procedure.SelectCommand + UiStrings.ProcedureErrorSeparator() + ex.Message);
            // Makes the pending AfterCheck or AfterExpand undo the user's action on this node.
            _updateCancel = true;
          }
          return;
        }

        using (DataSourceEditorDialog frm = new DataSourceEditorDialog(procedure))
        {
          if (frm.ShowDialog() == DialogResult.OK)
          {
            try
            {
              procedure.InitSchema();
              tView.LoadColumns(procedure, sourceNode);
            }
            catch (Exception ex)
            {
              SnapHelper.ShowMessage(UiStrings.ProcedureErrorPrefix() + procedure.SelectCommand + UiStrings.ProcedureErrorSeparator() + ex.Message);
              _updateCancel = true;
            }
          }
          else
            _updateCancel = true;
        }
        return;
      }

      // Drops the NoDataNode marker, or any old children, before the real content is loaded.
      treeNode.Nodes.Clear();
      if (treeNode is DataSourceTreeView.GroupNode groupNode)
      {
        try
        {
          // The label shows progress while the worker runs; UpdateGroupNode later empties it or
          // shows the error.
          lbError.Text = UiStrings.LoadingText();
          await LoadGroupNodeAsync(groupNode);
        }
        catch (Exception ex)
        {
          lbError.Text = UiStrings.LoadErrorPrefix() + ex.Message;
        }
      }
      else if (treeNode is DataSourceTreeView.DataSourceNode dataNode)
      {
        try
        {
          dataNode.GetTable().InitSchema();
          tView.LoadColumns(dataNode.GetTable(), dataNode);
        }
        catch (Exception ex)
        {
          SnapHelper.ShowMessage(ex.Message);
        }
      }
    }

    /// <summary>
    /// Creates all procedures or all tables off the UI thread, depending on the group kind; other
    /// kinds only reload. Errors from the creation calls are ignored, so the tree is reloaded in
    /// either case.
    /// </summary>
    private async Task LoadGroupNodeAsync(DataSourceTreeView.GroupNode node)
    {
      await Task.Run(() =>
      {
        try
        {
          if (node.GetKind() == DataSourceTreeView.GroupNode.GroupKind.Procedures)
          {
            try
            {
              Connection.CreateAllProcedures();
            }
            catch { }
          }
          else if (node.GetKind() == DataSourceTreeView.GroupNode.GroupKind.Plain)
          {
            try
            {
              Connection.CreateAllTables();
            }
            catch { }
          }
          UpdateGroupNode(node, true, UiStrings.DefaultText());
        }
        catch (Exception ex)
        {
          UpdateGroupNode(node, false, ex.Message);
        }
      });
    }

    /// <summary>
    /// Called from the worker thread, so it first re-invokes itself on the UI thread. On success it
    /// reloads and expands the group kind; otherwise it shows the message in the label.
    /// </summary>
    private void UpdateGroupNode(DataSourceTreeView.GroupNode node, bool success, string message)
    {
      if (InvokeRequired)
      {
        Invoke(new Action<DataSourceTreeView.GroupNode, bool, string>(UpdateGroupNode), new object[] { node, success, message });
      }
      else if (success)
      {
        tView.LoadConnection(Connection, node.GetKind());
        node.Expand();
        lbError.Text = string.Empty;
      }
      else
      {
        lbError.Text = message;
      }
    }

    /// <summary>
    /// Returns the top-level group node of the given kind, or null when the tree has none.
    /// </summary>
    private DataSourceTreeView.GroupNode GetRootParent(DataSourceTreeView.GroupNode.GroupKind kind)
    {
      foreach (TreeNode node in tView.Nodes)
      {
        if (node is DataSourceTreeView.GroupNode groupNode && groupNode.GetKind() == kind)
          return groupNode;
      }
      return null;
    }

    #region Sql

    /// <summary>
    /// Creates a query source with a name and alias unique in the report dictionary and opens the
    /// SQL designer on it. On OK the Sql group is reloaded so the source appears; otherwise the
    /// source is disposed. Does nothing when there is no Sql group.
    /// </summary>
    private void BtnReg_Click(object sender, EventArgs e)
    {
      TreeNode n = GetRootParent(DataSourceTreeView.GroupNode.GroupKind.Sql);
      if (n == null) return;

      TableDataSource cmd = new TableDataSource();
      cmd.Name = Connection.Report.Dictionary.CreateUniqueName(nameof(TableDataSource));
      cmd.Alias = Connection.Report.Dictionary.CreateUniqueAlias(cmd.Alias);
      cmd.Connection = Connection;
      using (FrmSqlQueryDesigner frm = new FrmSqlQueryDesigner(cmd))
      {
        if (frm.ShowDialog() == DialogResult.OK)
        {
          TreeView_LoadNode(n);
        }
        else
          cmd.Dispose();
      }
    }

    /// <summary>
    /// The edit button is shown only while a source of kind 2 is selected; selecting a non-source
    /// node leaves the button as it was.
    /// </summary>
    private void TView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      if (_syncCheck) return;
      if (e.Node is DataSourceTreeView.DataSourceNode)
      {
        if (DataSourceTreeView.DataSourceNode.GetSourceKind((e.Node as DataSourceTreeView.DataSourceNode).GetTable()) == 2)// Query
          btnQueryEdit.Visible = true;
        else
          btnQueryEdit.Visible = false;
      }
    }

    /// <summary>
    /// Reopens the SQL designer for the selected kind 2 source and reloads that node when the
    /// dialog is accepted.
    /// </summary>
    private void BtnEdit_Click(object sender, EventArgs e)
    {
      DataSourceTreeView.DataSourceNode nodeObj = tView.SelectedNode as DataSourceTreeView.DataSourceNode;

      if (nodeObj != null)
      {
        if (DataSourceTreeView.DataSourceNode.GetSourceKind(nodeObj.GetTable()) == 2)// Sql
        {
          using (FrmSqlQueryDesigner frm = new FrmSqlQueryDesigner(nodeObj.GetTable()))
          {
            if (frm.ShowDialog() == DialogResult.OK)
            {
              TreeView_LoadNode(nodeObj);
            }
          }
        }
      }
    }
    #endregion    // Sql

    #endregion  // Private Methods

  }
}
