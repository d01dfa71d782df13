/*
 * Edits an Oracle connection in the designer through an OracleConnectionStringBuilder tied to a
 * data-source combo box and two text boxes. On Load it fills the combo with data sources found by
 * OracleDataSourceEnumerator. It then parses the passed connection's string into the builder, or
 * starts an empty one, and shows its values. The TextChanged handlers push each edit back into the
 * builder, and the properties button lets an advanced dialog change the same builder.
 * GetConnection copies the controls once more and wraps the builder's string in a new
 * OracleDataConnection.
 */
using App.Designer;
using FastReport.Data;
using FastReport.Utils;
using Oracle.ManagedDataAccess.Client;
using Resources;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
namespace App.Connections
{
    internal class OracleConnectionForm : DesignerUserControl
    {
        private Label dataSourceLabel;
        private Button connectionPropertiesButton;
        private ComboBox dataSourceComboBox;
        private TextBox passwordTextBox;
        private TextBox userIdTextBox;
        private Label userIdLabel;
        private Label passwordLabel;
        /// <summary>
        /// Null when no connection was given or when it was not an OracleDataConnection.
        /// </summary>
        private FastReport.Data.OracleDataConnection _connection = null;
        /// <summary>
        /// Created in the Load handler; the handlers, the dialog and GetConnection all use this one
        /// instance.
        /// </summary>
        OracleConnectionStringBuilder _builder = null;
        private IContainer components = null;
        public override string GetDesignName() { return Res.Get("ConnectionTypes,Oracle"); }

        public OracleConnectionForm()
        {
            InitializeComponent();
        }

        public OracleConnectionForm(DataConnectionBase connection)
            : this()
        {
            _connection = connection as FastReport.Data.OracleDataConnection;
        }

        public override DataConnectionBase GetConnection()
        {
            // Typed text equal to the "Chars,Dot" resource stops the method, and null is returned
            // instead of a connection.
            if (dataSourceComboBox.Text == Res.Get("Chars,Dot")) return null;
            _builder.DataSource = dataSourceComboBox.Text;
            _builder.UserID = userIdTextBox.Text;
            _builder.Password = passwordTextBox.Text;
            FastReport.Data.OracleDataConnection conn = new FastReport.Data.OracleDataConnection();
            // Keys set only through the advanced dialog are also written into this string.
            conn.ConnectionString = _builder.ToString();
            return conn;
        }

        /// <summary>
        /// Lists data sources so the combo can suggest them; the user can still type a name that is
        /// not listed.
        /// </summary>
        private void FillDataSources()
        {
            // Clearing first keeps a repeated fill from duplicating entries.
            dataSourceComboBox.Items.Clear();
            OracleDataSourceEnumerator dsx = new OracleDataSourceEnumerator();
            // Any exception from the enumerator is swallowed, leaving the list empty or partly
            // filled, and the form still works by typing.
            try
            {
                DataTable list = dsx.GetDataSources();
                // Only the first column of each returned row is shown.
                foreach (DataRow row in list.Rows)
                    dataSourceComboBox.Items.Add(row[0]);
            }
            catch
            {
            }
        }

        void OracleConnectionForm_Load(object sender, EventArgs e)
        {
            FillDataSources();
            if (_connection != null)
            {
                // The builder must exist before the controls are set, since each Text assignment
                // triggers a handler that writes into it.
                _builder = new OracleConnectionStringBuilder(_connection.ConnectionString);
                dataSourceComboBox.Text = _builder.DataSource;
                userIdTextBox.Text = _builder.UserID;
                passwordTextBox.Text = _builder.Password;
            }
            else _builder = new OracleConnectionStringBuilder();
        }

