/*
 * A Windows Forms tree view that lists a report's data dictionary: connections, their tables,
 * procedures and queries, columns with nested columns and relations, system variables, totals,
 * parameters and registered functions. A second view lists the tables of a single connection, with
 * each checkbox mirroring the item's Enabled flag. LoadReport rebuilds the whole tree from a
 * report, filtered by the Show flags, while LoadConnection, LoadColumns and LoadFlatColumns build
 * the narrower views. Each builder wraps model objects in typed node classes that carry an icon
 * index and a captured enabled flag, and CommitChanges writes those flags back to the tables and
 * columns. Selection goes out through ItemMouseClickEvent and comes in through SetSelectedItem,
 * using dotted column paths or relation objects. The first instance constructed fills a static
 * image list and its index constants, and every node class shares them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Data.Common;
using FastReport;
using FastReport.Data;
using FastReport.Designer;
using FastReport.Utils;
using App.Designer;
using Resources;


namespace App.Connections
{
    /// <summary>
    /// Represents tree view that shows all datasources, columns and dictionary items.
    /// </summary>
    internal class DataSourceTreeView : ExpandStateTreeView, IDataSourceColumn
    {
        #region Constants
        /// <summary>
        /// Depth cap for the recursive column fill. levelCounter rises on entry and falls on exit,
        /// so it tracks the current nesting depth. A relation chain that leads back to an earlier
        /// table therefore stops after about a hundred levels instead of recursing without end.
        /// </summary>
        private const int LEVEL_MAX = 100;
        #endregion

        #region Local Variables
        /// <summary>
        /// Shared by all instances. The first instance constructed outside design mode creates it,
        /// and later instances only attach it. ColumnNode.GetColumnIcon also reads it directly.
        /// </summary>
        static private ImageList imageList = null;

        /// <summary>
        /// Icon indices into imageList. As static ints they stay 0 until the constructor assigns
        /// them, so a node built before any tree view has been constructed gets image 0.
        /// </summary>
        static private int TI_COLUMN;
        static private int TI_DATESET;
        static private int TI_DATABASE;
        static private int TI_BOOLEAN;
        static private int TI_INTEGER;
        static private int TI_DECIMAL;
        static private int TI_FLOAT;
        static private int TI_DATETIME;
        static private int TI_VARIANT;
        static private int TI_BYTES;
        static private int TI_UNKNOWN;
        static private int TI_FUNCT_GROUP;
        static private int TI_RELATION;
        static private int TI_VAR;
        static private int TI_PARAM;
        static private int TI_PROCEDURE;
        static private int TI_QUERY;
        static private int TI_TOTAL;
        static private int TI_ERROR;

        /// <summary>
        /// Set by BindDataOwner and cleared by LoadConnection. CommitChanges marks the surface
        /// modified only while this is non-null.
        /// </summary>
        private DesignSurface designSurface = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool showPlaceholder = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool showTotals = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool showParameters = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool showSystemVariables = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool showTables = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool showLeafColumns = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool showRelations = true;

        /// <summary>
        /// A single delegate rather than an event, so assigning through ItemMouseClickEvent
        /// replaces any earlier handler instead of adding to it. OnAfterSelect raises it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDataSourceColumn.ItemMouseClickEventHandler fOnItemMouseClickEvent;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Private Methods
        /// <summary>
        /// Gets an icon index in the ImageList by the specified CLR type.
        /// </summary>
        /// <returns>The icon index.</returns>
        private static int GetFieldTypeIndex(Type type)
        {
            // Matching uses exact type equality. For example, typeof(ushort) returns TI_INTEGER,
            // which is 3 after construction. typeof(string) matches no test and falls through to
            // TI_COLUMN, which is 2. A nullable type such as int? is not equal to typeof(int), so
            // it also gets TI_COLUMN.
            if (type == typeof(int) ||
                type == typeof(long) ||
                type == typeof(char) ||
                type == typeof(byte) ||
                type == typeof(sbyte) ||
                type == typeof(short) ||
                type == typeof(ushort) ||
                type == typeof(uint) ||
                type == typeof(ulong))
                return TI_INTEGER;

            else if (type == typeof(float) || type == typeof(double))
                return TI_FLOAT;

            else if (type == typeof(decimal))
                return TI_DECIMAL;

            else if (type == typeof(DateTime) ||
                     type == typeof(DateTimeOffset) ||
                     type == typeof(TimeSpan))
                return TI_DATETIME;

            else if (type == typeof(Variant) ||
                     type == typeof(JsonBase))
                return TI_VARIANT;

            else if (type == typeof(Byte[]))
                return TI_BYTES;

            else if (type == typeof(Boolean))
                return TI_BOOLEAN;

            else if (type == typeof(DBNull))
                return TI_ERROR;

            else
                return TI_COLUMN;  // unknown
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Plain get and set on the single handler field; a caller that wants several listeners
        /// must combine delegates itself.
        /// </summary>
        public IDataSourceColumn.ItemMouseClickEventHandler ItemMouseClickEvent
        {
            get { return fOnItemMouseClickEvent; }
            set { fOnItemMouseClickEvent = value; }
        }

        /// <summary>
        /// The getter and setter pairs only store a flag and never rebuild the tree; call
        /// LoadReport afterwards to see the change.
        /// </summary>
        public bool GetShowPlaceholder()
        {
            return showPlaceholder;
        }
        public void SetShowPlaceholder(bool value)
        {
            showPlaceholder = value;
        }
        public bool GetShowTotals()
        {
            return showTotals;
        }
        public void SetShowTotals(bool value)
        {
            showTotals = value;
        }
        public bool GetShowParameters()
        {
            return showParameters;
        }
        public void SetShowParameters(bool value)
        {
            showParameters = value;
        }
        public bool GetShowSystemVariables()
        {
            return showSystemVariables;
        }
        public void SetShowSystemVariables(bool value)
        {
            showSystemVariables = value;
        }
        public bool GetShowTables()
        {
            return showTables;
        }
        public void SetShowTables(bool value)
        {
            showTables = value;
        }
        public bool GetShowLeafColumns()
        {
            return showLeafColumns;
        }
        public void SetShowLeafColumns(bool value)
        {
            showLeafColumns = value;
        }
        public bool GetShowRelations()
        {
            return showRelations;
        }
        public void SetShowRelations(bool value)
        {
            showRelations = value;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Disposes the container created in InitializeComponent. The static image list is shared
        /// with other instances and is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Protected Methods

        #region Public Methods
        public DataSourceTreeView()
        {
            // Runs first so ImageIndex, ShowNodeToolTips and the container are set before the
            // image list is attached.
            InitializeComponent();

            if (!this.DesignMode)
            {
                // Only the first instance builds the images and index constants; every later
                // instance takes the else branch and reuses the same list.
                if (imageList == null)
                {
                    imageList = new ImageList();
                    imageList.ColorDepth = ColorDepth.Depth24Bit;
                    imageList.ImageSize = new System.Drawing.Size(16, 16);
                    imageList.TransparentColor = Color.Transparent;

                    // The list is attached to this control before it is filled, and instances
                    // created later attach the same filled list.
                    ImageList = imageList;
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.Mc()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.KZ()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.MD()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.Md()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.ME()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.Me()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.MF()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.Mf()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.aW()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.MG()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.Mg()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.aX()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.MH()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.ck()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.Cj()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.Kz()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.kA()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.Mh()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.MI()));
                    imageList.Images.Add(FastReport.Utils.Res.GetImage(UiStrings.ck()));

                    // Each constant is the zero-based position of an image in the Add sequence
                    // above. Reordering or inserting Add calls means renumbering these, and any
                    // node created earlier keeps its old index.
                    TI_DATABASE = 0;
                    TI_DATESET = 1;
                    TI_COLUMN = 2;
                    TI_INTEGER = 3;
                    TI_FLOAT = 4;
                    TI_DECIMAL = 5;
                    TI_VARIANT = 6;
                    TI_DATETIME = 7;
                    TI_UNKNOWN = 8;
                    TI_PARAM = 9;
                    TI_TOTAL = 10;
                    TI_FUNCT_GROUP = 11;
                    TI_VAR = 12;
                    TI_RELATION = 14;
                    TI_PROCEDURE = 15;
                    TI_QUERY = 16;
                    TI_BYTES = 17;
                    TI_BOOLEAN = 18;
                    TI_ERROR = 19;
                }
                else
                    this.ImageList = imageList;
            }
        }

        #region Filling tree routine

        /// <summary>
        /// Fills the nodes under a table. It first adds a RelationNode for every enabled relation
        /// whose child is this table and expands it with the parent table's content, then adds the
        /// table's own enabled columns. For example, if Orders is the child of Customers, the
        /// Orders node gets a "Customers" relation node holding the Customers columns, followed by
        /// the Orders columns.
        /// </summary>
        private void FillTableColumns(TableDataSource table, TreeNode parent, bool checkbox, ref int levelCounter)
        {
            if (table == null)
                return;

            // LoadReport always passes true, so a disabled table, including a parent table reached
            // through a relation, adds nothing. In that case its relation node stays empty.
            if (checkbox && table.Enabled == false)
            {
                return;
            }

            // виртуальная защита от бесконечной вложенности
            if (levelCounter > LEVEL_MAX)
                return;
            // Every path that increments the counter decrements it again at the end, so sibling
            // tables each start from the same depth.
            levelCounter++;

            if (GetShowRelations())
            {
                // Scans every relation in the dictionary for each table visited, so the work grows
                // with the number of tables times the number of relations.
                foreach (Relation relation in table.Report.Dictionary.Relations)
                {
                    if (relation.Enabled && relation.ChildDataSource == table)
                    {
                        RelationNode relationNode = new RelationNode(relation);
                        parent.Nodes.Add(relationNode);

                        TableDataSource parentTable = relation.ParentDataSource as TableDataSource;
                        // A relation whose parent is not a TableDataSource keeps its node but gets
                        // no children.
                        if (parentTable == null)
                            continue;

                        this.FillTableColumns(parentTable, relationNode, checkbox, ref levelCounter);
                    }
                }
            }

            foreach (object c in ((table).Columns))
            {
                Column column = c as Column;
                if (column == null)
                    continue;

                if (!column.Enabled)
                    continue;

                // With leaf columns hidden, only columns that have child objects remain, so the
                // tree shows just the nested structures.
                if (!GetShowLeafColumns() && column.ChildObjects.Count == 0)
                    continue;

                ColumnNode columnNode = new ColumnNode(column);
                parent.Nodes.Add(columnNode);

                // Always passes true here, so disabled sub-columns are skipped under table columns
                // whatever the caller passed.
                this.FillTableColumns(column, columnNode, true, ref levelCounter);
            }
            levelCounter--;
        }

        /// <summary>
        /// Recurses through a column's ChildObjects. A leaf column returns before the counter is
        /// touched, which keeps the increment and decrement balanced.
        /// </summary>
        private void FillTableColumns(Column column, TreeNode parent, bool checkbox, ref int levelCounter)
        {
            if (!(column.ChildObjects.Count > 0))
                return;

            if (levelCounter > LEVEL_MAX)
                return;
            levelCounter++;

            foreach (object c in (column).ChildObjects)
            {
                // A Relation found among a column's children reports an error, but the loop
                // continues. The item is added only if it is also a Column.
                if (c is Relation)
                {
                  Exception e = new Exception("datasource/column data structure error");
                    SnapHelper.ShowError(e);
                }

                Column subcolumn = c as Column;
                if (subcolumn == null)
                    continue;

                // With checkbox false, as used by LoadColumns and FillConnectionTables, disabled
                // sub-columns stay in the tree so their checkbox can show and change the state.
                if (checkbox)
                {
                    if (!subcolumn.Enabled)
                        continue;
                }

                if (!GetShowLeafColumns() && subcolumn.ChildObjects.Count == 0)
                    continue;

                ColumnNode columnNode = new ColumnNode(subcolumn);
                parent.Nodes.Add(columnNode);
                // Checked is set after the node is added, so it starts as the column's current
                // Enabled value.
                columnNode.Checked = subcolumn.Enabled;

                this.FillTableColumns(subcolumn, columnNode, checkbox, ref levelCounter);
            }

            levelCounter--;
        }

        /// <summary>
        /// A null surface is ignored and keeps any earlier binding. Otherwise the surface is stored
        /// so that CommitChanges can later mark it modified.
        /// </summary>
        public void BindDataOwner(DesignSurface surface)
        {
            if (surface == null)
                return;

            designSurface = surface;
            this.LoadReport(designSurface.GetReport());
        }

        /// <summary>
        /// Fills the tree view with data of the specified report.
        /// </summary>
        /// <param name="report">Report object to get data from.</param> 
        public void LoadReport(FastReport.Report report)
        {
            // Loading into a disposed control is ignored rather than touching released handles.
            if (IsDisposed)
                return;

            // The save and restore calls bracket the rebuild, together with BeginUpdate and
            // EndUpdate, so clearing and refilling Nodes does not repaint on each step.
            SaveScrollPosition();
            BeginUpdate();

            Nodes.Clear();

            if (GetShowPlaceholder())
                Nodes.Add(new PlaceholderNode());

            // The root for connections uses the same string as key and text; FindRootNode looks it
            // up by this key.
            TreeNode node = Nodes.Add(UiStrings.Ck(), UiStrings.Ck());

            // for data tree    
            foreach (object conn in report.Dictionary.Connections)
            {
                DataConnectionBase dataConnection = conn as DataConnectionBase;
                if (dataConnection == null)
                    continue;

                // Disabled connections get no node at all, so their tables are hidden too.
                if (!dataConnection.Enabled)
                    continue;

                ConnectionNode connNode = new ConnectionNode(dataConnection);
                node.Nodes.Add(connNode);

                // ---- for tables ---- 
                if (!GetShowTables())
                    continue;

                // The sort key is the kind digit followed by the name. This groups plain tables
                // (0) first, then procedures (1), then queries (2), each sorted by name. For
                // example, "0Customers" sorts before "1GetOrders", which sorts before "2Report".
                // When two tables produce the same key, the table name is appended to keep it unique.
                SortedList<string, TableDataSource> sortTables = new SortedList<string, TableDataSource>();
                // GetSourceKind returns 0 for a plain table, 1 for a procedure and 2 for a query,
                // so the kind becomes the leading sort digit.
                foreach (TableDataSource o in dataConnection.Tables)
                {
                    int sortIndex = DataSourceNode.GetSourceKind(o);
                    if (sortIndex == -1)
                        continue;

                    string aliasName = o.Alias;
                    // Plain tables sort by TableName with every ".." removed rather than by alias.
                    // For example, "dbo..Orders" gives the key "0dboOrders".
                    if (sortIndex == 0)
                        aliasName = o.TableName.Replace("..", "");

                    string sortKey = sortIndex.ToString() + aliasName;
                    // Each collision appends "." plus the table's Name and checks again. The key
                    // grows with every step, so the loop ends once the key is unique.
                    while (sortTables.ContainsKey(sortKey))
                        sortKey += "." + o.Name;

                    sortTables.Add(sortKey, o);
                }

                foreach (KeyValuePair<string, TableDataSource> pair in sortTables)
                {
                    if (pair.Value == null)
                        continue;

                    // Disabled tables are skipped only after sorting, so they still take part in
                    // the key collision handling above.
                    if (!pair.Value.Enabled)
                        continue;

                    DataSourceNode tableNode = new DataSourceNode(pair.Value);
                    connNode.Nodes.Add(tableNode);

                    // fill
                    int levelCounter = 0;
                    // Each table starts at depth 0, so one deep table does not use up the depth
                    // budget of its siblings.
                    this.FillTableColumns(pair.Value, tableNode, true, ref levelCounter);
                }
            }

            if (GetShowSystemVariables())
            {
                TreeNode sysVariablesNode = Nodes.Add(UiStrings.acB(), UiStrings.acB(), TI_VAR, TI_VAR);

                SystemVariables sysVariables = report.Dictionary.SystemVariables;
                foreach (SystemVariable variable in sysVariables)
                {
                    // A system variable's name serves as the node key, its tooltip and its insert
                    // text.
                    sysVariablesNode.Nodes.Add(new ExpressionNode(variable.Name, variable.DataType, variable.Name, variable.Name));
                }
            }


            if (GetShowTotals())
            {
                TreeNode totalsNode = Nodes.Add(UiStrings.CL(),
                    UiStrings.CL(),
                    TI_TOTAL, TI_TOTAL);

                foreach (Total t in report.Dictionary.Totals)
                {
                    totalsNode.Nodes.Add(new TotalNode(t));
                }
            }

            if (GetShowParameters())
            {
                TreeNode varsNode = Nodes.Add(UiStrings.Cl(),
                    UiStrings.Cl(),
                    TI_PARAM, TI_PARAM);

                foreach (Parameter parameter in report.Dictionary.Parameters)
                {
                    varsNode.Nodes.Add(new ParameterNode(parameter));
                }

                // Function categories are listed only when parameters are shown. Each category
                // becomes its own top-level node, after the parameters node.
                foreach (FunctionInfo category in RegisteredObjects.Functions.Items)
                {
                    TreeNode categoryNode = Nodes.Add(category.Name, category.Name, TI_FUNCT_GROUP, TI_FUNCT_GROUP);
                    FillFunctions(categoryNode, category.Items);
                }
            }

            RestoreScrollPosition();
            EndUpdate();
        }


        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);

            if (!(e.Node is ConnectionNode) &&
                !(e.Node is DataSourceNode) &&
                !(e.Node is ColumnNode) &&
                !(e.Node is TotalNode) &&
                !(e.Node is ParameterNode))
                e.CancelEdit = true;
        }

        /// <summary>
        /// Adds an ExpressionNode for each function or category and recurses into child items. For
        /// a function Int32 Sum(Int32 a, Int32 b), the node text is "Int32 Sum(Int32, Int32)", the
        /// tooltip is "Int32 Sum(Int32 a, Int32 b)" and the insert text is "Sum(, )".
        /// </summary>
        private void FillFunctions(TreeNode node, List<FunctionInfo> db)
        {
            foreach (FunctionInfo info in db)
            {
                string textVisible, insertText, valuesString;
                Type type;
                ExpressionNode variableNode;

                // Entries without a method, such as categories, take the else branch and use just
                // their Name.
                if (info.Function != null && info.Function.Name != null)
                {
                    type = info.Function.ReturnType;
                    insertText = textVisible = type.Name + " " + info.Function.Name + "(";

                    string paramsAll = "";
                    string paramsType = "";
                    valuesString = "";

                    ParameterInfo[] prms = info.Function.GetParameters();
                    foreach (ParameterInfo p in prms)
                    {
                        // The first parameter starts the lists without a separator. Each later one
                        // adds ", ", and valuesString gets only the separators, so n parameters
                        // give n-1 commas.
                        if (paramsAll == "")
                        {
                            paramsAll = p.ParameterType.Name + " " + p.Name;
                            paramsType = p.ParameterType.Name;
                        }
                        else
                        {
                            paramsAll += ", " + p.ParameterType.Name + " " + p.Name;
                            paramsType += ", " + p.ParameterType.Name;
                            valuesString += ", ";
                        }
                    }
                    textVisible += paramsAll + ")";
                    insertText += paramsType + ")";
                    // A function with no parameters ends up as "Name()".
                    valuesString = info.Function.Name + "(" + valuesString + ")";
                }
                else
                {
                    textVisible = info.Name;
                    insertText = info.Name;
                    type = null;
                    // With a null type, the ExpressionNode gets the TI_UNKNOWN icon. An empty
                    // insert text makes GetInsertText fall back to the node text.
                    valuesString = string.Empty;
                }
                // The signature with types only becomes the node name and text, the full signature
                // becomes the tooltip, and the call skeleton becomes the insert text.
                variableNode = new ExpressionNode(insertText, type, textVisible, valuesString);
                node.Nodes.Add(variableNode);
                if (info.Items != null)
                    FillFunctions(variableNode, info.Items);
            }
        }

        /// <summary>
        /// Replaces the children of parent with every column of the table, enabled or not, with
        /// Checked mirroring Enabled. Sub-columns are filled with checkbox false, so disabled ones
        /// are kept too.
        /// </summary>
        public void LoadColumns(TableDataSource component, TreeNode parent)
        {
            parent.Nodes.Clear();

            foreach (object o in component.Columns)
            {
                Column c = o as Column;
                if (c == null)
                    continue;

                ColumnNode columnNode = new ColumnNode(c);
                parent.Nodes.Add(columnNode);
                columnNode.Checked = c.Enabled;

                // fill
                int levelCounter = 0;
                this.FillTableColumns(c, columnNode, false, ref levelCounter);
            }
        }

        /// <summary>
        /// A null connNode means a flat view: the whole tree is cleared and tables go at the root.
        /// Otherwise only that group's children are replaced, and only tables matching the group's
        /// kind are added.
        /// </summary>
        private void FillConnectionTables(GroupNode connNode, DataConnectionBase dataConnection)
        {
            if (connNode == null)
                this.Nodes.Clear();
            else
                connNode.Nodes.Clear();

            for (int i = 0; i < dataConnection.Tables.Count; i++)
            {
                TableDataSource t = dataConnection.Tables[i];

                // in connection view
                if (connNode != null)
                {
                    // A Procedures group keeps only ProcedureDataSource items. Any other group
                    // drops them and then filters on SelectCommand below.
                    if (connNode.GetKind() == GroupNode.GroupKind.Procedures)
                    {
                        if (!(dataConnection.Tables[i] is ProcedureDataSource))
                            continue;
                    }
                    else
                    {
                        if (dataConnection.Tables[i] is ProcedureDataSource)
                            continue;

                        // Together with the next test, a Plain group keeps tables with an empty
                        // SelectCommand and a Sql group keeps those with a non-empty one.
                        if (connNode.GetKind() != GroupNode.GroupKind.Plain)
                        {
                            if (string.IsNullOrEmpty(t.SelectCommand))
                                continue;
                        }

                        if (connNode.GetKind() != GroupNode.GroupKind.Sql)
                        {
                            if (!string.IsNullOrEmpty(t.SelectCommand))
                                continue;
                        }
                    }
                }

                DataSourceNode tableNode = new DataSourceNode(t);
                if (connNode != null)
                    connNode.Nodes.Add(tableNode);
                else
                    this.Nodes.Add(tableNode);

                // Checked starts from the table's Enabled flag. The node also captured that flag
                // in its constructor.
                tableNode.Checked = t.Enabled;

                // fill
                Column table = t;
                // Every top-level column is listed, disabled ones included, so each can be toggled
                // through its checkbox.
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    Column c = table.Columns[j];
                    ColumnNode columnNode = new ColumnNode(c);
                    tableNode.Nodes.Add(columnNode);
                    columnNode.Checked = c.Enabled;

                    int levelCounter = 0;
                    this.FillTableColumns(c, columnNode, false, ref levelCounter);
                }

                // add empty node
                if (connNode != null)
                {
                    // In the grouped view, a table without columns gets a NoDataNode child so it
                    // still shows content when expanded.
                    if (tableNode.Nodes.Count == 0)
                        tableNode.Nodes.Add(new NoDataNode());
                }
            }
        }

        public void LoadConnection(DataConnectionBase component, GroupNode.GroupKind showType)
        {
            // Clearing the surface means a later CommitChanges writes the enabled flags without
            // marking any report modified.
            designSurface = null;

            if (component.CanContainProcedures || component.IsSqlBased)
            {
                // Group nodes are built only on the first call, while the tree is empty, or when
                // All is requested. Later calls refill only the group matching showType.
                if (this.Nodes.Count == 0 || showType == GroupNode.GroupKind.All) // first init tree
                {
                    Nodes.Clear();

                    GroupNode all = new GroupNode(GroupNode.GroupKind.Plain);
                    // Each group starts with a NoDataNode child, so the control draws it as
                    // expandable before any tables are loaded for it.
                    all.Nodes.Add(new NoDataNode());
                    Nodes.Add(all);

                    if (component.CanContainProcedures)
                    {
                        GroupNode procs = new GroupNode(GroupNode.GroupKind.Procedures);
                        procs.Nodes.Add(new NoDataNode());
                        Nodes.Add(procs);
                    }

                    if (component.IsSqlBased)
                    {
                        GroupNode query = new GroupNode(GroupNode.GroupKind.Sql);
                        query.Nodes.Add(new NoDataNode());
                        Nodes.Add(query);
                    }
                }
                else // only change connection type
                {
                    // Only the first group of the requested kind is refilled. Other groups keep
                    // their current children.
                    foreach (GroupNode node in this.Nodes)
                    {
                        if (node.GetKind() == showType)
                        {
                            this.FillConnectionTables(node, component);
                            break;
                        }
                    }
                }
            }
            else
            {
                try
                {
                    // For connections without procedures or SQL, all tables are created up front.
                    // A failure shows its message, and whatever tables exist are still listed.
                    component.CreateAllTables();
                }
                catch (Exception ex)
                {
                    SnapHelper.ShowError(ex.Message);
                }

                this.FillConnectionTables(null, component);
            }
        }

        /// <summary>
        /// The tree is cleared first, so a null table or column list leaves it empty. Only enabled
        /// top-level columns are added, with no children and no checkbox state.
        /// </summary>
        public void LoadFlatColumns(TableDataSource table)
        {
            Nodes.Clear();

            if (table == null || table.Columns == null)
                return;

            foreach (Column column in table.Columns)
            {
                if (!column.Enabled)
                    continue;

                ColumnNode columnNode = new ColumnNode(column);
                Nodes.Add(columnNode);
            }
        }
        #endregion Filling tree routine

        /// <summary>
        /// Tries to fill the bound object properties from the tree elements.
        /// </summary>     
        private void SetColumnsToDataEntities(TreeNodeCollection nodes)
        {
            // Depth-first, copies the enabled flag held by each DataSourceNode and ColumnNode back
            // to its model object. This flag is set in the node constructor and changed through
            // SetSourceEnabled or SetColumnEnabled.
            foreach (System.Windows.Forms.TreeNode treeNode in nodes)
            {
                DataSourceNode table = treeNode as DataSourceNode;
                if (table != null)
                {
                    table.GetTable().Enabled = table.GetSourceEnabled();
                }
                else
                {
                    ColumnNode column = treeNode as ColumnNode;
                    if (column != null)
                    {
                        column.GetColumn().Enabled = column.GetColumnEnabled();
                    }
                }
                // The same Column can be reached through more than one node, for example via a
                // relation. Each write replaces the previous one, so the node visited last
                // decides.
                this.SetColumnsToDataEntities(treeNode.Nodes);
            }
        }

        public void CommitChanges()
        {
            this.SetColumnsToDataEntities(this.Nodes);

            // Only set when a report was bound through BindDataOwner.
            if (designSurface != null)
                designSurface.SetModified(UiStrings.acb());

        }

        /// <summary>
        /// Depth-first search that returns the first match. A ColumnNode matches by its dotted full
        /// path and a RelationNode by its relation's alias.
        /// </summary>
        private TreeNode FindColumnUserName(TreeNodeCollection nodes, string name)
        {
            foreach (TreeNode node in nodes)
            {
                if (node is ColumnNode)
                {
                    if (((ColumnNode)node).GetFullPath() == name)
                        return node;
                }
                else if (node is RelationNode)
                {
                    if (((RelationNode)node).Relation.Alias == name)
                        return node;
                }

                TreeNode result = FindColumnUserName(node.Nodes, name);
                if (result != null)
                    return result;
            }
            return null;
        }

        public Control GetControl()
        {
            return this;
        }

        /// <summary>
        /// Returns a dotted path string for a column and the Relation object for a relation.
        /// SetSelectedItem accepts both shapes, so the two calls round-trip.
        /// </summary>
        public object GetSelectedItem()
        {
            if (SelectedNode is ColumnNode)
                return ((ColumnNode)SelectedNode).GetFullPath();
            else if (SelectedNode is RelationNode)
                return ((RelationNode)SelectedNode).Relation;
            else
                return null;
        }

        #region Checked Items Counter
        /// <summary>
        /// Counts checked DataSourceNodes at any depth. Checked column nodes are not counted.
        /// </summary>
        private void CheckedItemsFinder(TreeNodeCollection nodes, ref int counter)
        {
            foreach (System.Windows.Forms.TreeNode treeNode in nodes)
            {
                DataSourceNode result = treeNode as DataSourceNode;
                if (result != null)
                {
                    if (result.Checked)
                        counter++;
                }

                this.CheckedItemsFinder(treeNode.Nodes, ref counter);
            }
        }

        public int CountChecked()
        {
            int counter = 0;
            this.CheckedItemsFinder(Nodes, ref counter);
            return counter;
        }
        #endregion

        public TreeNode FindRootNode()
        {
            // Throws if the connections root was never built by LoadReport, for example after
            // LoadConnection or LoadFlatColumns.
            TreeNode[] nodes = Nodes.Find(UiStrings.Ck(), false);
            if (nodes.Length == 0)
                throw new Exception("Database root not found");

            return nodes[0];
        }
        #endregion Public Methods

        #region Events Handlers
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // AfterSelect also fires when SelectedNode is set in code, as SetSelectedItem does, so
            // the handler runs for programmatic selection too. A placeholder reports null, and
            // other node types raise nothing.
            base.OnAfterSelect(e);

            if (e.Node is ColumnNode)
            {
                ItemMouseClickEvent?.Invoke(this, new IDataSourceColumn.DataSourceColumnClickEventArgs((e.Node as ColumnNode).GetColumn()));
            }
            else if (e.Node is RelationNode)
            {
                ItemMouseClickEvent?.Invoke(this, new IDataSourceColumn.DataSourceColumnClickEventArgs((e.Node as RelationNode).Relation));
            }
            else if(e.Node is PlaceholderNode)
            {
                ItemMouseClickEvent?.Invoke(this, new IDataSourceColumn.DataSourceColumnClickEventArgs(null));
            }

        }
        #endregion

        /// <summary>
        /// Sets using treeview item specifed by the item param. 
        /// </summary>
        public void SetSelectedItem(Object item)
        {
            // A Relation is looked up by its alias and a string by dotted column path. Any other
            // item, null included, leaves the name empty.
            string name = string.Empty;

            if (item is Relation)
                name = (item as Relation).Alias;
            else if (item is string)
                name = item as string;


            if (string.IsNullOrEmpty(name))
            {
                // An empty name selects the first top-level node, which is the placeholder when
                // that is shown.
                if (Nodes.Count > 0)
                    SelectedNode = Nodes[0];
            }
            else
            {
                TreeNode node = FindColumnUserName(Nodes, name);
                // If no node matches, the current selection is left unchanged.
                if (node != null)
                    SelectedNode = node;
            }
        }

        /// <summary>
        /// проверка является ли узел таблицей БД
        /// </summary>
        public static bool IsDataSourceNode(TreeNode node)
        {
            // A column node also counts when its column is itself a DataSourceBase, as nested data
            // sources are.
            if (node is DataSourceNode)
                return true;

            if (node is ColumnNode)
            {
                ColumnNode n = node as ColumnNode;
                if (n.GetColumn() is DataSourceBase)
                    return true;
            }
            return false;
        }

        #region Component Designer generated code
        /// <summary>
        /// ShowNodeToolTips lets the tooltips that ExpressionNode sets on the base TreeNode appear.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.ImageIndex = 0;
            this.LineColor = System.Drawing.Color.Black;
            this.SelectedImageIndex = 0;
            this.ShowNodeToolTips = true;
            this.ResumeLayout(false);
        }
        #endregion

        #region Tree Nodes
        /// <summary>
        /// Holds a name, alias, prefix, suffix and child list, with no behaviour of its own.
        /// </summary>
        private class TreeItemInfo
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string name;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string alias;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string prefix;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string suffix;
            public List<TreeItemInfo> Children;

            public string GetName()
            {
                return name;
            }
            public void SetName(string value)
            {
                name = value;
            }
            public string GetAlias()
            {
                return alias;
            }
            public void SetAlias(string value)
            {
                alias = value;
            }
            public string GetPrefix()
            {
                return prefix;
            }
            public void SetPrefix(string value)
            {
                prefix = value;
            }
            public string GetSuffix()
            {
                return suffix;
            }
            public void SetSuffix(string value)
            {
                suffix = value;
            }
        }

        internal class PlaceholderNode : TreeNode
        {
            /// <summary>
            /// Selecting this node raises ItemMouseClickEvent with a null item.
            /// </summary>
            public PlaceholderNode()
            {
                Name = UiStrings.aEa();
                Text = UiStrings.aEa();
                ImageIndex = TI_ERROR;
                SelectedImageIndex = TI_ERROR;
            }
        }

        internal class ConnectionNode : TreeNode
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private DataConnectionBase connection;

            public DataConnectionBase GetConnection()
            {
                return connection;
            }

            public void SetConnection(DataConnectionBase value)
            {
                connection = value;
            }

            /// <summary>
            /// Keyed by the connection's Name and labelled with its Alias; a null connection throws
            /// when Name is read.
            /// </summary>
            public ConnectionNode(DataConnectionBase connection)
            {
                this.SetConnection(connection);
                Name = GetConnection().Name;
                Text = GetConnection().Alias;
                ImageIndex = TI_DATABASE;
                SelectedImageIndex = TI_DATABASE;
            }
        }

        internal class GroupNode : TreeNode
        {
            internal enum GroupKind
            {
                All,
                Plain,
                Procedures,
                Sql
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private GroupKind kind;

            /// <summary>
            /// All, or any other value, falls back to the last string. The node uses this text for
            /// both Name and Text.
            /// </summary>
            private string GetName()
            {
                if (GetKind() == GroupKind.Plain) return UiStrings.aEB();
                if (GetKind() == GroupKind.Procedures) return UiStrings.aEb();
                if (GetKind() == GroupKind.Sql) return UiStrings.aEC();
                return UiStrings.aEc();
            }

            /// <summary>
            /// Plain and All both get the data set icon.
            /// </summary>
            private int GetImage()
            {
                if (GetKind() == GroupKind.Procedures) return TI_PROCEDURE;
                if (GetKind() == GroupKind.Sql) return TI_QUERY;
                return TI_DATESET;
            }

            public GroupKind GetKind()
            {
                return kind;
            }

            public void SetKind(GroupKind value)
            {
                kind = value;
            }

            public GroupNode(GroupKind kind)
            {
                this.SetKind(kind);
                Name = this.GetName();
                Text = Name;
                ImageIndex = this.GetImage();
                SelectedImageIndex = ImageIndex;
            }
        }

        internal class NoDataNode : TreeNode
        {
            public NoDataNode()
            {
                Name = UiStrings.aED();
                Text = UiStrings.aED();
                ImageIndex = TI_DATESET;
                SelectedImageIndex = TI_DATESET;
            }
        }

        internal class DataSourceNode : TreeNode
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TableDataSource table;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private bool enabled;

            public TableDataSource GetTable()
            {
                return table;
            }

            public void SetTable(TableDataSource value)
            {
                table = value;
            }

            public bool GetSourceEnabled()
            {
                return enabled;
            }

            public void SetSourceEnabled(bool value)
            {
                enabled = value;
            }

            /// <summary>
            /// Returns -1 for null, 1 for a procedure, and otherwise 0 or 2 depending on whether
            /// SelectCommand is empty. LoadReport uses this value as the leading sort digit.
            /// </summary>
            public static int GetSourceKind(TableDataSource dataset)
            {
                if (dataset == null)
                    return -1;

                ProcedureDataSource proc = dataset as ProcedureDataSource;
                if (proc == null)
                {
                    if (string.IsNullOrEmpty(dataset.SelectCommand))
                    {
                        return 0;
                    }
                    else
                    {
                        return 2;
                    }
                }
                else
                {
                    return 1;
                }
            }

            public DataSourceNode(TableDataSource dataset)
            {
                this.SetTable(dataset);
                this.SetSourceEnabled(dataset.Enabled);

                ProcedureDataSource proc = dataset as ProcedureDataSource;
                if (proc == null)
                {
                    Name = this.GetTable().Name;
                    Text = this.GetTable().Alias;

                    if (string.IsNullOrEmpty(this.GetTable().SelectCommand))
                    {
                        ImageIndex = TI_DATESET;
                        SelectedImageIndex = TI_DATESET;
                    }
                    else
                    {
                        ImageIndex = TI_QUERY;
                        SelectedImageIndex = TI_QUERY;
                    }
                }
                else
                {
                    // A procedure is named and labelled by its SelectCommand, not by Name or
                    // Alias.
                    Name = proc.SelectCommand;
                    Text = proc.SelectCommand;
                    ImageIndex = TI_PROCEDURE;
                    SelectedImageIndex = TI_PROCEDURE;
                }
            }

            public DataSourceBase GetDataSource()
            {
                return GetTable();
            }

            /// <summary>
            /// Builds the dotted path from node texts while the parent is a column, data source or
            /// relation node. A table directly under a connection or group yields just its text,
            /// for example "Orders".
            /// </summary>
            public string GetFullPath()
            {
                string result = this.Text;

                TreeNode parent = this.Parent;
                if (parent == null)
                    return result;

                if (parent is ColumnNode)
                {
                    return ((ColumnNode)parent).GetFullPath() + "." + result;
                }
                else if (parent is DataSourceNode)
                {
                    return ((DataSourceNode)parent).GetFullPath() + "." + result;
                }
                else if (parent is RelationNode)
                {
                    return ((RelationNode)parent).GetFullPath() + "." + result;
                }
                else
                    return result;
            }
        }

        internal class ColumnNode : TreeNode
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private Column column;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private bool enabled;

            public Column GetColumn()
            {
                return column;
            }

            public void SetColumn(Column value)
            {
                column = value;
            }

            public bool GetColumnEnabled()
            {
                return enabled;
            }

            public void SetColumnEnabled(bool value)
            {
                enabled = value;
            }

            /// <summary>
            /// Key is the column Name and label its Alias. Nested data sources get the data set
            /// icon, and other columns get an icon from their DataType.
            /// </summary>
            public ColumnNode(Column column)
            {
                this.SetColumn(column);
                this.SetColumnEnabled(column.Enabled);

                Name = column.Name;
                Text = column.Alias;

                int iconIndex = 0;
                if (column is DataSourceBase)
                    iconIndex = TI_DATESET;
                else
                    iconIndex = DataSourceTreeView.GetFieldTypeIndex(column.DataType);

                SelectedImageIndex = iconIndex;
                ImageIndex = iconIndex;
            }

            /// <summary>
            /// Reads the shared image list, which exists only after a tree view has been
            /// constructed outside design mode.
            /// </summary>
            public static Image GetColumnIcon(Column column)
            {
                int iconIndex = 0;
                if (column is DataSourceBase)
                    iconIndex = TI_DATESET;
                else
                    iconIndex = DataSourceTreeView.GetFieldTypeIndex(column.DataType);
                return DataSourceTreeView.imageList.Images[iconIndex];
            }

            /// <summary>
            /// Starts at the column's model parent, not the column itself, and returns the nearest
            /// DataSourceBase above it, or null if there is none.
            /// </summary>
            public DataSourceBase GetParentDataSource()
            {
                Base node = this.GetColumn().Parent;
                while (node != null)
                {
                    if (node is FastReport.Data.DataSourceBase)
                    {
                        return (FastReport.Data.DataSourceBase)node;
                    }
                    node = node.Parent;
                }

                return null;
            }

            /// <summary>
            /// For example, a City column under an Address column under Orders yields
            /// "Orders.Address.City". A Name column under a Customers relation node under Orders
            /// yields "Orders.Customers.Name".
            /// </summary>
            public string GetFullPath()
            {
                string result = this.Text;

                TreeNode parent = this.Parent;
                if (parent == null)
                    return result;

                if (parent is ColumnNode)
                {
                    return ((ColumnNode)parent).GetFullPath() + "." + result;
                }
                else if (parent is DataSourceNode)
                {
                    return ((DataSourceNode)parent).GetFullPath() + "." + result;
                }
                else if (parent is RelationNode)
                {
                    return ((RelationNode)parent).GetFullPath() + "." + result;
                }
                else
                    return result;
            }

            public string GetFullName()
            {
                return GetFullPath();
            }
        }

        internal class ExpressionNode : TreeNode
        {
            public System.Type ValueType;
            /// <summary>
            /// Declared with new, so it hides TreeNode.ToolTipText. Code holding the node as a
            /// TreeNode sees the base property, not this field.
            /// </summary>
            public new string ToolTipText;
            public string InsertText;

            public ExpressionNode(string name, string dataType, string toolTipText, string insertText)
            {
                ToolTipText = toolTipText;
                Name = name;
                Text = name;
                InsertText = insertText;

                // "String" maps to string, which gets the column icon. "DateTime" maps to
                // DateTime, "Float" and "Currency" map to float, and "Bitmap" gets no type and the
                // unknown icon. Every other name, such as "Boolean", becomes int and shows the
                // integer icon.
                if (dataType == "String")
                {
                    ValueType = typeof(string);
                }
                else if (dataType == "DateTime")
                {
                    ValueType = typeof(DateTime);
                }
                else if (dataType == "Bitmap")
                {
                    ValueType = null;
                    SelectedImageIndex = TI_UNKNOWN;
                    ImageIndex = TI_UNKNOWN;
                }
                else if (dataType == "Float" || dataType == "Currency")
                {
                    ValueType = typeof(float);
                }
                else
                {
                    ValueType = typeof(int);
                }

                if (ValueType != null)
                {
                    SelectedImageIndex = DataSourceTreeView.GetFieldTypeIndex(ValueType);
                    ImageIndex = SelectedImageIndex;
                }
            }

            public ExpressionNode(string name, Type dataType, string toolTipText, string insertText)
            {
                ValueType = dataType;
                ToolTipText = toolTipText;
                Name = name;
                Text = name;
                InsertText = insertText;
                // This constructor also sets the base tooltip that the control displays; the field
                // above keeps a separate copy.
                base.ToolTipText = toolTipText;

                if (ValueType != null)
                {
                    SelectedImageIndex = DataSourceTreeView.GetFieldTypeIndex(ValueType);
                    ImageIndex = SelectedImageIndex;
                }
                else
                {
                    SelectedImageIndex = TI_UNKNOWN;
                    ImageIndex = TI_UNKNOWN;
                }
            }

            /// <summary>
            /// An empty or null InsertText falls back to the node text, as happens for function
            /// categories.
            /// </summary>
            public string GetInsertText()
            {
                if (this.InsertText != null && this.InsertText != string.Empty)
                    return this.InsertText;

                return this.Text;
            }
        }

        internal class TotalNode : TreeNode
        {
            public Total Total;

            /// <summary>
            /// Named and labelled by the total's Name; every total uses the same icon.
            /// </summary>
            public TotalNode(FastReport.Data.Total total)
            {
                Total = total;
                Name = total.Name;
                Text = total.Name;
                SelectedImageIndex = TI_TOTAL;
                ImageIndex = TI_TOTAL;
            }

            public string GetCaption()
            {
                return this.Text;
            }
        }

        internal class ParameterNode : TreeNode
        {
            public Parameter Parameter;

            public ParameterNode(Parameter parameter)
            {
                Parameter = parameter;
                Name = parameter.Name;
                Text = parameter.Name;
                // The icon comes from the parameter's CLR DataType through the same mapping as
                // columns.
                int iconIndex = DataSourceTreeView.GetFieldTypeIndex(parameter.DataType);
                SelectedImageIndex = iconIndex;
                ImageIndex = iconIndex;
            }

            public string GetCaption()
            {
                return this.Text;
            }
        }

        internal class RelationNode : TreeNode
        {
            public Relation Relation;

            public RelationNode(Relation relationNode)
            {
                Relation = relationNode;

                DataSourceBase parentDataset = relationNode.ParentDataSource;
                // A relation without a parent data source gets a fixed label in place of a table
                // name.
                if (parentDataset == null)
                {
                    Name = UiStrings.NU();
                    Text = UiStrings.NU();
                }
                else
                {
                    Name = parentDataset.Name;
                    Text = parentDataset.Alias;
                }

                int iconIndex = TI_RELATION;
                SelectedImageIndex = iconIndex;
                ImageIndex = iconIndex;
            }

            /// <summary>
            /// Uses the same walk as the column and data source paths. A relation node under Orders
            /// with text Customers yields "Orders.Customers", while FindColumnUserName matches
            /// relation nodes by alias instead.
            /// </summary>
            public string GetFullPath()
            {
                string result = this.Text;

                TreeNode parent = this.Parent;
                if (parent == null)
                    return result;

                if (parent is ColumnNode)
                {
                    return ((ColumnNode)parent).GetFullPath() + "." + result;
                }
                else if (parent is DataSourceNode)
                {
                    return ((DataSourceNode)parent).GetFullPath() + "." + result;
                }
                else if (parent is RelationNode)
                {
                    return ((RelationNode)parent).GetFullPath() + "." + result;
                }
                else
                    return result;
            }

            public string GetDisplayPath()
            {
                return GetFullPath();
            }
        }
        #endregion
    }
}
