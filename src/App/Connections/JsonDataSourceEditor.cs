/*
 * Edits a JSON data source given by URL, schema, encoding, custom headers and a simple-structure
 * flag. Load lists every encoding the runtime reports and then, if a connection was passed in,
 * parses its connection string into the controls. GetConnection does the reverse: it writes each
 * control back into a builder and serializes that into a fresh connection. The two button handlers
 * let the URL and schema be edited in a larger text dialog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using App.Designer;
using Dialogs;
using FastReport.Data;
using FastReport.Data.JsonConnection;
using Resources;

namespace App.Connections
{
    internal partial class JsonDataSourceEditor : DesignerUserControl
    {
        private DataConnectionBase connection = null;

        public JsonDataSourceEditor()
        {
            InitializeComponent();
        }

        public JsonDataSourceEditor(DataConnectionBase connection)
        {
            InitializeComponent();
            this.connection = connection;
        }

        public override string GetDesignName()
        {
            return UiStrings.JsonDataSourceName;
        }

        public override DataConnectionBase GetConnection()
        {
            // Only the URL field decides emptiness, so a schema, headers or encoding on their own
            // yield no connection.
            if (urlTextBox.Text == UiStrings.EmptyText())
                return null;

            JsonDataSourceConnectionStringBuilder builder = new JsonDataSourceConnectionStringBuilder();
            builder.Encoding = encoding.Text;
            builder.SimpleStructure = simpleStructureCheck.Checked;
            builder.Json = urlTextBox.Text;
            builder.JsonSchema = jsonSchemaTextBox.Text;

            Dictionary<string, string> headers = new Dictionary<string, string>();
            // Rows whose key is empty or not a string are skipped, which also drops the grid's
            // blank new row. A repeated key keeps the value of its last row, so rows (A,1) and
            // (A,2) give A=2.
            foreach (DataGridViewRow row in grid.Rows)
            {
                string key = row.Cells["Key"].Value as string;
                if (string.IsNullOrEmpty(key))
                    continue;
                headers[key] = row.Cells["Value"].Value as string;
            }
            builder.Headers = headers;

            JsonDataSourceConnection result = new JsonDataSourceConnection();
            result.ConnectionString = builder.ToString();
            return result;
        }

        private void JsonDataSourceEditor_Load(object sender, EventArgs e)
        {
            foreach (EncodingInfo info in Encoding.GetEncodings())
            {
                // Items.Add returns the new item's position, so the default encoding is selected
                // by index while the list is built; a saved encoding set later by text replaces
                // that choice.
                int index = encoding.Items.Add(info.DisplayName);
                if (info.DisplayName == UiStrings.DefaultEncodingName)
                    encoding.SelectedIndex = index;
            }

            if (connection != null)
            {
                JsonDataSourceConnectionStringBuilder builder = new JsonDataSourceConnectionStringBuilder(connection.ConnectionString);
                encoding.Text = builder.Encoding;
                simpleStructureCheck.Checked = builder.SimpleStructure;
                urlTextBox.Text = builder.Json;
                jsonSchemaTextBox.Text = builder.JsonSchema;
                grid.Rows.Clear();
                foreach (KeyValuePair<string, string> header in builder.Headers)
                {
                    grid.Rows.Add(header.Key, header.Value);
                }
            }
        }

        private void UrlTextBox_ButtonClick(object sender, StyledTextBox.ButtonClickEventArgs e)
        {
            TextEditorForm form = new TextEditorForm(urlTextBox.Text, false);
            // The field changes only when the dialog closes with OK, so cancelling keeps the old
            // text.
            if (form.ShowDialog(this) == DialogResult.OK)
                urlTextBox.Text = form.Value();
        }

        private void JsonSchemaTextBox_ButtonClick(object sender, StyledTextBox.ButtonClickEventArgs e)
        {
            TextEditorForm form = new TextEditorForm(jsonSchemaTextBox.Text, false);
            if (form.ShowDialog(this) == DialogResult.OK)
                jsonSchemaTextBox.Text = form.Value();
        }
    }
}