        private void test_Click(object sender, EventArgs e)
        {

            // The dialog shares _builder; after OK the boxes are refreshed from it, and after
            // Cancel its edits are undone.
            string savedConnectionString = _builder.ConnectionString;
            // The dialog is disposed by the using block after it closes.
            using (AdvancedConnectionForm dlg=new AdvancedConnectionForm(_builder))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    dataSourceComboBox.Text = _builder.DataSource;
                    userIdTextBox.Text = _builder.UserID;
                    passwordTextBox.Text = _builder.Password;

                }
                else _builder.ConnectionString = savedConnectionString;

             }
        }

        private void dataSource_TextChanged(object sender, EventArgs e)
        {
            _builder.DataSource = dataSourceComboBox.Text;
        }

        private void userId_TextChanged(object sender, EventArgs e)
        {
            _builder.UserID = userIdTextBox.Text;
        }

        private void password_TextChanged(object sender, EventArgs e)
        {
            _builder.Password = passwordTextBox.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls, takes their names and captions from UiStrings, and wires the
        /// TextChanged, Click and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataSourceLabel = new Label();
            this.connectionPropertiesButton = new Button();
            this.dataSourceComboBox = new ComboBox();
            this.userIdTextBox = new TextBox();
            this.passwordTextBox = new TextBox();
            this.userIdLabel = new Label();
            this.passwordLabel = new Label();
            this.SuspendLayout();
            // dataSourceLabel
            this.dataSourceLabel.AutoSize = true;
            this.dataSourceLabel.Location = new Point(18, 22);
            this.dataSourceLabel.Margin = new Padding(4, 0, 4, 0);
            this.dataSourceLabel.Name = UiStrings.fv();
            this.dataSourceLabel.Size = new Size(58, 15);
            this.dataSourceLabel.TabIndex = 0;
            this.dataSourceLabel.Text = UiStrings.aCH();
            // connectionPropertiesButton
            this.connectionPropertiesButton.Location = new Point(297, 146);
            this.connectionPropertiesButton.Name = UiStrings.aCD();
            this.connectionPropertiesButton.Size = new Size(168, 32);
            this.connectionPropertiesButton.TabIndex = 6;
            this.connectionPropertiesButton.Text = UiStrings.aCd();
            this.connectionPropertiesButton.UseVisualStyleBackColor = true;
            this.connectionPropertiesButton.Click += new EventHandler(this.test_Click);
            // dataSourceComboBox
            this.dataSourceComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.dataSourceComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.dataSourceComboBox.FormattingEnabled = true;
            this.dataSourceComboBox.Location = new Point(115, 19);
            this.dataSourceComboBox.Name = UiStrings.aCE();
            this.dataSourceComboBox.Size = new Size(350, 23);
            this.dataSourceComboBox.TabIndex = 1;
            this.dataSourceComboBox.TextChanged += new EventHandler(this.dataSource_TextChanged);
            // userIdTextBox
            this.userIdTextBox.Location = new Point(115, 56);
            this.userIdTextBox.Name = UiStrings.aCe();
            this.userIdTextBox.Size = new Size(350, 23);
            this.userIdTextBox.TabIndex = 3;
            this.userIdTextBox.TextChanged += new EventHandler(this.userId_TextChanged);
            // passwordTextBox
            this.passwordTextBox.Location = new Point(115, 98);
            this.passwordTextBox.Name = UiStrings.Qa();
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new Size(350, 23);
            this.passwordTextBox.TabIndex = 5;
            this.passwordTextBox.TextChanged += new EventHandler(this.password_TextChanged);
            // userIdLabel
            this.userIdLabel.AutoSize = true;
            this.userIdLabel.Location = new Point(18, 59);
            this.userIdLabel.Margin = new Padding(4, 0, 4, 0);
            this.userIdLabel.Name = UiStrings.KO();
            this.userIdLabel.Size = new Size(63, 15);
            this.userIdLabel.TabIndex = 2;
            this.userIdLabel.Text = UiStrings.aCF();
            // passwordLabel
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new Point(18, 101);
            this.passwordLabel.Margin = new Padding(4, 0, 4, 0);
            this.passwordLabel.Name = UiStrings.KD();
            this.passwordLabel.Size = new Size(60, 15);
            this.passwordLabel.TabIndex = 4;
            this.passwordLabel.Text = UiStrings.aCf();
            // OracleConnectionForm
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userIdLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.userIdTextBox);
            this.Controls.Add(this.dataSourceComboBox);
            this.Controls.Add(this.connectionPropertiesButton);
            this.Controls.Add(this.dataSourceLabel);
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = UiStrings.aCR();
            this.Size = new Size(489, 192);
            this.Load += new EventHandler(this.OracleConnectionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
