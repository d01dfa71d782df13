/*
 * Edits a MySQL connection in the designer by keeping a MySqlConnectionStringBuilder in step with
 * four text boxes. The Load handler creates the builder, either parsed from the connection passed
 * to the constructor or empty, and fills the boxes from it. After that, each box's TextChanged
 * handler writes its value into the builder. The properties button lets an advanced dialog edit
 * that same builder, and GetConnection turns the builder into a new MySqlDataConnection. The
 * builder only exists once Load has run.
 */
using App.Designer;
using FastReport.Data;
using FastReport.Utils;
using MySqlConnector;
using Resources;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
namespace App.Connections
{
    internal class MySqlConnectionForm : DesignerUserControl
    {
        private Label serverLabel;
        private TextBox serverTextBox;
        private TextBox passwordTextBox;
        private TextBox userIdTextBox;
        private Label userIdLabel;
        private Label passwordLabel;
        private TextBox databaseTextBox;
        private Label databaseLabel;
        private Button connectionPropertiesButton;
        /// <summary>
        /// Null when no connection was given or when it was not a MySqlDataConnection; Load then
        /// starts from an empty builder.
        /// </summary>
        private FastReport.Data.MySqlDataConnection _connection = null;
        /// <summary>
        /// Shared by the text-change handlers, the advanced dialog and GetConnection.
        /// </summary>
        MySqlConnectionStringBuilder _builder = null;
        private IContainer components = null;
        public override string GetDesignName() { return Res.Get("ConnectionTypes,MySql"); }
        public MySqlConnectionForm()
        {
            InitializeComponent();
        }
        public MySqlConnectionForm(DataConnectionBase connection)
            : this()
        {
            _connection = connection as FastReport.Data.MySqlDataConnection;
        }
        public override DataConnectionBase GetConnection()
        {
            // A server box holding only the "Chars,Dot" resource text yields no connection, so
            // callers receive null.
            if (serverTextBox.Text == Res.Get("Chars,Dot"))
                return null;
            // The boxes are copied again so the returned string matches their current text.
            _builder.Server = serverTextBox.Text;
            _builder.UserID = userIdTextBox.Text;
            _builder.Password = passwordTextBox.Text;
            _builder.Database = databaseTextBox.Text;
            FastReport.Data.MySqlDataConnection conn = new FastReport.Data.MySqlDataConnection();
            // The builder also carries any keys set only in the advanced dialog, so those reach
            // the new connection too.
            conn.ConnectionString = _builder.ToString();
            return conn;
        }
        private void OnChange()
        {

        }

        void MySqlConnectionForm_Load(object sender, EventArgs e)
        {
            OnChange();
            if (_connection != null)
            {
                // The builder is assigned before the boxes are filled, because each Text
                // assignment fires a TextChanged handler that writes into the builder.
                _builder = new MySqlConnectionStringBuilder(_connection.ConnectionString);

                serverTextBox.Text = _builder.Server;
                userIdTextBox.Text = _builder.UserID;
                passwordTextBox.Text = _builder.Password;
                databaseTextBox.Text = _builder.Database;
            }
            else
                _builder = new MySqlConnectionStringBuilder();
        }

