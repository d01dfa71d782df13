using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Designer;
using App.Export;
using Dialogs;
using Resources;

namespace App.Connections
{
	internal partial class ConnectionEditor : ObservableUserControl
	{
		private FastReport.Data.DataConnectionBase selectedConnection;

		private FastReport.Data.DataConnectionBase editedConnection;

		private TextBox connectionStringTextBox;

		private Label connectionStringLabel;

		private ActionButton editButton;

		private ActionButton addButton;

		private ImageList imageList;

		private DataSourceTreeView connectionsTreeView;

		private ActionButton deleteButton;

		private ContextMenuStrip addMenu;

		private ToolStripMenuItem newConnectionMenuItem;

		private ToolStripSeparator historySeparator;

		private ActionButton renameButton;

		public new FastReport.Data.DataConnectionBase OnChanged()
		{
			return selectedConnection;
		}

		private FastReport.Report report = null;
		private IContainer components = null;

		public ConnectionEditor(FastReport.Report report)
		{
			this.InitializeComponent();
			this.editedConnection = null;
			this.selectedConnection = null;
			base.BackColor = SnapHelper.BackgroundColor;
			this.report = report;
		}

		public ConnectionEditor(FastReport.Report report, FastReport.Data.DataConnectionBase connection)
		{
			this.InitializeComponent();
			this.editedConnection = null;
			this.selectedConnection = connection;
			base.BackColor = SnapHelper.BackgroundColor;
			this.report = report;
		}

		private void AddNewConnection()
		{
			ConnectionChooserForm connectionChooser = new ConnectionChooserForm();
			if (DialogResult.OK == connectionChooser.ShowDialog(this))
			{
				FastReport.Data.DataConnectionBase connection = connectionChooser.Connection;
				this.AddConnection(connection.GetType().Name, connection.ConnectionString);
			}
		}

		private bool AddToReport(FastReport.Data.DataConnectionBase connection)
		{
			if (!report.Dictionary.Connections.Contains(connection))
			{
				report.Dictionary.Connections.Add(connection);
				return true;
			}
			return false;
		}

		private void AddConnection(string type, string connectionString)
		{
			FastReport.Data.DataConnectionBase dataConnectionBase = SnapHelper.CreateConnection(type, connectionString);
			dataConnectionBase.SetReport(report);
			dataConnectionBase.CreateUniqueName();
			SnapHelper.GetEditorContext().AddConnection(dataConnectionBase.GetType().Name, dataConnectionBase.ConnectionString);
			TreeNode parentNode = connectionsTreeView.FindRootNode();
			DataSourceTreeView.ConnectionNode item = new DataSourceTreeView.ConnectionNode(dataConnectionBase);
			parentNode.Nodes.Add(item);
			this.selectedConnection = dataConnectionBase;
			this.AddToReport(dataConnectionBase);
			base.OnChanged();
			connectionsTreeView.SelectedNode = item;
			item.BeginEdit();
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			this.addMenu.Show(this.addButton, new Point(0, this.addButton.Height));
		}

		private string GetDisplayConnectionString(string type, string connectionString)
		{
			FastReport.Data.DataConnectionBase dataConnectionBase = SnapHelper.CreateConnection(type, connectionString);
			string text = dataConnectionBase.GetVisibleConnectionString();
			text = text.Replace('\n', ' ').Replace('\r', ' ');
			if (text.Length > 100)
			{
				text = text.Substring(0, 100) + UiStrings.abh();
			}
			return text;
		}

