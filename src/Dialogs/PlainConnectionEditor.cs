using System;
using System.Drawing;
using System.Windows.Forms;
using App.Designer;
using FastReport.Data;
using FastReport.Utils;

namespace Dialogs
{
    /// <summary>
    /// Plain settings panel for a connection whose type has no panel of its own: one box holding
    /// the connection string. GetConnection returns a new connection of the type passed in, so a
    /// panel built without a connection gives none.
    /// </summary>
    internal class PlainConnectionEditor : DesignerUserControl
    {
        private Label connectionStringLabel;
        private TextBox connectionStringTextBox;
        /// <summary>
        /// This stays null when the parameterless constructor is used, and then GetConnection
        /// always returns null.
        /// </summary>
        private DataConnectionBase _connection = null;

        public PlainConnectionEditor()
        {
            InitializeComponent();
        }

        public PlainConnectionEditor(DataConnectionBase connection)
            : this()
        {
            _connection = connection;
            if (_connection != null)
                connectionStringTextBox.Text = _connection.ConnectionString;
        }

        public override DataConnectionBase GetConnection()
        {
            if (_connection == null || connectionStringTextBox.Text == "")
                return null;
            // A new instance of the same runtime type, which needs a public parameterless
            // constructor. The connection passed in is never changed.
            DataConnectionBase conn = (DataConnectionBase)Activator.CreateInstance(_connection.GetType());
            conn.ConnectionString = connectionStringTextBox.Text;
            return conn;
        }

        private void InitializeComponent()
        {
            this.connectionStringLabel = new Label();
            this.connectionStringTextBox = new TextBox();
            this.SuspendLayout();
            // connectionStringLabel
            this.connectionStringLabel.AutoSize = true;
            this.connectionStringLabel.Location = new Point(18, 22);
            this.connectionStringLabel.Text = Res.Get("PlainConnectionEditor,ConnectionString");
            // connectionStringTextBox
            this.connectionStringTextBox.Location = new Point(18, 44);
            this.connectionStringTextBox.Multiline = true;
            this.connectionStringTextBox.ScrollBars = ScrollBars.Vertical;
            this.connectionStringTextBox.Size = new Size(447, 80);
            this.connectionStringTextBox.TabIndex = 1;
            // PlainConnectionEditor
            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.connectionStringTextBox);
            this.Controls.Add(this.connectionStringLabel);
            this.Size = new Size(489, 140);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