        private void test_Click(object sender, EventArgs e)
        {
            // The dialog edits this same builder, so after OK the boxes are reloaded from it.
            // After Cancel, its changes are undone.
            string savedConnectionString = _builder.ConnectionString;
            // The using block disposes the dialog once it closes, whichever result it returns.
            using (AdvancedConnectionForm dlg=new AdvancedConnectionForm(_builder))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {

                    serverTextBox.Text = _builder.Server;
                    userIdTextBox.Text = _builder.UserID;
                    passwordTextBox.Text = _builder.Password;
                    databaseTextBox.Text = _builder.Database;
                }
                else _builder.ConnectionString = savedConnectionString;

             }
        }
        /// <summary>
        /// Wired to serverTextBox in InitializeComponent, as the next three handlers are to the
        /// user, password and database boxes.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            _builder.Server = serverTextBox.Text;
        }
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            _builder.UserID = userIdTextBox.Text;
        }
        private void textBox3_TextChanged(object sender, EventArgs e)
        {
            _builder.Password = passwordTextBox.Text;
        }
        private void textBox4_TextChanged(object sender, EventArgs e)
        {
            _builder.Database = databaseTextBox.Text;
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
        /// Builds the layout, takes control names and captions from UiStrings, and wires the
        /// TextChanged, Click and Load handlers that the rest of the class relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.serverLabel = new Label();
            this.serverTextBox = new TextBox();
            this.userIdTextBox = new TextBox();
            this.passwordTextBox = new TextBox();
            this.userIdLabel = new Label();
            this.passwordLabel = new Label();
            this.databaseTextBox = new TextBox();
            this.databaseLabel = new Label();
            this.connectionPropertiesButton = new Button();
            this.SuspendLayout();
            // serverLabel
            this.serverLabel.AutoSize = true;
            this.serverLabel.Location = new Point(18, 22);
            this.serverLabel.Margin = new Padding(4, 0, 4, 0);
            this.serverLabel.Name = UiStrings.fv();
            this.serverLabel.Size = new Size(77, 15);
            this.serverLabel.TabIndex = 0;
            this.serverLabel.Text = UiStrings.aCc();
            // serverTextBox
            this.serverTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.serverTextBox.Location = new Point(115, 19);
            this.serverTextBox.Name = UiStrings.aCp();
            this.serverTextBox.Size = new Size(350, 23);
            this.serverTextBox.TabIndex = 1;
            this.serverTextBox.TextChanged += new EventHandler(this.textBox1_TextChanged);
            // userIdTextBox
            this.userIdTextBox.Location = new Point(115, 56);
            this.userIdTextBox.Name = UiStrings.aCe();
            this.userIdTextBox.Size = new Size(350, 23);
            this.userIdTextBox.TabIndex = 3;
            this.userIdTextBox.TextChanged += new EventHandler(this.textBox2_TextChanged);
            // passwordTextBox
            this.passwordTextBox.Location = new Point(115, 98);
            this.passwordTextBox.Name = UiStrings.Qa();
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new Size(350, 23);
            this.passwordTextBox.TabIndex = 5;
            this.passwordTextBox.TextChanged += new EventHandler(this.textBox3_TextChanged);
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
            // databaseTextBox
            this.databaseTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.databaseTextBox.Location = new Point(115, 136);
            this.databaseTextBox.Name = UiStrings.aCQ();
            this.databaseTextBox.Size = new Size(350, 23);
            this.databaseTextBox.TabIndex = 7;
            this.databaseTextBox.TextChanged += new EventHandler(this.textBox4_TextChanged);
            // databaseLabel
            this.databaseLabel.AutoSize = true;
            this.databaseLabel.Location = new Point(18, 139);
            this.databaseLabel.Margin = new Padding(4, 0, 4, 0);
            this.databaseLabel.Name = UiStrings.Kl();
            this.databaseLabel.Size = new Size(58, 15);
            this.databaseLabel.TabIndex = 6;
            this.databaseLabel.Text = UiStrings.aCH();
            // connectionPropertiesButton
            this.connectionPropertiesButton.Location = new Point(297, 170);
            this.connectionPropertiesButton.Name = UiStrings.aCD();
            this.connectionPropertiesButton.Size = new Size(168, 32);
            this.connectionPropertiesButton.TabIndex = 8;
            this.connectionPropertiesButton.Text = UiStrings.aCd();
            this.connectionPropertiesButton.UseVisualStyleBackColor = true;
            this.connectionPropertiesButton.Click += new EventHandler(this.test_Click);
            // MySqlConnectionForm
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.databaseTextBox);
            this.Controls.Add(this.databaseLabel);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userIdLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.userIdTextBox);
            this.Controls.Add(this.serverTextBox);
            this.Controls.Add(this.connectionPropertiesButton);
            this.Controls.Add(this.serverLabel);
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = UiStrings.aCq();
            this.Size = new Size(489, 209);
            this.Load += new EventHandler(this.MySqlConnectionForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