		private void ConnectionEditor_Load(object sender, EventArgs e)
		{
			connectionsTreeView.LoadReport(report);
			connectionsTreeView.ExpandAll();
			List<EditorContext.ConnectionInfo> list = SnapHelper.GetEditorContext().GetConnectionHistory();
			historySeparator.Visible = list.Count > 0;
			int num = 1;
			foreach (EditorContext.ConnectionInfo item in list)
			{
				ConnectionMenuItem menuItem = new ConnectionMenuItem();
				menuItem.Name = UiStrings.abI() + num;
				menuItem.Text = this.GetDisplayConnectionString(item.GetConnectionType(), item.GetConnectionString());
				menuItem.SetConnectionName(item.GetConnectionType());
				menuItem.SetConnectionString(item.GetConnectionString());
				menuItem.Click += new EventHandler(this.historyMenuItem_Click);
				addMenu.Items.Add(menuItem);
				num++;
			}
			if (this.selectedConnection == null)
			{
				return;
			}
			TreeNode treeNode = connectionsTreeView.FindRootNode();
			foreach (object node in treeNode.Nodes)
			{
				if (node is DataSourceTreeView.ConnectionNode connectionNode && connectionNode.GetConnection().ConnectionString == this.selectedConnection.ConnectionString)
				{
					connectionsTreeView.SelectedNode = connectionNode;
					break;
				}
			}
		}

		private bool ReplaceConnection(FastReport.Data.DataConnectionBase oldConnection, FastReport.Data.DataConnectionBase newConnection, ref bool connectionEdited)
		{
			if (!report.Dictionary.Connections.Contains(oldConnection))
			{
				return false;
			}
			for (int i = 0; i < report.Dictionary.Connections.Count; i++)
			{
				if (report.Dictionary.Connections[i] == oldConnection)
				{
					if (oldConnection.GetType() == newConnection.GetType())
					{
						report.Dictionary.Connections[i].ConnectionString = newConnection.ConnectionString;
						connectionEdited = true;
					}
					else
					{
						newConnection.Name = oldConnection.Name;
						newConnection.Alias = oldConnection.Alias;
						report.Dictionary.Connections[i] = newConnection;
						connectionEdited = false;
					}
					return true;
				}
			}
			return false;
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			if (this.selectedConnection == null)
			{
				return;
			}
			ConnectionChooserForm connectionChooser = new ConnectionChooserForm(this.selectedConnection);
			if (DialogResult.OK == connectionChooser.ShowDialog(this) && connectionChooser.Connection != null)
			{
				EditorContext.ConnectionInfo connectionInfo = SnapHelper.GetEditorContext().FindConnection(this.selectedConnection.ConnectionString);
				if (connectionInfo != null)
				{
					connectionInfo.SetConnectionString(connectionChooser.Connection.ConnectionString);
					SnapHelper.GetEditorContext().UpdateConnection(connectionInfo);
				}
				bool connectionEdited = false;
				if (this.ReplaceConnection(this.selectedConnection, connectionChooser.Connection, ref connectionEdited))
				{
					connectionStringTextBox.Text = connectionChooser.Connection.GetVisibleConnectionString();
					if (!connectionEdited)
					{
						this.selectedConnection = connectionChooser.Connection;
						if (connectionsTreeView.SelectedNode is DataSourceTreeView.ConnectionNode connectionNode)
						{
							connectionNode.SetConnection(connectionChooser.Connection);
						}
					}
					base.OnChanged();
				}
			}
		}

		private void connectionsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (connectionsTreeView.SelectedNode is DataSourceTreeView.ConnectionNode connectionNode)
			{
				connectionStringTextBox.Text = connectionNode.GetConnection().GetVisibleConnectionString();
				this.selectedConnection = connectionNode.GetConnection();
				editButton.Enabled = true;
				renameButton.Enabled = true;
				deleteButton.Enabled = true;
			}
			else
			{
				connectionStringTextBox.Text = UiStrings.d();
				this.selectedConnection = null;
				editButton.Enabled = false;
				renameButton.Enabled = false;
				deleteButton.Enabled = false;
			}
			base.OnChanged();
		}

		private void newConnectionMenuItem_Click(object sender, EventArgs e)
		{
			this.AddNewConnection();
		}

		private void historyMenuItem_Click(object sender, EventArgs e)
		{
			if (sender is not ConnectionMenuItem menuItem)
			{
				throw new Exception(UiStrings.abi());
			}
			this.AddConnection(menuItem.GetConnectionName(), menuItem.GetConnectionString());
		}

