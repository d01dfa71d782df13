/*
 * Drives the report designer's data dictionary through its own windows against a MariaDB database
 * built for this class, then checks the report model those windows leave behind. MariaDb is an
 * xUnit class fixture: it creates the schema once by piping SQL to the mysql client as root, and
 * drops it when the class is done. Each test opens a MainForm and sets up a Script whose callback
 * fills in each window as it opens. Dictionary commands are started through Command, which goes
 * through the data panel's context menu. Assertions then read the report's Dictionary, the tree's
 * nodes, rows fetched straight from the server, and the state left after each Undo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Connections;
using App.Designer;
using App.Export;
using Dialogs;
using FastReport;
using FastReport.Data;
using FastReport.Data.JsonConnection;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Resources;
using Xunit;
using static App.Connections.DataSourceTreeView;

namespace App.Tests
{
    /// <summary>
    /// A database and user of their own on the local MariaDB server, made through root's socket
    /// login before the tests and dropped after them.
    /// </summary>
    public sealed class MariaDb : IDisposable
    {
        /// <summary>
        /// Used both when the user is created in the constructor's SQL and as the default for
        /// ConnectionString, so the two must stay equal or every login made by the tests fails.
        /// </summary>
        public const string Password = "apptest-pw";
        /// <summary>
        /// Runs before every CREATE as well as in Dispose, so a database or user left behind by an
        /// earlier run that stopped part-way does not make the CREATE statements fail.
        /// </summary>
        private const string Drop = "DROP DATABASE IF EXISTS apptest_data; DROP USER IF EXISTS 'apptest_data'@'127.0.0.1';";

        public MariaDb()
        {
            Root(Drop + "CREATE DATABASE apptest_data; CREATE USER 'apptest_data'@'127.0.0.1' IDENTIFIED BY 'apptest-pw';" +
                "GRANT ALL ON apptest_data.* TO 'apptest_data'@'127.0.0.1'; USE apptest_data;" +
                "CREATE TABLE customers (id INT PRIMARY KEY, name VARCHAR(40), city VARCHAR(40));" +
                "CREATE TABLE orders (id INT PRIMARY KEY, customer_id INT, amount DECIMAL(10,2), FOREIGN KEY (customer_id) REFERENCES customers(id));" +
                "INSERT INTO customers VALUES (1, 'Ann', 'Oslo'), (2, 'Bob', 'Rome'), (3, 'Eve', 'Oslo');" +
                "INSERT INTO orders VALUES (1, 1, 10.5), (2, 2, 20), (3, 1, 7);" +
                "CREATE PROCEDURE orders_over(minamt DECIMAL(10,2)) SELECT id FROM orders WHERE amount > minamt;");
        }

        /// <summary>
        /// Tests pass "wrong" to get a connection string whose login the server refuses; every
        /// other part of the string stays the same.
        /// </summary>
        public string ConnectionString(string password = Password)
        {
            // Server and database are fixed here, and FillMySql splits this same string back into
            // its parts, so the wizard's fields always match what the fixture made.
            return new MySqlConnectionStringBuilder { Server = "127.0.0.1", UserID = "apptest_data", Password = password, Database = "apptest_data" }.ConnectionString;
        }

        /// <summary>The first column of a query's rows, read straight from the server.</summary>
        public List<string> Read(string sql)
        {
            // Opens a separate connection for each call, apart from anything the designer holds,
            // so the expected rows come from the server itself.
            List<string> values = new List<string>();
            using (MySqlConnection connection = new MySqlConnection(ConnectionString()))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    // Only column 0 is read, and each value is turned into text so it can be
                    // compared with grid cells that were converted the same way.
                    while (reader.Read())
                        values.Add(Convert.ToString(reader.GetValue(0)));
                }
            }
            return values;
        }

        /// <summary>
        /// xUnit disposes the class fixture once, after the last test in DataTests, so the database
        /// and user last for all of the tests.
        /// </summary>
        public void Dispose() => Root(Drop);

        /// <summary>
        /// Runs SQL through the command-line client as root, which needs no password here. A
        /// non-zero exit throws, with the client's error text as the message.
        /// </summary>
        private static void Root(string sql)
        {
            ProcessStartInfo start = new ProcessStartInfo("mysql", "-uroot") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
            using (Process mysql = Process.Start(start))
            {
                // Stdin is closed after the write so the client sees end of input, runs the script
                // and exits. Without the close, WaitForExit would wait forever.
                mysql.StandardInput.Write(sql);
                mysql.StandardInput.Close();
                // Stderr is read to the end before WaitForExit, so a client that writes a lot of
                // error text cannot block on a full pipe while the test waits for it to exit.
                string error = mysql.StandardError.ReadToEnd();
                mysql.WaitForExit();
                if (mysql.ExitCode != 0)
                    throw new InvalidOperationException(error);
            }
        }
    }

    /// <summary>
    /// Every test gets the same MariaDb through its constructor. Tests change the report only, not
    /// the server, and most compare with the fixture's fixed rows.
    /// </summary>
    public class DataTests : IClassFixture<MariaDb>
    {
        private readonly MariaDb db;

        public DataTests(MariaDb db)
        {
            this.db = db;
        }

        [Fact]
        public void MySqlConnectionIsMadeInTheWizardAndItsPickedTablesShowInTheDictionary()
        {
            // Starting the new-connection command on the root node opens the wizard. Its own
            // new-connection item opens the chooser, and the chooser's properties button opens the
            // advanced form. Each window reaches the callback in that nested order and is handled
            // by its own branch.
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                if (f is ConnectionWizardForm wizard)
                {
                    Ui.Field<ToolStripMenuItem>(Ui.Field<object>(wizard, "currentControl"), "newConnectionMenuItem").PerformClick();
                    Click(wizard, "buttonNext");
                    DataSourceTreeView tables = Ui.Field<DataSourceTreeView>(Ui.Field<object>(wizard, "currentControl"), "tView");
                    // The group is expanded before the wait because its child nodes are only
                    // filled in after expansion, and Wait lets the window's messages run until
                    // they show up.
                    tables.Nodes[0].Expand();
                    Wait(() => Nodes(tables.Nodes).OfType<DataSourceNode>().FirstOrDefault()).Checked = true;
                    TableNode(tables.Nodes, "orders").Checked = true;
                    // Unticking one column of a ticked table must keep the table enabled while
                    // that column alone is disabled, which the assertions below check.
                    ColumnNodeOf(TableNode(tables.Nodes, "orders").Nodes, "amount").Checked = false;
                    Click(wizard, "buttonNext");
                }
                else if (f is ConnectionChooserForm chooser)
                {
                    DesignerUserControl editor = Choose(chooser, nameof(MySqlDataConnection));
                    FillMySql(editor, MariaDb.Password);
                    Click(editor, "connectionPropertiesButton");
                    Click(chooser, "buttonOk");
                }
                else if (f is AdvancedConnectionForm advanced)
                {
                    object builder = Ui.Field<PropertyGrid>(advanced, "propertyGrid").SelectedObject;
                    PropertyDescriptor timeout = TypeDescriptor.GetProperties(builder).Find("ConnectionTimeout", false);
                    // Goes through the property's converter, as a property grid would, so the
                    // string "7" becomes the builder's own type for ConnectionTimeout.
                    timeout.SetValue(builder, timeout.Converter.ConvertFromInvariantString("7"));
                    advanced.AcceptButton.PerformClick();
                }
            }))
            {
                DesignSurface surface = Ui.NewReport(form);
                Command(form, Root(form, UiStrings.Ck()), "newConnectionMenuItem");

                MySqlDataConnection connection = surface.GetReport().Dictionary.Connections.OfType<MySqlDataConnection>().Single();
                // The timeout set in the advanced form has to reach the saved connection string;
                // MySqlConnectionStringBuilder returns ConnectionTimeout as a uint, hence 7u.
                Assert.Equal(7u, new MySqlConnectionStringBuilder(connection.ConnectionString).ConnectionTimeout);
                TableDataSource orders = connection.Tables.Single(t => t.TableName == "orders");
                Assert.True(orders.Enabled);
                Assert.False(orders.Columns.Cast<Column>().Single(c => c.Name == "amount").Enabled);
                // The first data-source node ticked in the wizard is expected to be customers;
                // together with orders, these are the only enabled tables.
                Assert.Equal(new[] { "customers", "orders" }, connection.Tables.Cast<TableDataSource>().Where(t => t.Enabled).Select(t => t.TableName).OrderBy(n => n));
                // No relation was made by hand, so this one must come from the orders.customer_id
                // foreign key in the fixture's schema.
                Assert.Contains(surface.GetReport().Dictionary.Relations.Cast<Relation>(), r => r.ChildDataSource == orders && r.ParentDataSource.Name == "customers");
                Assert.Contains(Nodes(Tree(form).Nodes).OfType<DataSourceNode>(), n => n.GetTable() == orders);
                Assert.True(surface.IsModified());
                // A single Undo must remove the connection and its tables, so the wizard's whole
                // run is expected to be recorded as one undo step.
                surface.Undo();
                Assert.Empty(surface.GetReport().Dictionary.Connections);
            }
        }

        [Fact]
        public void TestingAMySqlConnectionReportsSuccessOrTheServersError()
        {
            // The server's message for a refused login is fetched directly first, so the test does
            // not depend on the exact wording of the server.
            string serverError = null;
            try
            {
                new MySqlConnection(db.ConnectionString("wrong")).Open();
            }
            catch (MySqlException e)
            {
                serverError = e.Message;
            }
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                ConnectionChooserForm chooser = (ConnectionChooserForm)f;
                DesignerUserControl editor = Choose(chooser, nameof(MySqlDataConnection));
                FillMySql(editor, MariaDb.Password);
                // Each press of the test button is expected to add exactly one message box: the
                // first for the correct password, the second for "wrong". The count of two below
                // checks that.
                Click(chooser, "buttonTest");
                FillMySql(editor, "wrong");
                Click(chooser, "buttonTest");
                // Closes the chooser without OK; Script would otherwise count it as a window left
                // open.
                chooser.DialogResult = DialogResult.Cancel;
            }))
            using (ConnectionChooserForm chooser = new ConnectionChooserForm())
            {
                chooser.ShowDialog();
                Assert.Equal(2, script.Messages.Count);
                Assert.Contains(UiStrings.RN(), script.Messages[0]);
                Assert.NotNull(serverError);
                // The chooser must show the server's own error text inside its message, not just a
                // generic failure.
                Assert.Contains(serverError, script.Messages[1]);
            }
        }

        [Fact]
        public void PreviewShowsATablesRowsWithoutItsDisabledColumns()
        {
            List<string> gridIds = new List<string>();
            bool amountShown = true;
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                DataGridView grid = Ui.Field<DataGridView>(f, "dataGridView");
                // Ids are collected while the preview is still open, because the grid goes away
                // once the window closes.
                gridIds.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["id"].Value)));
                amountShown = grid.Columns["amount"].Visible;
                f.DialogResult = DialogResult.Cancel;
            }))
            {
                DesignSurface surface = Ui.NewReport(form);
                MySqlDataConnection connection = AddMySql(form, surface);
                // The column is disabled directly on the model, before the preview opens, to check
                // that the preview reads the current Enabled flags.
                connection.Tables.Single(t => t.TableName == "orders").Columns.Cast<Column>().Single(c => c.Name == "amount").Enabled = false;
                Command(form, TableNode(Tree(form).Nodes, "orders"), "viewDataMenuItem");
                // No message box or other window may appear; the preview has to be the only window
                // seen.
                Assert.IsType<DataPreviewForm>(script.Seen.Single());
            }
            // Sorted numerically, because the test does not check the order in which the grid
            // shows its rows, only which ones it shows.
            Assert.Equal(db.Read("SELECT id FROM orders ORDER BY id"), gridIds.OrderBy(id => int.Parse(id)));
            Assert.False(amountShown);
        }

        [Fact]
        public void SqlQueryWithAParameterIsAddedAndEditedInTheWizard()
        {
            // Counts designer windows so that the first one creates the query and any later one
            // edits it. The post-increment makes the test true only on the very first call.
            int designerOpened = 0;
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                if (f is ConnectionWizardForm wizard)
                {
                    Click(wizard, "buttonNext");
                    DataSourceTreeForm page = Ui.Field<DataSourceTreeForm>(wizard, "currentControl");
                    Click(page, "btnQuery");
                    DataSourceTreeView tables = Ui.Field<DataSourceTreeView>(page, "tView");
                    tables.SelectedNode = Wait(() => Nodes(tables.Nodes).OfType<DataSourceNode>().SingleOrDefault(n => n.GetTable().Alias == "ByCity"));
                    // Reopens the query that was just added. Its designer is the second one
                    // opened, so it goes to the editor branch and changes the parameter to Oslo.
                    Click(page, "btnQueryEdit");
                    // Adding all tables keeps the query.
                    Click(page, "btnAddAll");
                    Assert.NotNull(Wait(() => Nodes(tables.Nodes).OfType<DataSourceNode>().SingleOrDefault(n => n.GetTable().Alias == "ByCity")));
                    Click(wizard, "buttonNext");
                }
                else if (f is FrmSqlQueryDesigner designer && designerOpened++ == 0)
                {
                    Ui.Field<TextBox>(designer, "nameTextBox").Text = "ByCity";
                    // A query on a table that does not exist must fail when OK is pressed. The
                    // designer stays open, with DialogResult left at None, and shows the single
                    // message counted below.
                    Ui.Field<TextBox>(designer, "sqlTextBox").Text = "SELECT * FROM no_such_table WHERE city = @city";
                    Ui.Field<DataGridView>(designer, "parametersGrid").Rows.Add("city", "Rome");
                    Click(designer, "okButton");
                    Assert.Equal(DialogResult.None, designer.DialogResult);
                    // The second text selects from customers, so the columns read from its schema
                    // must match the customers table's columns one for one.
                    Ui.Field<TextBox>(designer, "sqlTextBox").Text = "SELECT * FROM customers WHERE city = @city";
                    Click(designer, "okButton");
                }
                else if (f is FrmSqlQueryDesigner editor)
                {
                    Ui.Field<DataGridView>(editor, "parametersGrid").Rows[0].Cells[1].Value = "Oslo";
                    Click(editor, "okButton");
                }
            }))
            {
                DesignSurface surface = Ui.NewReport(form);
                MySqlDataConnection connection = AddMySql(form, surface);
                // The edit goes through the connection node's edit item, which opens the wizard on
                // an existing connection rather than making a new one.
                Command(form, Nodes(Tree(form).Nodes).OfType<ConnectionNode>().Single(), "editMenuItem");

                Assert.Single(script.Messages);
                TableDataSource query = connection.Tables.Single(t => t.Alias == "ByCity");
                Assert.Contains("@city", query.SelectCommand);
                // The Rome value typed first must have been replaced by the Oslo value from the
                // second opening of the designer.
                Assert.Equal("Oslo", query.Parameters.Cast<Parameter>().Single(p => p.Name == "city").Value);
                TableDataSource customers = connection.Tables.Single(t => t.TableName == "customers");
                Assert.Equal(customers.Columns.Cast<Column>().Select(c => c.Name), query.Columns.Cast<Column>().Select(c => c.Name));
                Assert.Contains(Nodes(Tree(form).Nodes).OfType<DataSourceNode>(), n => n.GetTable() == query);
                surface.Undo();
                // Undo has to remove the query while the connection added by AddMySql stays in
                // place.
                Assert.DoesNotContain(surface.GetReport().Dictionary.Connections[0].Tables.Cast<TableDataSource>(), t => t.Alias == "ByCity");
            }
        }

        [Fact]
        public void AProceduresParameterValueIsTypedWhenItIsTickedInTheWizardAndItsRowsFollowIt()
        {
            List<string> ids = new List<string>();
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                if (f is ConnectionWizardForm wizard)
                {
                    Ui.Field<ToolStripMenuItem>(Ui.Field<object>(wizard, "currentControl"), "newConnectionMenuItem").PerformClick();
                    Click(wizard, "buttonNext");
                    DataSourceTreeView tables = Ui.Field<DataSourceTreeView>(Ui.Field<object>(wizard, "currentControl"), "tView");
                    // Every group is expanded so the procedure's node can be found. Procedures can
                    // sit in a different group from tables, and children load only after
                    // expansion.
                    foreach (TreeNode group in tables.Nodes)
                        group.Expand();
                    Wait(() => Nodes(tables.Nodes).OfType<DataSourceNode>().FirstOrDefault(n => n.GetTable() is ProcedureDataSource)).Checked = true;
                    Click(wizard, "buttonNext");
                }
                else if (f is ConnectionChooserForm chooser)
                {
                    FillMySql(Choose(chooser, nameof(MySqlDataConnection)), MariaDb.Password);
                    Click(chooser, "buttonOk");
                }
                else if (f is DataSourceEditorDialog dialog)
                {
                    DataSourceTree editor = Ui.Field<DataSourceTree>(dialog, "dataSourceEditor");
                    TreeView tree = Ui.Field<TreeView>(editor, "tree");
                    // The procedure's only parameter is the child of the first tree node whose Tag
                    // is a Parameter; Single throws if there is not exactly one.
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag is Parameter);
                    object parameter = Ui.Field<PropertyGrid>(editor, "propertyGrid").SelectedObject;
                    PropertyDescriptor value = TypeDescriptor.GetProperties(parameter)["Value"];
                    // ConvertFromString turns "10" into the parameter's own type, which is decimal
                    // here. After the save and reopen below, the value is checked as 10m.
                    value.SetValue(parameter, value.Converter.ConvertFromString("10"));
                    Click(dialog, "okButton");
                }
                else
                {
                    // Any other window is the preview of orders_over. Its ids have to be the rows
                    // whose amount is over 10, that is ids 1 and 2 from the fixture.
                    ids.AddRange(Ui.Field<DataGridView>(f, "dataGridView").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["id"].Value)));
                    f.DialogResult = DialogResult.Cancel;
                }
            }))
            {
                DesignSurface surface = Ui.NewReport(form);
                Command(form, Root(form, UiStrings.Ck()), "newConnectionMenuItem");
                Command(form, TableNode(Tree(form).Nodes, "orders_over"), "viewDataMenuItem");
                // Saving and reopening checks that the typed parameter value is written to the
                // file and read back with the same type.
                string file = Ui.TempFile();
                surface.GetReport().Save(file);
                Assert.Equal(10m, Ui.Open(form, file).GetReport().Dictionary.Connections[0].Tables.OfType<ProcedureDataSource>().Single().Parameters[0].Value);
            }
            // Compared in order: the procedure's rows are expected in the same order as the
            // server's ORDER BY id query.
            Assert.Equal(db.Read("SELECT id FROM orders WHERE amount > 10 ORDER BY id"), ids);
        }

        [Fact]
        public void TableAliasAndColumnsAreEditedFromTheDictionary()
        {
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f => EditTable(f, "Clients", "okButton")))
            {
                DesignSurface surface = Ui.NewReport(form);
                AddMySql(form, surface);
                Command(form, TableNode(Tree(form).Nodes, "customers"), "editMenuItem");

                TableDataSource customers = Customers(surface);
                Assert.Equal("Clients", customers.Alias);
                Assert.False(customers.Columns.Cast<Column>().Single(c => c.Name == "city").Enabled);
                // The tree must be rebuilt so the table's node shows the new alias as its text.
                Assert.Contains(Nodes(Tree(form).Nodes).OfType<DataSourceNode>(), n => n.Text == "Clients");
                // The alias and the column change are both undone by one Undo, so the table
                // editor's changes form a single step.
                surface.Undo();
                Assert.Equal("customers", Customers(surface).Alias);
                Assert.True(Customers(surface).Columns.Cast<Column>().Single(c => c.Name == "city").Enabled);
            }
        }

        [Fact]
        public void CancellingTheTableEditorPutsBackTheColumnsEditedInIt()
        {
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f => EditTable(f, "Clients", "cancelButton")))
            {
                DesignSurface surface = Ui.NewReport(form);
                AddMySql(form, surface);
                Command(form, TableNode(Tree(form).Nodes, "customers"), "editMenuItem");

                Assert.Equal("customers", Customers(surface).Alias);
                Assert.True(Customers(surface).Columns.Cast<Column>().Single(c => c.Name == "city").Enabled);
            }
        }

        [Fact]
        public void ItemsAreRenamedDeletedAndClonedFromTheDictionaryAndEachStepUndoes()
        {
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(null) { MessageAnswer = DialogResult.Yes })
            {
                DesignSurface surface = Ui.NewReport(form);
                AddMySql(form, surface);
                // Raises the tree's label-edit handler directly, as finishing an in-place rename
                // would, changing the customers node's text to Clients.
                Ui.Raise(Tree(form), "OnAfterLabelEdit", new NodeLabelEditEventArgs(TableNode(Tree(form).Nodes, "customers"), "Clients"));
                Command(form, ColumnNodeOf(TableNode(Tree(form).Nodes, "customers").Nodes, "city"), "deleteMenuItem");
                Command(form, Nodes(Tree(form).Nodes).OfType<ConnectionNode>().Single(), "cloneConnectionMenuItem");

                Dictionary dictionary = surface.GetReport().Dictionary;
                Assert.Equal("Clients", Customers(surface).Alias);
                Assert.False(Customers(surface).Columns.Cast<Column>().Single(c => c.Name == "city").Enabled);
                Assert.Equal(2, dictionary.Connections.Count);
                // A clone must get a name of its own; two connections with the same name are not
                // allowed through this path.
                Assert.NotEqual(dictionary.Connections[0].Name, dictionary.Connections[1].Name);
                Assert.Equal(2, Nodes(Tree(form).Nodes).OfType<ConnectionNode>().Count());
                // The clone is the last connection node in the tree's pre-order walk, so this
                // deletes the clone and keeps the original.
                Command(form, Nodes(Tree(form).Nodes).OfType<ConnectionNode>().Last(), "deleteMenuItem");
                Assert.Single(surface.GetReport().Dictionary.Connections);

                // Four Undos walk back in reverse order: the deletion, the clone, the column
                // deletion, then the rename. One state is checked after each.
                surface.Undo();
                Assert.Equal(2, surface.GetReport().Dictionary.Connections.Count);
                surface.Undo();
                Assert.Single(surface.GetReport().Dictionary.Connections);
                surface.Undo();
                Assert.True(Customers(surface).Columns.Cast<Column>().Single(c => c.Name == "city").Enabled);
                surface.Undo();
                Assert.Equal("customers", Customers(surface).Alias);
            }
        }

        [Fact]
        public void JsonConnectionsFromTextAndFromAFileShowTheirNestedTablesJson()
        {
            string file = Ui.TempFile(".json");
            // A file whose items each hold a nested tags array; the second item has an empty one,
            // which tests how an empty nested table is shown.
            File.WriteAllText(file, "{\"shop\":\"A\",\"items\":[{\"id\":1,\"tags\":[{\"t\":\"x\"}]},{\"id\":2,\"tags\":[]}]}");
            string text = "{\"people\":[{\"n\":\"Ann\"},{\"n\":\"Bob\"}]}";
            string shown = null;
            string type = null;
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                if (f is ConnectionWizardForm wizard)
                {
                    Ui.Field<ToolStripMenuItem>(Ui.Field<object>(wizard, "currentControl"), "newConnectionMenuItem").PerformClick();
                    Click(wizard, "buttonNext");
                    Nodes(Ui.Field<DataSourceTreeView>(Ui.Field<object>(wizard, "currentControl"), "tView").Nodes).OfType<DataSourceNode>().First().Checked = true;
                    Click(wizard, "buttonNext");
                }
                else if (f is ConnectionChooserForm chooser)
                {
                    // Reads the type variable set by the loop below. The callback runs when the
                    // chooser opens, so each pass of the loop picks its own type.
                    DesignerUserControl editor = Choose(chooser, type);
                    // A JsonDataConnection takes the JSON text itself, while a
                    // JsonDataSourceConnection takes the path of the file written above.
                    Ui.Field<Control>(editor, type == nameof(JsonDataConnection) ? "jsonTextBox" : "urlTextBox").Text = type == nameof(JsonDataConnection) ? text : file;
                    Click(chooser, "buttonOk");
                }
                else if (f is TextEditorForm viewer)
                {
                    shown = Ui.Field<TextBox>(viewer, "textBox").Text;
                    viewer.DialogResult = DialogResult.Cancel;
                }
            }))
            {
                DesignSurface surface = Ui.NewReport(form);
                // Adds one connection of each kind, in this order, through the same wizard steps.
                // The order is checked against the dictionary's connection list.
                foreach (string name in new[] { nameof(JsonDataConnection), nameof(JsonDataSourceConnection) })
                {
                    type = name;
                    Command(form, Root(form, UiStrings.Ck()), "newConnectionMenuItem");
                }
                Assert.Equal(new[] { nameof(JsonDataConnection), nameof(JsonDataSourceConnection) }, surface.GetReport().Dictionary.Connections.Cast<DataConnectionBase>().Select(c => c.GetType().Name));
                // Arrays inside the JSON show in the tree as column nodes whose column is a
                // JsonTableDataSource, like "people" from the pasted text.
                Assert.Contains(Nodes(Tree(form).Nodes).OfType<ColumnNode>(), n => n.GetColumn() is JsonTableDataSource && n.GetColumn().Name == "people");
                Command(form, Nodes(Tree(form).Nodes).OfType<ColumnNode>().Single(n => n.GetColumn().Name == "items"), "viewDataMenuItem");
            }
            // The viewer must show the items array as indented JSON. For example, item 2 appears
            // with "tags": [] intact.
            string expected = JToken.Parse(File.ReadAllText(file))["items"].ToString(Formatting.Indented);
            File.Delete(file);
            // Line endings are made equal first, so the text box's CRLF and Json.NET's line breaks
            // compare the same.
            Assert.Equal(Lines(expected), Lines(shown));
        }

        [Fact]
        public void TestingAnOracleConnectionFailsForWantOfAServer()
        {
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                ConnectionChooserForm chooser = (ConnectionChooserForm)f;
                DesignerUserControl editor = Choose(chooser, nameof(OracleDataConnection));
                Ui.Field<ComboBox>(editor, "dataSourceComboBox").Text = "orahost/XE";
                Ui.Field<TextBox>(editor, "userIdTextBox").Text = "scott";
                // With no server to reach, the test button must report a failure that names the
                // data source, and must not show the success text.
                Click(chooser, "buttonTest");
                Click(chooser, "buttonOk");
            }))
            using (ConnectionChooserForm chooser = new ConnectionChooserForm())
            {
                // A failed test does not stop OK from building and returning the connection.
                Assert.Equal(DialogResult.OK, chooser.ShowDialog());
                Assert.IsType<OracleDataConnection>(chooser.Connection);
                Assert.Contains("orahost/XE", script.Messages.Single());
                Assert.DoesNotContain(UiStrings.RN(), script.Messages.Single());
            }
        }

        [Fact]
        public void ParametersOfEveryTypeAreCreatedAndEdited()
        {
            // A small PNG file is made for the byte-array type, whose editor loads a value from a
            // file.
            string image = Ui.TempFile(".png");
            using (Bitmap bitmap = new Bitmap(4, 3))
                bitmap.Save(image, ImageFormat.Png);
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                Command(form, Root(form, UiStrings.Cl()), "newParameterMenuItem");
                Parameter parameter = surface.GetReport().Dictionary.Parameters.Cast<Parameter>().Single();
                Assert.Contains(Nodes(Tree(form).Nodes).OfType<ParameterNode>(), n => n.Parameter == parameter);

                List<Type> types = new List<Type>();
                // Opens the parameter editor once for each entry in the type list, picking entry
                // index each time. The loop ends on the last entry, which is cancelled and so
                // leaves chosen null.
                for (int index = 0; ; index++)
                {
                    Type chosen = null;
                    using (Script script = new Script(f =>
                    {
                        if (f is ParameterEditorForm editor)
                        {
                            ComboBox list = Ui.Field<ComboBox>(editor, "cbTypes");
                            // The last type (object) keeps the value it is given.
                            if (index < list.Items.Count - 1)
                            {
                                list.SelectedIndex = index;
                                chosen = Ui.Field<Type>(list.SelectedItem, "DataType");
                                // The number, text and check box are all filled for every type, so
                                // that whichever control the chosen type reads holds a valid
                                // value.
                                Ui.Field<NumericUpDown>(editor, "nudNumbers").Value = 7;
                                Ui.Field<Control>(editor, "tbString").Text = "x";
                                Ui.Field<CheckBox>(editor, "chkBool").Checked = true;
                                if (chosen == typeof(byte[]))
                                    Click(editor, "bOpen");
                                Click(editor, "buttonOK");
                            }
                            else
                                editor.DialogResult = DialogResult.Cancel;
                        }
                        else
                        {
                            // The file dialog: the file's name typed in and Open pressed.
                            Ui.ChooseFile(f, image);
                        }
                    }))
                    {
                        Command(form, Nodes(Tree(form).Nodes).OfType<ParameterNode>().Single(), "editMenuItem");
                    }
                    if (chosen == null)
                        break;
                    // After each OK, the value must hold exactly the type that was chosen, which
                    // proves the editor converted the value it was given.
                    Assert.IsType(chosen, parameter.Value);
                    types.Add(chosen);
                }
                Assert.Contains(typeof(byte[]), types);
                // Compared with the PNG's bytes, so byte[] is expected to be the last type
                // accepted before the final entry.
                Assert.Equal(File.ReadAllBytes(image), parameter.Value);
                Assert.True(surface.IsModified());
                surface.Undo();
                // One Undo takes back the last accepted edit, so the value returns to the type
                // before it, which is types[Count - 2].
                Assert.IsType(types[types.Count - 2], surface.GetReport().Dictionary.Parameters[0].Value);
            }
            File.Delete(image);
        }

        [Fact]
        public void ParameterEditorKeepsOpenOnAValueItsTypeCannotHold()
        {
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                ParameterEditorForm editor = (ParameterEditorForm)f;
                ComboBox list = Ui.Field<ComboBox>(editor, "cbTypes");
                list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(o => Ui.Field<Type>(o, "DataType") == typeof(byte));
                // 256 is one past what a byte can hold. OK must leave the editor open, with
                // DialogResult None, and show a message.
                Ui.Field<NumericUpDown>(editor, "nudNumbers").Value = byte.MaxValue + 1;
                Click(editor, "buttonOK");
                Assert.Equal(DialogResult.None, editor.DialogResult);
                list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(o => Ui.Field<Type>(o, "DataType") == typeof(char));
                // Two characters do not fit a char, so this press must also fail with a message.
                // That makes two messages in all.
                Ui.Field<Control>(editor, "tbString").Text = "ab";
                Click(editor, "buttonOK");
                Assert.Equal(DialogResult.None, editor.DialogResult);
                Ui.Field<Control>(editor, "tbString").Text = "a";
                Click(editor, "buttonOK");
            }))
            {
                DesignSurface surface = Ui.NewReport(form);
                Command(form, Root(form, UiStrings.Cl()), "newParameterMenuItem");
                Command(form, Nodes(Tree(form).Nodes).OfType<ParameterNode>().Single(), "editMenuItem");
                Assert.Equal(2, script.Messages.Count);
                // Only the single character "a" is accepted, and it is stored as a char, not a
                // string.
                Assert.Equal('a', surface.GetReport().Dictionary.Parameters[0].Value);
            }
        }

        [Fact]
        public void TotalAndRelationAreCreatedAndEdited()
        {
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                if (f is TotalEditorForm total)
                {
                    // An empty expression marks the first, newly created total. The second opening
                    // of the editor finds [customers.id] there and sets the new values.
                    bool isNew = Ui.Field<Control>(total, "expressionTextBox").Text == "";
                    Ui.Field<Control>(total, "expressionTextBox").Text = isNew ? "[customers.id]" : "[orders.amount]";
                    // ResetAfterPrint is ticked on the first pass and cleared on the second, so
                    // the final false shows that the edit was stored.
                    Ui.Field<CheckBox>(total, "resetCheckBox").Checked = isNew;
                    total.AcceptButton.PerformClick();
                }
                else if (f is RelationEditorDialog relation)
                {
                    ComboBox child = Ui.Field<ComboBox>(relation, "childComboBox");
                    // A new relation has no child source chosen yet. The second opening, from the
                    // relation's own node, finds one, so it only renames the relation.
                    if (child.SelectedItem == null)
                    {
                        child.SelectedItem = child.Items.Cast<DataSourceBase>().Single(s => s.Name == "orders");
                        // The mapping panel's first row is reached through its private list, and
                        // its column texts are set through reflection so the parent's id maps to
                        // the child's customer_id.
                        object row = ((IList)Ui.Field<object>(Ui.Field<object>(relation, "mappingPanel"), "connections"))[0];
                        row.GetType().GetProperty("FirstText").SetValue(row, "id");
                        row.GetType().GetProperty("SecondText").SetValue(row, "customer_id");
                    }
                    else
                        Ui.Field<Control>(relation, "nameTextBox").Text = "CustomerOrders";
                    Click(relation, "okButton");
                }
            }))
            {
                DesignSurface surface = Ui.NewReport(form);
                AddMySql(form, surface);
                Command(form, Root(form, UiStrings.CL()), "newTotalMenuItem");
                Command(form, Nodes(Tree(form).Nodes).OfType<TotalNode>().Single(), "editMenuItem");
                Command(form, TableNode(Tree(form).Nodes, "customers"), "relationMenuItem");
                Command(form, Nodes(Tree(form).Nodes).OfType<RelationNode>().Single(), "relationMenuItem");

                Dictionary dictionary = surface.GetReport().Dictionary;
                Total sum = dictionary.Totals.Cast<Total>().Single();
                Assert.Equal("[orders.amount]", sum.Expression);
                Assert.False(sum.ResetAfterPrint);
                // No band was picked in the total editor, yet the evaluator is expected to be a
                // DataBand.
                Assert.IsType<DataBand>(sum.Evaluator);
                Relation link = dictionary.Relations.Cast<Relation>().Single();
                Assert.Equal("CustomerOrders", link.Name);
                Assert.Equal(new[] { "customers", "orders" }, new[] { link.ParentDataSource.Name, link.ChildDataSource.Name });
                Assert.Equal(new[] { "id", "customer_id" }, link.ParentColumns.Concat(link.ChildColumns));
                // Three Undos in reverse order: the relation's rename, then the relation itself,
                // then the total's edit, which leaves [customers.id] from the total's creation.
                surface.Undo();
                Assert.NotEqual("CustomerOrders", surface.GetReport().Dictionary.Relations[0].Name);
                surface.Undo();
                Assert.Empty(surface.GetReport().Dictionary.Relations);
                surface.Undo();
                Assert.Equal("[customers.id]", surface.GetReport().Dictionary.Totals[0].Expression);
            }
        }

        [Fact]
        public void DictionaryIsSavedWithTheReportAndOpensAgain()
        {
            string path = Ui.TempFile();
            string connectionString;
            using (MainForm form = Ui.NewMainForm())
            {
                DesignSurface surface = Ui.NewReport(form);
                MySqlDataConnection connection = AddMySql(form, surface);
                connectionString = connection.ConnectionString;
                // A second table over the same database table, under another alias.
                connection.Tables.Add(new TableDataSource { Name = "Orders2", Alias = "Orders2", TableName = "orders" });
                Command(form, Root(form, UiStrings.Cl()), "newParameterMenuItem");
                // The new parameter is renamed through the tree's label-edit handler, as an
                // in-place rename would do, so the name saved comes from the tree's own path.
                Ui.Raise(Tree(form), "OnAfterLabelEdit", new NodeLabelEditEventArgs(Nodes(Tree(form).Nodes).OfType<ParameterNode>().Single(), "Year"));
                surface.GetReport().FileName = path;
                surface.Save();
                // Saving has to clear the modified flag.
                Assert.False(surface.IsModified());
            }
            using (MainForm form = Ui.NewMainForm())
            using (Ui.AnswerDialogs())
            {
                form.OpenFile(path);
                Dictionary dictionary = form.FindDocument(path).GetDesignSurface().GetReport().Dictionary;
                // The connection string must come back unchanged from the file, password included.
                Assert.Equal(connectionString, dictionary.Connections.OfType<MySqlDataConnection>().Single().ConnectionString);
                Assert.Equal("Year", dictionary.Parameters[0].Name);
                Assert.Equal(2, Nodes(Tree(form).Nodes).OfType<DataSourceNode>().Count(n => n.GetTable().TableName == "orders"));
                Assert.Contains(Nodes(Tree(form).Nodes).OfType<ParameterNode>(), n => n.Parameter.Name == "Year");
            }
            File.Delete(path);
        }

        [Fact]
        public void CancellingTheWizardTakesBackTheConnectionItAdded()
        {
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                if (f is ConnectionWizardForm wizard)
                {
                    Ui.Field<ToolStripMenuItem>(Ui.Field<object>(wizard, "currentControl"), "newConnectionMenuItem").PerformClick();
                    // While the wizard is open, the chosen connection is already in the wizard's
                    // report. Cancel must then remove it.
                    Assert.Single(Ui.Field<FastReport.Report>(wizard, "report").Dictionary.Connections);
                    Click(wizard, "buttonCancel");
                }
                else if (f is ConnectionChooserForm chooser)
                {
                    Ui.Field<Control>(Choose(chooser, nameof(JsonDataConnection)), "jsonTextBox").Text = "{\"a\":[1]}";
                    Click(chooser, "buttonOk");
                }
            }))
            {
                DesignSurface surface = Ui.NewReport(form);
                Command(form, Root(form, UiStrings.Ck()), "newConnectionMenuItem");
                // Only the wizard and the chooser may appear; no message box or further window.
                Assert.Equal(2, script.Seen.Count);
                Assert.Empty(surface.GetReport().Dictionary.Connections);
                Assert.Empty(Nodes(Tree(form).Nodes).OfType<ConnectionNode>());
            }
        }

        [Fact]
        public void ChooserWithoutAConnectionSaysSoAndStaysOpen()
        {
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                ConnectionChooserForm chooser = (ConnectionChooserForm)f;
                DesignerUserControl editor = Choose(chooser, nameof(JsonDataConnection));
                // The JSON editor is still empty when OK is pressed here. The chooser must stay
                // open with one message and build nothing.
                Click(chooser, "buttonOk");
                Assert.Equal(DialogResult.None, chooser.DialogResult);
                Ui.Field<Control>(editor, "jsonTextBox").Text = "[1]";
                Click(chooser, "buttonOk");
            }))
            using (ConnectionChooserForm chooser = new ConnectionChooserForm())
            {
                Assert.Equal(DialogResult.OK, chooser.ShowDialog());
                Assert.Single(script.Messages);
                Assert.IsType<JsonDataConnection>(chooser.Connection);
            }
        }

        /// <summary>
        /// Each connection type the chooser lists must select the editor that builds that type.
        /// </summary>
        [Fact]
        public void EachConnectionTypeOfTheChooserSelectsTheEditorThatBuildsIt()
        {
            List<string[]> built = new List<string[]>();
            using (MainForm form = Ui.NewMainForm())
            using (Script script = new Script(f =>
            {
                ConnectionChooserForm chooser = (ConnectionChooserForm)f;
                ComboBox types = Ui.Field<ComboBox>(chooser, "comboConnectionType");
                // The item names are copied to a list first, and each is selected in turn.
                // Selecting an item swaps the editor, so the editor is read again after each
                // choice.
                foreach (string name in types.Items.Cast<object>().Select(o => o.ToString()).ToList())
                {
                    types.SelectedItem = name;
                    DesignerUserControl editor = Ui.Field<DesignerUserControl>(chooser, "editor");
                    // Every text box in the editor, at any depth, gets "x" so editors that need a
                    // value before building a connection have one.
                    foreach (TextBox box in All(editor).OfType<TextBox>())
                        box.Text = "x";
                    // A missing editor or connection records null as the built name, which then
                    // fails the equality check below for that item.
                    built.Add(new[] { name, editor?.GetConnection()?.GetType().Name });
                }
                chooser.DialogResult = DialogResult.Cancel;
            }))
            using (ConnectionChooserForm chooser = new ConnectionChooserForm())
            {
                chooser.ShowDialog();
            }
            Assert.NotEmpty(built);
            // Each type name listed must equal the class name of the connection its editor builds.
            Assert.All(built, pair => Assert.Equal(pair[0], pair[1]));
        }

        /// <summary>
        /// Answers the modal windows that open while it lives, each by the given action run from the
        /// window's own message queue; message boxes are answered with MessageAnswer and their
        /// texts kept. An assertion that fails in an answer closes that window and fails the test.
        /// </summary>
        private sealed class Script : IDisposable
        {
            private readonly Ui.DialogWatcher watcher;
            /// <summary>
            /// Keeps only the first exception, so a later failure while windows are being closed
            /// cannot hide the one that started them closing.
            /// </summary>
            private Exception error;
            public readonly List<string> Messages = new List<string>();
            public readonly List<Form> Seen = new List<Form>();
            public DialogResult MessageAnswer = DialogResult.OK;

            public Script(Action<Form> answer)
            {
                // The framework's own windows (message boxes, file dialogs) are answered at once;
                // the program's windows from their message queue, as their answers open further
                // windows.
                watcher = Ui.AnswerDialogs(f =>
                {
                    // Windows from the Windows Forms assembly are answered on the spot. The
                    // program's own windows are answered by BeginInvoke, so the answer runs once
                    // the window's modal loop is running and can open further modal windows inside
                    // it.
                    if (f.GetType().Assembly == typeof(Form).Assembly)
                        Run(f, answer);
                    else
                        f.BeginInvoke(new Action(() => Run(f, answer)));
                });
            }

            private void Run(Form f, Action<Form> answer)
            {
                try
                {
                    // Message boxes are matched by class name, because their form type is not
                    // public. Every string field of the box is joined into one text so that
                    // assertions can search it.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add(string.Join("\n", Fields(f).OfType<string>()));
                        f.DialogResult = MessageAnswer;
                        return;
                    }
                    // Message boxes are not added to Seen, so Seen counts only the other windows
                    // that were answered.
                    Seen.Add(f);
                    answer(f);
                    // A program window left with DialogResult None would stay open and stall the
                    // test, so it counts as an error. Framework dialogs are not checked this way.
                    if (f.DialogResult == DialogResult.None && f.GetType().Assembly != typeof(Form).Assembly)
                        throw new InvalidOperationException("Window left open: " + f.GetType().Name);
                }
                catch (Exception e)
                {
                    error = error ?? e;
                    // Closing the window lets its ShowDialog return, so the test goes on to
                    // Dispose, where the kept error is thrown.
                    f.DialogResult = DialogResult.Cancel;
                }
            }

            /// <summary>
            /// Stops the watcher before throwing, so windows opened later are not answered. The
            /// first error surfaces as the using block ends, wrapped with the original as its inner
            /// exception.
            /// </summary>
            public void Dispose()
            {
                watcher.Dispose();
                if (error != null)
                    throw new Exception(error.Message, error);
            }
        }

        /// <summary>The values of an object's own fields (those its type declares).</summary>
        private static IEnumerable<object> Fields(object owner)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // Walks from the runtime type up through its base classes and stops before Form.
            // DeclaredOnly reads each class's own fields once, so Form's and Control's fields are
            // left out.
            for (Type type = owner.GetType(); type != typeof(Form) && type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(flags | BindingFlags.DeclaredOnly))
                    yield return field.GetValue(owner);
            }
        }

        private static void Click(object owner, string button) => Ui.Field<Button>(owner, button).PerformClick();

        /// <summary>
        /// Returns every control under the given one, depth first, each parent before its children.
        /// The given control itself is not included.
        /// </summary>
        private static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        /// <summary>Lets the window's messages run until the value is there (tree groups load on a worker).</summary>
        private static T Wait<T>(Func<T> value) where T : class
        {
            Stopwatch watch = Stopwatch.StartNew();
            T result;
            // Polls for up to 20 seconds, running the window's messages and sleeping 20 ms between
            // tries. On timeout it returns null, so a caller that uses the result directly throws
            // there.
            while ((result = value()) == null && watch.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return result;
        }

        /// <summary>
        /// Pre-order walk of a tree's nodes at every depth, so First and Last follow the order the
        /// tree shows from top to bottom.
        /// </summary>
        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode inner in Nodes(node.Nodes))
                    yield return inner;
            }
        }

        private static DataSourceTreeView Tree(MainForm form) => Ui.Field<DataSourceTreeView>(Ui.Field<object>(form, "dataPanel"), "dataTree");

        /// <summary>
        /// Single throws unless exactly one top-level node has that Name.
        /// </summary>
        private static TreeNode Root(MainForm form, string name) => Tree(form).Nodes.Cast<TreeNode>().Single(n => n.Name == name);

        /// <summary>
        /// Matches on the database table name, not the alias, so the node is still found after a
        /// rename. With two nodes over one table, the first is returned.
        /// </summary>
        private static TreeNode TableNode(TreeNodeCollection nodes, string tableName) => Nodes(nodes).OfType<DataSourceNode>().First(n => n.GetTable().TableName == tableName);

        private static TreeNode ColumnNodeOf(TreeNodeCollection nodes, string columnName) => Nodes(nodes).OfType<ColumnNode>().First(n => n.GetColumn().Name == columnName);

        /// <summary>
        /// Reads the first connection of the report, which is the one AddMySql added in these
        /// tests.
        /// </summary>
        private static TableDataSource Customers(DesignSurface surface) =>
            surface.GetReport().Dictionary.Connections[0].Tables.Cast<TableDataSource>().Single(t => t.TableName == "customers");

        /// <summary>
        /// Drops every \r before splitting on \n, so CRLF and LF text give the same lines.
        /// </summary>
        private static string[] Lines(string text) => text.Replace("\r", "").Split('\n');

        /// <summary>
        /// Runs an item of the data dictionary's context menu on a node, as a right-click on it
        /// and a click on the item do.
        /// </summary>
        private static void Command(MainForm form, TreeNode node, string item)
        {
            object panel = Ui.Field<object>(form, "dataPanel");
            // The node is selected first, as a right-click would, before the menu is prepared for
            // it.
            Tree(form).SelectedNode = node;
            MethodInfo prepare = panel.GetType().GetMethod("PrepareContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);
            // The panel's private preparation method must return true for the node, and the item
            // must be available afterwards. Otherwise the command would not be shown to a user,
            // and the test fails before clicking.
            Assert.True((bool)prepare.Invoke(panel, new object[] { node }));
            ToolStripMenuItem menuItem = Ui.Field<ToolStripMenuItem>(panel, item);
            Assert.True(menuItem.Available);
            menuItem.PerformClick();
        }

        private static DesignerUserControl Choose(ConnectionChooserForm chooser, string typeName)
        {
            // Selecting a type by its name puts a new editor in place, so the editor is read only
            // after the selection.
            Ui.Field<ComboBox>(chooser, "comboConnectionType").SelectedItem = typeName;
            return Ui.Field<DesignerUserControl>(chooser, "editor");
        }

        private void FillMySql(DesignerUserControl editor, string password)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(db.ConnectionString(password));
            Ui.Field<TextBox>(editor, "serverTextBox").Text = builder.Server;
            Ui.Field<TextBox>(editor, "userIdTextBox").Text = builder.UserID;
            Ui.Field<TextBox>(editor, "passwordTextBox").Text = builder.Password;
            Ui.Field<TextBox>(editor, "databaseTextBox").Text = builder.Database;
        }

        /// <summary>
        /// Puts a connection to the test database with all its tables into the report, as one
        /// undo step.
        /// </summary>
        private MySqlDataConnection AddMySql(MainForm form, DesignSurface surface)
        {
            MySqlDataConnection connection = new MySqlDataConnection { ConnectionString = db.ConnectionString() };
            // The report is attached before CreateUniqueName, so the name is made against that
            // report's existing names.
            connection.SetReport(surface.GetReport());
            connection.CreateUniqueName();
            connection.CreateAllTables();
            foreach (TableDataSource table in connection.Tables)
            {
                // CreateAllTables adds the tables; each one is then enabled and its schema loaded
                // so its columns exist before tests look up a column such as amount or city.
                table.Enabled = true;
                table.InitSchema();
            }
            // Marks the change with this method's name, which is the single step a later Undo
            // takes back.
            surface.SetModified(nameof(AddMySql));
            // Rebuilds the dictionary tree, since TableNode and the other tree lookups need nodes
            // for the new tables.
            form.RefreshReportTree(surface);
            return connection;
        }

        /// <summary>Sets the alias and disables the city column in the table editor, then closes it by the button.</summary>
        private static void EditTable(Form f, string alias, string button)
        {
            Ui.Field<TextBox>(f, "aliasTextBox").Text = alias;
            DataSourceTree columns = Ui.Field<DataSourceTree>(f, "dataSourceTree");
            TreeView tree = Ui.Field<TreeView>(columns, "tree");
            // Selecting the city node makes the property grid show that column, so the next lines
            // change city's own Enabled flag.
            tree.SelectedNode = Nodes(tree.Nodes).Single(n => n.Text == "city");
            object column = Ui.Field<PropertyGrid>(columns, "propertyGrid").SelectedObject;
            // Set through the type descriptor, as the property grid would, so the editor sees the
            // change the same way it sees a user's edit.
            TypeDescriptor.GetProperties(column)["Enabled"].SetValue(column, false);
            Click(f, button);
        }
    }
}
