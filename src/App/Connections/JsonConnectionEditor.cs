/*
 * Edits a JSON connection whose JSON is typed inline. Load fills the text box from the connection
 * passed to the constructor, or with the UiStrings.EmptyText() placeholder when there is none.
 * GetConnection then builds a new JsonDataConnection from whatever the box holds.
 */
using System;
using App.Designer;
using FastReport.Data;
using Resources;

namespace App.Connections
{
    internal partial class JsonConnectionEditor : DesignerUserControl
    {
        private JsonDataConnection connection = null;

        public JsonConnectionEditor()
        {
            InitializeComponent();
        }

        public JsonConnectionEditor(DataConnectionBase connection)
        {
            InitializeComponent();
            // The as cast leaves the field null for any other connection type, so Load then treats
            // the editor as starting without a connection.
            this.connection = connection as JsonDataConnection;
        }

        public override string GetDesignName()
        {
            return UiStrings.JsonConnectionName;
        }

        public override DataConnectionBase GetConnection()
        {
            // Text still equal to the Load placeholder means nothing was entered, so no connection
            // is produced.
            if (jsonTextBox.Text == UiStrings.EmptyText())
                return null;

            // The builder serializes the JSON into a connection string, which is the only state
            // the returned connection carries.
            JsonConnectionStringBuilder builder = new JsonConnectionStringBuilder();
            builder.Json = jsonTextBox.Text;
            JsonDataConnection result = new JsonDataConnection();
            result.ConnectionString = builder.ToString();
            return result;
        }

        private void JsonConnectionEditor_Load(object sender, EventArgs e)
        {
            if (connection != null)
            {
                JsonConnectionStringBuilder builder = new JsonConnectionStringBuilder(connection.ConnectionString);
                jsonTextBox.Text = builder.Json;
            }
            else
            {
                jsonTextBox.Text = UiStrings.EmptyText();
            }
        }

        private void JsonTextBox_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