		private void connectionsTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Label != null && e.Node is DataSourceTreeView.ConnectionNode connectionNode)
			{
				connectionNode.GetConnection().Name = e.Label;
			}
		}

		private void renameButton_Click(object sender, EventArgs e)
		{
			connectionsTreeView.SelectedNode?.BeginEdit();
		}

		private bool RemoveFromReport(FastReport.Data.DataConnectionBase connection)
		{
			if (report.Dictionary.Connections.IndexOf(connection) < 0)
			{
				throw new Exception(UiStrings.Ds());
			}
			report.Dictionary.Connections.Remove(connection);
			return true;
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			if (connectionsTreeView.SelectedNode is DataSourceTreeView.ConnectionNode connectionNode)
			{
				this.RemoveFromReport(connectionNode.GetConnection());
				TreeNode treeNode = connectionsTreeView.FindRootNode();
				treeNode?.Nodes.Remove(connectionNode);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectionEditor));
			this.connectionStringTextBox = new TextBox();
			this.connectionStringLabel = new Label();
			this.editButton = new ActionButton();
			this.addButton = new ActionButton();
			this.imageList = new ImageList(this.components);
			this.connectionsTreeView = new DataSourceTreeView();
			this.deleteButton = new ActionButton();
			this.addMenu = new ContextMenuStrip(this.components);
			this.newConnectionMenuItem = new ToolStripMenuItem();
			this.historySeparator = new ToolStripSeparator();
			this.renameButton = new ActionButton();
			this.addMenu.SuspendLayout();
			this.SuspendLayout();
			this.connectionStringTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.connectionStringTextBox.Location = new Point(3, 209);
			this.connectionStringTextBox.Margin = new Padding(4, 3, 4, 3);
			this.connectionStringTextBox.Multiline = true;
			this.connectionStringTextBox.Name = UiStrings.abJ();
			this.connectionStringTextBox.ReadOnly = true;
			this.connectionStringTextBox.ScrollBars = ScrollBars.Vertical;
			this.connectionStringTextBox.Size = new Size(649, 184);
			this.connectionStringTextBox.TabIndex = 6;
			this.connectionStringLabel.AutoSize = true;
			this.connectionStringLabel.Location = new Point(-1, 190);
			this.connectionStringLabel.Margin = new Padding(4, 0, 4, 0);
			this.connectionStringLabel.Name = UiStrings.KD();
			this.connectionStringLabel.Size = new Size(106, 15);
			this.connectionStringLabel.TabIndex = 5;
			this.connectionStringLabel.Text = UiStrings.abj();
			this.editButton.Enabled = false;
			this.editButton.SetToolTipText(UiStrings.Bn());
			this.editButton.Image = (Image)resources.GetObject(UiStrings.abK());
			this.editButton.Location = new Point(116, 3);
			this.editButton.Margin = new Padding(4, 3, 4, 3);
			this.editButton.Name = UiStrings.abk();
			this.editButton.Size = new Size(106, 35);
			this.editButton.TabIndex = 1;
			this.editButton.Text = UiStrings.cE();
			this.editButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.editButton.UseVisualStyleBackColor = true;
			this.editButton.Click += new EventHandler(this.editButton_Click);
			this.addButton.SetToolTipText(UiStrings.Mc());
			this.addButton.Image = (Image)resources.GetObject(UiStrings.abL());
			this.addButton.Location = new Point(3, 3);
			this.addButton.Margin = new Padding(4, 3, 4, 3);
			this.addButton.Name = UiStrings.abl();
			this.addButton.Size = new Size(106, 35);
			this.addButton.TabIndex = 0;
			this.addButton.Text = UiStrings.Eg();
			this.addButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new EventHandler(this.addButton_Click);
			this.imageList.ColorDepth = ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new Size(16, 16);
			this.imageList.TransparentColor = Color.Transparent;
			this.connectionsTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.connectionsTreeView.HideSelection = false;
			this.connectionsTreeView.ImageIndex = 0;
			this.connectionsTreeView.ItemMouseClickEvent = null;
			this.connectionsTreeView.LabelEdit = true;
			this.connectionsTreeView.Location = new Point(3, 45);
			this.connectionsTreeView.Margin = new Padding(4, 3, 4, 3);
			this.connectionsTreeView.Name = UiStrings.abM();
			this.connectionsTreeView.SelectedImageIndex = 0;
			this.connectionsTreeView.SetShowTables(false);
			this.connectionsTreeView.SetShowLeafColumns(true);
			this.connectionsTreeView.ShowNodeToolTips = true;
			this.connectionsTreeView.SetShowPlaceholder(false);
			this.connectionsTreeView.SetShowParameters(false);
			this.connectionsTreeView.SetShowRelations(true);
			this.connectionsTreeView.SetShowSystemVariables(false);
			this.connectionsTreeView.SetShowTotals(false);
			this.connectionsTreeView.Size = new Size(649, 141);
			this.connectionsTreeView.TabIndex = 4;
			this.connectionsTreeView.AfterLabelEdit += new NodeLabelEditEventHandler(this.connectionsTreeView_AfterLabelEdit);
			this.connectionsTreeView.AfterSelect += new TreeViewEventHandler(this.connectionsTreeView_AfterSelect);
			this.deleteButton.Enabled = false;
			this.deleteButton.SetToolTipText(UiStrings.Bo());
			this.deleteButton.Image = (Image)resources.GetObject(UiStrings.abm());
			this.deleteButton.Location = new Point(342, 3);
			this.deleteButton.Margin = new Padding(4, 3, 4, 3);
			this.deleteButton.Name = UiStrings.abN();
			this.deleteButton.Size = new Size(106, 35);
			this.deleteButton.TabIndex = 3;
			this.deleteButton.Text = UiStrings.CN();
			this.deleteButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
			this.addMenu.Items.AddRange(new ToolStripItem[]
			{
				this.newConnectionMenuItem,
				this.historySeparator
			});
			this.addMenu.Name = UiStrings.abn();
			this.addMenu.Size = new Size(164, 32);
			this.newConnectionMenuItem.Name = UiStrings.abO();
			this.newConnectionMenuItem.Size = new Size(163, 22);
			this.newConnectionMenuItem.Text = UiStrings.abo();
			this.newConnectionMenuItem.Click += new EventHandler(this.newConnectionMenuItem_Click);
			this.historySeparator.Name = UiStrings.abP();
			this.historySeparator.Size = new Size(160, 6);
			this.renameButton.Enabled = false;
			this.renameButton.SetToolTipText(UiStrings.Ci());
			this.renameButton.Image = (Image)resources.GetObject(UiStrings.abp());
			this.renameButton.Location = new Point(229, 3);
			this.renameButton.Margin = new Padding(4, 3, 4, 3);
			this.renameButton.Name = UiStrings.abQ();
			this.renameButton.Size = new Size(106, 35);
			this.renameButton.TabIndex = 2;
			this.renameButton.Text = UiStrings.cF();
			this.renameButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.renameButton.UseVisualStyleBackColor = true;
			this.renameButton.Click += new EventHandler(this.renameButton_Click);
			this.AutoScaleDimensions = new SizeF(7f, 15f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(207, 214, 229);
			this.Controls.Add(this.renameButton);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.connectionsTreeView);
			this.Controls.Add(this.connectionStringTextBox);
			this.Controls.Add(this.connectionStringLabel);
			this.Controls.Add(this.editButton);
			this.Controls.Add(this.addButton);
			this.Margin = new Padding(4, 3, 4, 3);
			this.Name = UiStrings.abq();
			this.Size = new Size(652, 397);
			this.Load += new EventHandler(this.ConnectionEditor_Load);
			this.addMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
