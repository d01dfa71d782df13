// Stand-in for the report engine's data layer (JSON connections and tables), written from the designer's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using FastReport.Data.JsonConnection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FastReport.Data
{
    public class JsonConnectionStringBuilder : DbConnectionStringBuilder
    {
        public JsonConnectionStringBuilder()
        {
        }

        public JsonConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// JSON text, or the path or URL of a JSON file.
        public string Json
        {
            get { return JsonData.GetString(this, "Json"); }
            set { this["Json"] = value; }
        }
    }

    /// A connection to JSON text, a JSON file or a URL (Newtonsoft.Json): the JSON becomes one
    /// table, JSON objects and arrays inside it nested tables.
    public class JsonDataConnection : DataConnectionBase
    {
        internal JToken LoadJson()
        {
            return JsonData.Parse(JsonData.LoadText(new JsonConnectionStringBuilder(ConnectionString).Json, Encoding.UTF8, null));
        }

        protected override void TestOpen()
        {
            LoadJson();
        }

        public override void CreateAllTables()
        {
            JsonData.CreateAllTables(this, LoadJson());
        }

        protected internal override DataTable GetData(TableDataSource source, bool schemaOnly)
        {
            return JsonData.GetData(source, LoadJson());
        }
    }

    /// Reads JSON sources and turns them into tables.
    internal static class JsonData
    {
        public static string GetString(DbConnectionStringBuilder builder, string key)
        {
            object value;
            return builder.TryGetValue(key, out value) ? Convert.ToString(value) : "";
        }

        /// The JSON itself when it starts like JSON, else the contents of the URL or file it names.
        public static string LoadText(string json, Encoding encoding, Dictionary<string, string> headers)
        {
            string text = (json ?? "").Trim();
            if (text.StartsWith("{") || text.StartsWith("["))
                return text;
            Uri uri;
            if (Uri.TryCreate(text, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = encoding;
                    if (headers != null)
                    {
                        foreach (KeyValuePair<string, string> header in headers)
                            client.Headers[header.Key] = header.Value;
                    }
                    return client.DownloadString(uri);
                }
            }
            if (uri != null && uri.IsFile)
                text = uri.LocalPath;
            if (File.Exists(text))
                return File.ReadAllText(text, encoding);
            return text;
        }

        public static JToken Parse(string text)
        {
            return JToken.Parse(text);
        }

        /// The rows of the root table: the items of a root array, or the root object.
        private static List<JToken> Rows(JToken token)
        {
            if (token is JArray)
                return token.Children().ToList();
            return new List<JToken> { token };
        }

        public static void CreateAllTables(DataConnectionBase connection, JToken root)
        {
            JsonTableDataSource table = connection.Tables.OfType<JsonTableDataSource>().FirstOrDefault(t => t.TableName == "JSON");
            if (table == null)
            {
                table = new JsonTableDataSource();
                table.TableName = "JSON";
                table.Name = connection.CreateTableName("JSON");
                table.Alias = "JSON";
                table.Enabled = false;
                connection.Tables.Add(table);
            }
            FillColumns(table, Rows(root));
        }

        /// Adds the columns that the rows' properties need: values that are objects or arrays
        /// become nested tables.
        private static void FillColumns(Column owner, List<JToken> rows)
        {
            List<JObject> objects = rows.OfType<JObject>().ToList();
            if (objects.Count == 0)
            {
                JToken sample = rows.FirstOrDefault(r => r.Type != JTokenType.Null);
                AddLeaf(owner, "Value", sample);
                return;
            }
            List<string> names = new List<string>();
            foreach (JObject o in objects)
            {
                foreach (JProperty p in o.Properties())
                {
                    if (!names.Contains(p.Name))
                        names.Add(p.Name);
                }
            }
            foreach (string name in names)
            {
                List<JToken> values = objects.Select(o => o[name]).Where(v => v != null && v.Type != JTokenType.Null).ToList();
                if (values.Any(v => v is JContainer))
                {
                    Column column = owner.Columns.FirstOrDefault(c => c.Name == name);
                    if (!(column is JsonTableDataSource))
                    {
                        if (column != null)
                            owner.Columns.Remove(column);
                        column = new JsonTableDataSource();
                        column.Name = name;
                        column.DataType = typeof(JsonBase);
                        owner.Columns.Add(column);
                    }
                    FillColumns(column, values.SelectMany(Rows).ToList());
                }
                else
                    AddLeaf(owner, name, values.FirstOrDefault());
            }
        }

        private static void AddLeaf(Column owner, string name, JToken sample)
        {
            Column column = owner.Columns.FirstOrDefault(c => c.Name == name);
            if (column == null)
            {
                column = new Column();
                column.Name = name;
                owner.Columns.Add(column);
            }
            column.DataType = TypeOf(sample);
        }

        private static Type TypeOf(JToken token)
        {
            if (token == null)
                return typeof(string);
            switch (token.Type)
            {
                case JTokenType.Integer:
                    return typeof(long);
                case JTokenType.Float:
                    return typeof(double);
                case JTokenType.Boolean:
                    return typeof(bool);
                case JTokenType.Date:
                    return typeof(DateTime);
                default:
                    return typeof(string);
            }
        }

        /// The JSON values of a source (before arrays are split into rows): the root itself, or
        /// the values of the nested table's property in each row of its parent.
        public static List<JToken> Values(Column source, JToken root)
        {
            if (!(source.Parent is Column))
                return new List<JToken> { root };
            List<JToken> parentRows = Values((Column)source.Parent, root).SelectMany(Rows).ToList();
            return parentRows.OfType<JObject>().Select(o => o[source.Name]).Where(v => v != null && v.Type != JTokenType.Null).ToList();
        }

        public static DataTable GetData(TableDataSource source, JToken root)
        {
            List<JToken> rows = Values(source, root).SelectMany(Rows).ToList();
            DataTable table = new DataTable(source.Name);
            foreach (Column column in source.Columns)
            {
                Type type = column is DataSourceBase || column.DataType == null ? typeof(string) : column.DataType;
                table.Columns.Add(column.Name, type);
            }
            foreach (JToken row in rows)
            {
                DataRow dataRow = table.NewRow();
                foreach (DataColumn dc in table.Columns)
                {
                    JToken value = row is JObject ? row[dc.ColumnName] : dc.ColumnName == "Value" ? row : null;
                    dataRow[dc] = ToValue(value, dc.DataType);
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }

        private static object ToValue(JToken value, Type type)
        {
            if (value == null || value.Type == JTokenType.Null)
                return DBNull.Value;
            if (value is JContainer)
                return value.ToString(Formatting.None);
            try
            {
                return Convert.ChangeType(((JValue)value).Value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
            {
                return DBNull.Value;
            }
        }
    }
}

namespace FastReport.Data.JsonConnection
{
    public class JsonDataSourceConnectionStringBuilder : DbConnectionStringBuilder
    {
        public JsonDataSourceConnectionStringBuilder()
        {
        }

        public JsonDataSourceConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// JSON text, or the path or URL of a JSON file.
        public string Json
        {
            get { return JsonData.GetString(this, "Json"); }
            set { this["Json"] = value; }
        }

        /// <summary>
        /// This stub only stores JsonSchema, and tables are built from the JSON data itself.
        /// FastReport's JSON connection derives its tables from this schema.
        /// </summary>
        public string JsonSchema
        {
            get { return JsonData.GetString(this, "JsonSchema"); }
            set { this["JsonSchema"] = value; }
        }

        /// The display name of the text encoding of a file or URL.
        public string Encoding
        {
            get { return JsonData.GetString(this, "Encoding"); }
            set { this["Encoding"] = value; }
        }

        public bool SimpleStructure
        {
            get { return JsonData.GetString(this, "SimpleStructure") == "true"; }
            set { this["SimpleStructure"] = value ? "true" : "false"; }
        }

        /// HTTP headers sent with a URL request.
        public Dictionary<string, string> Headers
        {
            get
            {
                string text = JsonData.GetString(this, "Headers");
                return string.IsNullOrEmpty(text) ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(text);
            }
            set { this["Headers"] = JsonConvert.SerializeObject(value ?? new Dictionary<string, string>()); }
        }
    }

    /// A connection to a JSON file, URL or text with an encoding and HTTP headers (Newtonsoft.Json).
    public class JsonDataSourceConnection : DataConnectionBase
    {
        internal JToken LoadJson()
        {
            JsonDataSourceConnectionStringBuilder builder = new JsonDataSourceConnectionStringBuilder(ConnectionString);
            EncodingInfo info = System.Text.Encoding.GetEncodings().FirstOrDefault(e => e.DisplayName == builder.Encoding || e.Name == builder.Encoding);
            System.Text.Encoding encoding = info != null ? info.GetEncoding() : System.Text.Encoding.UTF8;
            return JsonData.Parse(JsonData.LoadText(builder.Json, encoding, builder.Headers));
        }

        protected override void TestOpen()
        {
            LoadJson();
        }

        public override void CreateAllTables()
        {
            JsonData.CreateAllTables(this, LoadJson());
        }

        protected internal override DataTable GetData(TableDataSource source, bool schemaOnly)
        {
            return JsonData.GetData(source, LoadJson());
        }
    }

    /// A table of JSON rows (the root, or a nested object or array of its parent's rows).
    public class JsonTableDataSource : TableDataSource
    {
        /// The JSON text of this source.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TableData
        {
            get
            {
                JToken root = Connection is JsonDataConnection ? ((JsonDataConnection)Connection).LoadJson()
                    : Connection is JsonDataSourceConnection ? ((JsonDataSourceConnection)Connection).LoadJson() : null;
                if (root == null)
                    return null;
                List<JToken> values = JsonData.Values(this, root);
                return values.Count == 1 ? values[0].ToString(Formatting.None) : new JArray(values).ToString(Formatting.None);
            }
        }
    }
}
