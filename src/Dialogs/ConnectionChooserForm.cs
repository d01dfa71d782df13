/*
 * Lets the user pick a data connection type from the registered connection classes and edit it in
 * a matching editor control placed inside a group box. Load fills the type list and selects an
 * entry, which raises the selection-change handler that swaps in the editor and resizes the form
 * around it. OK and Test both ask the current editor for a connection object. OK stores it in the
 * public Connection field, which also carries the starting connection passed to the constructor.
 */
namespace Dialogs
{
    internal class ConnectionChooserForm : App.Designer.PersistentForm
    {
        /// <summary>
        /// Holds the connection given to the constructor and is passed to every editor created.
        /// After a successful OK it holds the editor's result, and a failed OK resets it to null.
        /// </summary>
        public FastReport.Data.DataConnectionBase Connection = null;
        private System.Windows.Forms.ComboBox comboConnectionType;
        private System.Windows.Forms.Label labelConnectionType;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private App.Designer.LegendGroupBox groupConnection;
        private System.Windows.Forms.Button buttonTest;
        /// <summary>
        /// The editor currently shown in groupConnection, or null when the selected type has no
        /// editor; OnConnectionTypeChanged replaces it and OnOkClick and OnTestClick read from it.
        /// </summary>
        private App.Designer.DesignerUserControl editor = null;
        private System.ComponentModel.IContainer components = null;
        public ConnectionChooserForm()
        {
            InitializeComponent();
        }
        public ConnectionChooserForm(FastReport.Data.DataConnectionBase conn)
        {
            InitializeComponent();
            Connection = conn;
        }
        private void ConnectionChooserForm_Load(object sender, System.EventArgs e)
        {
            this.comboConnectionType.Items.Clear();
            // Registered connections come as groups whose Items hold the entries. Only entries
            // with a non-null type add their class name, so the list holds plain type names that
            // are matched against BaseName below.
            System.Collections.Generic.ICollection<FastReport.Utils.DataConnectionInfo> groups =
                new System.Collections.Generic.List<FastReport.Utils.DataConnectionInfo>();
            ((FastReport.Utils.BaseObjectInfo<FastReport.Utils.DataConnectionInfo>)(FastReport.Utils.RegisteredObjects.DataConnections)).EnumItems(groups);
            foreach (FastReport.Utils.DataConnectionInfo group in groups)
            {
                foreach (FastReport.Utils.DataConnectionInfo info in
                    ((FastReport.Utils.BaseObjectInfo<FastReport.Utils.DataConnectionInfo>)group).Items)
                {
                    System.Type type = info.Object;
                    if (type != null)
                        this.comboConnectionType.Items.Add(type.Name);
                }
            }
            // After Clear the index is -1, so setting it raises SelectedIndexChanged and builds
            // the editor. With an existing connection, an entry is selected only if its BaseName
            // equals a listed type name; otherwise nothing is selected and no editor is created.
            if (Connection != null)
            {
                foreach (string connName in this.comboConnectionType.Items)
                {
                    if (connName == ((FastReport.Base)Connection).BaseName)
                    {
                        this.comboConnectionType.SelectedIndex =
                            this.comboConnectionType.FindString(((FastReport.Base)Connection).BaseName);
                        break;
                    }
                }
            }
            else this.comboConnectionType.SelectedIndex = 0;
        }
        private void OnOkClick(object sender, System.EventArgs e)
        {
            // A missing editor and an editor that returns null are treated alike: Connection is
            // cleared, an error is shown and DialogResult is left unset, so the dialog stays open.
            FastReport.Data.DataConnectionBase conn = editor != null ? editor.GetConnection() : null;
            if (conn == null)
            {
                Connection = null;
                App.Designer.SnapHelper.ShowError(Resources.UiStrings.RM());
                return;
            }
            else
                Connection = conn;
            DialogResult =System.Windows.Forms.DialogResult.OK;
        }
        private void OnCancelClick(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        private void OnConnectionTypeChanged(object sender, System.EventArgs e)
        {
            string pname =
                this.comboConnectionType.Items[this.comboConnectionType.SelectedIndex].ToString();

            if (editor != null)
            {
                // Reselecting the type whose editor is already shown keeps that editor and the
                // values entered in it; otherwise the old editor is removed before a new one is
                // chosen.
                if (editor.GetDesignName() == pname)
                    return;

                this.groupConnection.Controls.Remove(editor);
                editor = null;
            }

            // The selected name is compared with resource strings, and each editor is built from
            // the current Connection. A name that matches none of them leaves editor null and the
            // group box empty.
            if (pname ==Resources.UiStrings.Eb())
            {
                editor = new PlainConnectionEditor(Connection);
            }
            else if (pname == Resources.UiStrings.Ec())
            {
                editor = new PlainConnectionEditor(Connection);
            }
            else if (pname == Resources.UiStrings.EC())
            {
                editor = new App.Connections.JsonDataSourceEditor(Connection);
            }
            else if (pname == Resources.UiStrings.ED())
            {
                editor = new PlainConnectionEditor(Connection);
            }
            else if (pname == Resources.UiStrings.Ed())
            {
                editor = new App.Connections.OracleConnectionForm(Connection);
            }
            else if (pname == Resources.UiStrings.EE())
            {
                editor = new PlainConnectionEditor(Connection);
            }
            else if (pname ==Resources.UiStrings.Ee())
            {
                editor = new PlainConnectionEditor(Connection);
            }
            else if (pname == Resources.UiStrings.EF())
            {
                editor = new App.Connections.JsonConnectionEditor(Connection);
            }
            else if (pname == Resources.UiStrings.Ef())
            {
                editor = new App.Connections.MySqlConnectionForm(Connection);
            }

            if (editor != null)
            {
                this.groupConnection.Controls.Add(editor);
                editor.Left = 5;
                editor.Top = 15;
                editor.Visible = true;
                // The group box is 20 pixels taller than the editor and the form is sized from it:
                // an editor 300 high gives a group height of 320 and, with the group's top at 55,
                // a form height of 55 + 320 + 90 = 465.
                this.groupConnection.Height = this.editor.Height + 20;
                this.Height = groupConnection.Top + groupConnection.Height + 90;
            }
        }
        private void OnTestClick(object sender, System.EventArgs e)
        {
            FastReport.Data.DataConnectionBase conn = editor != null ? editor.GetConnection() : null;
            bool success = false;
            // TestConnection receives message by reference and may replace it. Without an editor
            // connection, a different error text is used and no test runs.
            string message =Resources.UiStrings.d();
            if (conn == null)
            {
                message =Resources.UiStrings.Rm();
            }
            else if (conn.TestConnection(ref message))
            {
                success = true;
            }
            if (success)
                App.Designer.SnapHelper.ShowMessage(Resources.UiStrings.RN());
            else if (!success)
                App.Designer.SnapHelper.ShowError(message);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The combo starts with one item that the Load handler clears, and CancelButton makes
        /// Escape trigger buttonCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboConnectionType =
                new System.Windows.Forms.ComboBox();
            this.labelConnectionType =
                new System.Windows.Forms.Label();
            this.openFileDialog =
                new System.Windows.Forms.OpenFileDialog();
            this.buttonOk =
                new System.Windows.Forms.Button();
            this.buttonCancel =
                new System.Windows.Forms.Button();
            this.groupConnection =
                new App.Designer.LegendGroupBox();
            this.buttonTest =
                new System.Windows.Forms.Button();
            SuspendLayout();
            comboConnectionType.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboConnectionType.FormattingEnabled =
                true;
            comboConnectionType.Items.AddRange(new object[] {
            Resources.UiStrings.Rn()});
            comboConnectionType.Location =
                new System.Drawing.Point(164, 24);
            comboConnectionType.Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            comboConnectionType.Name =
                Resources.UiStrings.RO();
            comboConnectionType.Size =new System.Drawing.Size(362, 23);
            comboConnectionType.TabIndex =
                1;
            comboConnectionType.SelectedIndexChanged +=
                new System.EventHandler(this.OnConnectionTypeChanged);
            labelConnectionType.AutoSize =
                true;
            labelConnectionType.Location =
                new System.Drawing.Point(24, 29);
            labelConnectionType.Margin =
                new System.Windows.Forms.Padding(4, 0, 4, 0);
            labelConnectionType.Name =
                Resources.UiStrings.Ro();
            labelConnectionType.Size =
                new System.Drawing.Size(97, 15);
            labelConnectionType.TabIndex =
                0;
            labelConnectionType.Text =
                Resources.UiStrings.RP();
            openFileDialog.FileName =
                Resources.UiStrings.Rp();
            buttonOk.Anchor =
                (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            buttonOk.Location =
                new System.Drawing.Point(336, 550);
            buttonOk.Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonOk.Name =
               Resources.UiStrings.me();
            buttonOk.Size =
                new System.Drawing.Size(92, 30);
            buttonOk.TabIndex =
                4;
            buttonOk.Text =
                Resources.UiStrings.mF();
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler(this.OnOkClick);
            buttonCancel.Anchor =
                (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            buttonCancel.Location =
                new System.Drawing.Point(435, 550);
            buttonCancel.Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCancel.Name =
                Resources.UiStrings.mf();
            buttonCancel.Size =
                new System.Drawing.Size(92, 30);
            buttonCancel.TabIndex =
                5;
            buttonCancel.Text =
                Resources.UiStrings.mG();
            buttonCancel.UseVisualStyleBackColor =
                true;
            buttonCancel.Click +=
                new System.EventHandler(this.OnCancelClick);
            groupConnection.BorderColor = System.Drawing.Color.Black;
            groupConnection.Location =
                new System.Drawing.Point(28, 55);
            groupConnection.Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupConnection.Name =
                Resources.UiStrings.RQ();
            groupConnection.Padding =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupConnection.Size =
                new System.Drawing.Size(499, 480);
            groupConnection.TabIndex =
                2;
            groupConnection.TabStop =
                false;
            groupConnection.Text =
                Resources.UiStrings.Rq();
            buttonTest.Anchor =
                ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            buttonTest.Location =
                new System.Drawing.Point(27, 550);
            buttonTest.Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonTest.Name =
                Resources.UiStrings.RR();
            buttonTest.Size =
                new System.Drawing.Size(149, 28);
            buttonTest.TabIndex =
                3;
            buttonTest.Text =
               Resources.UiStrings.Rr();
            buttonTest.UseVisualStyleBackColor =
                true;
            buttonTest.Click +=
                new System.EventHandler(this.OnTestClick);
            AutoScaleDimensions =
                new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode =
                System.Windows.Forms.AutoScaleMode.Font;
            CancelButton =
                buttonCancel;
            ClientSize =
                new System.Drawing.Size(547, 592);
            Controls.Add(buttonTest);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(groupConnection);
            Controls.Add(labelConnectionType);
            Controls.Add(comboConnectionType);
            FormBorderStyle =
                System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox =
                false;
            MinimizeBox =
                false;
            Name =
                Resources.UiStrings.RS();
            ShowInTaskbar =
                false;
            StartPosition =
                System.Windows.Forms.FormStartPosition.CenterParent;
            Text =
                Resources.UiStrings.Rs();
            Load +=
                new System.EventHandler(this.ConnectionChooserForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
