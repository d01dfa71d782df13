/*
 * Edits one report band in a modal dialog with three pages: general band options, geometry through
 * ComponentEditor, and content through ContentDesigner, switched by the side radio buttons. The
 * node constructor gets the band from its BandNode and sets which geometry fields may change. On
 * Load the band's values are copied into the controls, and only the group box for the band's type
 * (data, group header or footer, child) is shown. On OK, each page writes back only if it reports
 * changes: IsModified compares every general control with the band before ApplyBand copies them
 * over, and the band's container is then marked modified.
 */
using FastReport;
using FastReport.Data;
using FastReport.Design;
using System;
using System.Windows.Forms;
using App.Designer;
using App.Export;
using Resources;

namespace App.Connections
{
    internal partial class BandPropertiesForm : PersistentForm
    {
        /// <summary>
        /// The band being edited. It stays null when the parameterless constructor is used, and
        /// every handler checks for that before touching the band.
        /// </summary>
        private FastReport.BandBase band;
        /// <summary>
        /// The side strip with the three page radio buttons that choose which of the three
        /// overlapping pages is shown.
        /// </summary>
        private Panel sidePanel;
        /// <summary>
        /// The general page. It has the same location and size as componentEditor and
        /// contentDesigner, so OnPageRadioCheckedChanged shows one of them at a time.
        /// </summary>
        private Panel generalPanel;
        private Button okButton;
        private Button cancelButton;
        private ImageRadioButton generalRadio;
        private ImageRadioButton geometryRadio;
        private ComponentEditor componentEditor;
        private ImageRadioButton contentRadio;
        private ContentDesigner contentDesigner;
        private CheckBox keepTogetherCheckBox;
        private Button columnsButton;
        private ImageList imageList;
        /// <summary>
        /// dataGroupBox, groupGroupBox and childGroupBox sit at the same spot inside generalPanel;
        /// LoadBand shows at most one of them, chosen by the band type.
        /// </summary>
        private LegendGroupBox dataGroupBox;
        private StyledTextBox outlineTextBox;
        private Label outlineLabel;
        private CheckBox startNewPageCheckBox;
        private Label repeatLabel;
        private NumericUpDown repeatNumeric;
        private CheckBox firstRowStartsNewPageCheckBox;
        private CheckBox printOnBottomCheckBox;
        private CheckBox keepChildCheckBox;
        private StyledTextBox filterTextBox;
        private Label filterLabel;
        private LegendGroupBox sortGroupBox;
        private CheckBox sort3AscendingCheckBox;
        private StyledTextBox sort3TextBox;
        private Label sort3Label;
        private CheckBox sort2AscendingCheckBox;
        private StyledTextBox sort2TextBox;
        private Label sort2Label;
        private CheckBox sort1AscendingCheckBox;
        private StyledTextBox sort1TextBox;
        private Label sort1Label;
        private DataSourceTreeView dataSourceTree;
        private Label dataSourceLabel;
        private Label maxRowsLabel;
        private Label rowCountLabel;
        private NumericUpDown maxRowsNumeric;
        private NumericUpDown rowCountNumeric;
        private Label relationLabel;
        private RelationComboBox relationComboBox;
        private CheckBox printIfDatasourceEmptyCheckBox;
        private CheckBox printIfDetailEmptyCheckBox;
        private CheckBox keepDetailCheckBox;
        private CheckBox collectChildRowsCheckBox;
        private Label parentIdLabel;
        private Label idColumnLabel;
        private UnitNumericBox indentBox;
        private Label indentLabel;
        private LegendGroupBox hierarchyGroupBox;
        private CheckBox resetPageNumberCheckBox;
        private StyledTextBox idColumnTextBox;
        private StyledTextBox parentIdTextBox;
        private LegendGroupBox groupGroupBox;
        private StyledTextBox conditionTextBox;
        private Label conditionLabel;
        private CheckBox groupResetPageNumberCheckBox;
        private CheckBox keepWithDataCheckBox;
        private CheckBox repeatOnEveryPageCheckBox;
        private CheckBox groupKeepTogetherCheckBox;
        private Label sortOrderLabel;
        private ComboBox sortOrderComboBox;
        private LegendGroupBox childGroupBox;
        private Label completeToNRowsLabel;
        private NumericUpDown completeToNRowsNumeric;
        private CheckBox fillUnusedSpaceCheckBox;
        private CheckBox printIfDatabandEmptyCheckBox;
        /// <summary>
        /// The designer node the band came from. Its GetBounds() supplies the data owner for the
        /// source tree and the object that is refreshed and marked modified on OK.
        /// </summary>
        private BandNode bandNode = null;
        /// <summary>
        /// Set when the columns editor closes with OK, and never cleared. IsModified cannot compare
        /// the column copy with the band, so this flag is what reports that columns changed.
        /// </summary>
        private bool columnsChanged = false;
        /// <summary>
        /// Working copy of a data band's column settings, filled in LoadBand. The columns editor
        /// edits this copy, and ApplyBand copies it back into the band, so Cancel leaves the band's
        /// columns untouched. It stays null for bands that are not data bands, whose columns button
        /// is hidden with dataGroupBox.
        /// </summary>
        private BandColumns bandColumns = null;

        /// <summary>
        /// Builds only the controls. band and bandNode stay null, so loading and OK do nothing.
        /// </summary>
        public BandPropertiesForm()
        {
            InitializeComponent();
            
        }

        public BandPropertiesForm(BandNode node)
        {
            InitializeComponent();
            // At design time no node is read and no editor is configured.
            if(DesignMode) return;
            bandNode = node;
            // The node's component must be a BandBase, or this cast throws InvalidCastException.
            band = (BandBase)bandNode.GetComponent();
            if(DesignMode) return;
            contentDesigner.SetEditEnabled(true);
            contentDesigner.SetSelectEnabled(true);
            // A band's position is fixed by the page layout, so the left and top fields are locked
            // in the geometry editor.
            componentEditor.SetLeftEnabled(false);
            componentEditor.SetTopEnabled(false);
            var ck = node.GetBand().Page as FastReport.ReportPage;
            // Width is locked only on a ReportPage with a limited width, when the page has one
            // column or fewer or the band does not depend on columns. For example, a two-column
            // page with a column-dependent band keeps width editable.
            if (ck != null && !ck.UnlimitedWidth)
            {
                if (ck.Columns.Count <= 1 || !node.GetBand().IsColumnDependentBandDesginer())
                {
                    componentEditor.SetWidthEnabled(false);
                }
            }
            // The designer starts with geometryRadio checked. Checking generalRadio here raises
            // OnPageRadioCheckedChanged, so the dialog opens on the general page.
            generalRadio.Checked = true;
            // Binding the enum values makes each item a boxed SortOrder. LoadBand can then select
            // the band's value directly, and IsModified and ApplyBand can cast SelectedItem back.
            sortOrderComboBox.DataSource = Enum.GetValues(typeof(FastReport.SortOrder));
        }

        /// <summary>
        /// Shared by all three radio buttons. Every page is hidden first and then the one for the
        /// first checked button is shown, tested in the order general, geometry, content. If no
        /// button is checked, all pages stay hidden.
        /// </summary>
        private void OnPageRadioCheckedChanged(object sender, EventArgs e)
        {
            componentEditor.Visible = false;
            generalPanel.Visible = false;
            contentDesigner.Visible = false;
            if (generalRadio.Checked)
                generalPanel.Visible = true;
            else if (geometryRadio.Checked)
                componentEditor.Visible = true;
            else if (contentRadio.Checked)
                contentDesigner.Visible = true;
        }

        /// <summary>
        /// Runs once when the form is shown. Both sub-editors get the band before the general
        /// controls are filled. A null band, from the parameterless constructor, leaves every
        /// control at its designer defaults.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            if (band == null)
                return;
            componentEditor.LoadComponent(band);
            contentDesigner.LoadComponent(band);
            LoadBand();
        }

        private void LoadBand()
        {
            // Start with every type-specific group hidden; the checks below re-show the one that
            // matches. A band that is none of these types shows only the common options.
            dataGroupBox.Visible = false;
            groupGroupBox.Visible = false;
            childGroupBox.Visible = false;
            // The window title is the band name between two fixed resource strings.
            Text = UiStrings.Xc() + band.Name + UiStrings.cM();
            startNewPageCheckBox.Checked = band.StartNewPage;
            firstRowStartsNewPageCheckBox.Checked = band.FirstRowStartsNewPage;
            printOnBottomCheckBox.Checked = band.PrintOnBottom;
            keepChildCheckBox.Checked = band.KeepChild;
            // NumericUpDown accepts only values inside its Minimum and Maximum, and this control
            // keeps the default range. A band value outside that range makes this assignment
            // throw. The same applies to rowCountNumeric and maxRowsNumeric below.
            repeatNumeric.Value = band.RepeatBandNTimes;
            outlineTextBox.Text = band.OutlineExpression;
            DataBand dataBand = band as DataBand;
            if (dataBand!=null)
            {
                // Relations are loaded before SetRelation further down, so the band's current
                // relation can be found in the list.
                relationComboBox.LoadRelations(band.Report);
                dataGroupBox.Visible = true;
                // The tree is bound to the designer's bounds object for this node and fully
                // expanded, so that Nodes.Find below can reach nested table nodes.
                dataSourceTree.BindDataOwner(bandNode.GetBounds());
                dataSourceTree.ExpandAll();
                // With no data source, the first top-level node is selected. Otherwise a table
                // source is found by name anywhere in the tree and its first match is selected. A
                // source that is not a TableDataSource, or a name with no match, leaves the
                // selection unchanged.
                if (dataBand.DataSource == null)
                {
                    if(dataSourceTree.Nodes.Count > 0)
                        dataSourceTree.SelectedNode = dataSourceTree.Nodes[0];
                }
                else
                {
                    TableDataSource tableDataSource = dataBand.DataSource as TableDataSource;
                    if (tableDataSource != null)
                    {
                        TreeNode treeNode = dataSourceTree.FindRootNode();
                        TreeNode[] array = treeNode.Nodes.Find(tableDataSource.Name, true);
                        if (array != null && array.Length != 0)
                            dataSourceTree.SelectedNode = array[0];
                    }
                }
                // Counter for the slot of each sort entry: 1, 2 and 3 map to the three sort rows.
                // Entries after the third are not shown.
                int form2 = 1;
                foreach (Sort sort in dataBand.Sort)
                {
                    if (form2 == 1)
                    {
                        sort1TextBox.Text = sort.Expression;
                        // The toggle shows ascending when checked, so it is the inverse of the
                        // Sort entry's Descending flag.
                        sort1AscendingCheckBox.Checked = !sort.Descending;
                    }
                    else
                    {
                        if (form2 == 2)
                        {
                            sort2TextBox.Text = sort.Expression;
                            sort2AscendingCheckBox.Checked = !sort.Descending;
                        }
                        else if (form2 == 3)
                        {
                            sort3TextBox.Text = sort.Expression;
                            sort3AscendingCheckBox.Checked = !sort.Descending;
                        }
                    }
                    form2++;
                }
                filterTextBox.Text = dataBand.Filter;
                relationComboBox.SetRelation(dataBand.Relation);
                rowCountNumeric.Value = dataBand.RowCount;
                maxRowsNumeric.Value = dataBand.MaxRows;
                idColumnTextBox.Text = dataBand.IdColumn;
                parentIdTextBox.Text = dataBand.ParentIdColumn;
                indentBox.Value = dataBand.Indent;
                printIfDatasourceEmptyCheckBox.Checked = dataBand.PrintIfDatasourceEmpty;
                printIfDetailEmptyCheckBox.Checked = dataBand.PrintIfDetailEmpty;
                keepTogetherCheckBox.Checked = dataBand.KeepTogether;
                keepDetailCheckBox.Checked = dataBand.KeepDetail;
                collectChildRowsCheckBox.Checked = dataBand.CollectChildRows;
                resetPageNumberCheckBox.Checked = dataBand.ResetPageNumber;
                // A copy bound to this band takes the current columns. Later edits go to the copy
                // until ApplyBand runs.
                bandColumns = new BandColumns(dataBand);
                bandColumns.Assign(dataBand.Columns);
            }
            // Page and column headers and footers, and overlay bands, cannot start a new page or
            // print on the bottom, so these two options are locked.
            if (band is PageHeaderBand || band is PageFooterBand || band is ColumnHeaderBand || band is ColumnFooterBand || band is OverlayBand)
            {
                startNewPageCheckBox.Enabled = false;
                printOnBottomCheckBox.Enabled = false;
            }
            GroupFooterBand groupFooterBand = band as GroupFooterBand;
            GroupHeaderBand groupHeaderBand = band as GroupHeaderBand;
            if (groupHeaderBand != null || groupFooterBand != null)
            {
                groupGroupBox.Visible = true;
                // True for a group header. A group footer shows only the keep-with-data and repeat
                // options, and the header-only controls are hidden.
                bool isHeaderBand = false;
                if (groupHeaderBand == null)
                {
                    groupGroupBox.Text = UiStrings.My();
                }
                else
                {
                    groupGroupBox.Text = UiStrings.XD();
                    isHeaderBand = true;
                }
                this.groupKeepTogetherCheckBox.Visible = isHeaderBand;
                this.groupResetPageNumberCheckBox.Visible = isHeaderBand;
                this.conditionLabel.Visible = isHeaderBand;
                this.conditionTextBox.Visible = isHeaderBand;
                this.sortOrderLabel.Visible = isHeaderBand;
                this.sortOrderComboBox.Visible = isHeaderBand;
                // Both group header and footer derive from HeaderFooterBandBase, so this cast
                // cannot fail inside this branch.
                keepWithDataCheckBox.Checked = ((HeaderFooterBandBase)band).KeepWithData;
                this.repeatOnEveryPageCheckBox.Checked = ((HeaderFooterBandBase)band).RepeatOnEveryPage;
                if (groupHeaderBand != null)
                {
                    groupKeepTogetherCheckBox.Checked = groupHeaderBand.KeepTogether;
                    this.groupResetPageNumberCheckBox.Checked = groupHeaderBand.ResetPageNumber;
                    this.conditionTextBox.Text = groupHeaderBand.Condition;
                    // This matches one of the boxed enum items bound in the constructor. If it did
                    // not match, the combo's selection would not change.
                    this.sortOrderComboBox.SelectedItem = groupHeaderBand.SortOrder;
                }
            }
            ChildBand childBand = band as ChildBand;
            if (childBand != null)
            {
                childGroupBox.Visible = true;
                this.fillUnusedSpaceCheckBox.Checked = childBand.FillUnusedSpace;
                this.printIfDatabandEmptyCheckBox.Checked = childBand.PrintIfDatabandEmpty;
                // This control's Maximum is raised to 100000 in the designer, so values up to that
                // load without error.
                this.completeToNRowsNumeric.Value = childBand.CompleteToNRows;
            }
        }

        /// <summary>
        /// Returns true at the first control whose value differs from the band, checking common
        /// options, then data, group and child options in that order. A null band always counts as
        /// unchanged.
        /// </summary>
        private bool IsModified()
        {
            if (band == null)
                return false;
            if (startNewPageCheckBox.Checked != band.StartNewPage)
                return true;
            if (firstRowStartsNewPageCheckBox.Checked != band.FirstRowStartsNewPage)
                return true;
            if (printOnBottomCheckBox.Checked != band.PrintOnBottom)
                return true;
            if (keepChildCheckBox.Checked != band.KeepChild)
                return true;
            if(repeatNumeric.Value != band.RepeatBandNTimes)
                return true;
            if (outlineTextBox.Text != band.OutlineExpression)
                return true;
            
            DataBand dataBand = band as DataBand;
            if (dataBand != null)
            {
                // The selected tree node maps to the data source as follows: a placeholder means
                // no data source, and a table node or a column node that holds a DataSourceBase
                // means that source. No selection keeps the current source. Any other selection
                // counts as modified, which makes ApplyBand run and throw for the same node.
                TreeNode treeNode = dataSourceTree.SelectedNode;
                if (treeNode is DataSourceTreeView.PlaceholderNode)
                {
                    if (dataBand.DataSource != null)
                        return true;
                }
                else if (treeNode is DataSourceTreeView.DataSourceNode)
                {
                    DataSourceTreeView.DataSourceNode s = treeNode as DataSourceTreeView.DataSourceNode;
                    if (dataBand.DataSource != s.GetTable())
                        return true;
                }
                else if (treeNode is DataSourceTreeView.ColumnNode && ((DataSourceTreeView.ColumnNode)treeNode).GetColumn() is DataSourceBase)
                {
                    if (dataBand.DataSource != (DataSourceBase)((DataSourceTreeView.ColumnNode)treeNode).GetColumn())
                        return true;
                }
                else if (treeNode == null)
                {
                    // No selection keeps the current data source.
                }
                else
                {
                    return true;
                }
                // Checks the first three sort entries against their rows. A toggle that equals
                // Descending means the direction changed; for example, an ascending entry
                // (Descending false) with its toggle unchecked counts as modified.
                int val = 1;
                foreach (Sort sort in dataBand.Sort)
                {
                    if (val == 1)
                    {
                        if (sort1TextBox.Text != sort.Expression)
                            return true;
                        if (sort1AscendingCheckBox.Checked == sort.Descending)
                            return true;
                    }
                    else if (val == 2)
                    {
                        if (sort2TextBox.Text != sort.Expression)
                            return true;
                        if (sort2AscendingCheckBox.Checked == sort.Descending)
                            return true;
                    }
                    else if (val == 3)
                    {
                        if (sort3TextBox.Text != sort.Expression)
                            return true;
                        if (sort3AscendingCheckBox.Checked == sort.Descending)
                            return true;
                    }
                    val++;
                }
                // Rows beyond the band's sort count count as modified when their text differs from
                // UiStrings.d(), which covers a row added for a slot the band has no entry for.
                if (dataBand.Sort.Count < 1 && sort1TextBox.Text != UiStrings.d())
                    return true;
                if (dataBand.Sort.Count < 2 && sort2TextBox.Text != UiStrings.d())
                    return true;
                if (dataBand.Sort.Count < 3 && sort3TextBox.Text != UiStrings.d())
                    return true;
                if (filterTextBox.Text != dataBand.Filter)
                    return true;
                // This compares object references, so it only detects picking a different relation
                // object from the list.
                if (relationComboBox.GetRelation() != dataBand.Relation)
                    return true;
                if (rowCountNumeric.Value != dataBand.RowCount)
                    return true;
                if (maxRowsNumeric.Value != dataBand.MaxRows)
                    return true;
                if (idColumnTextBox.Text != dataBand.IdColumn)
                    return true;
                if (parentIdTextBox.Text != dataBand.ParentIdColumn)
                    return true;
                // The indent is compared through the box's own MatchesValue rather than with !=.
                if (!indentBox.MatchesValue(dataBand.Indent))
                    return true;
                if (printIfDatasourceEmptyCheckBox.Checked != dataBand.PrintIfDatasourceEmpty)
                    return true;
                if (printIfDetailEmptyCheckBox.Checked != dataBand.PrintIfDetailEmpty)
                    return true;
                if (keepTogetherCheckBox.Checked != dataBand.KeepTogether)
                    return true;
                if (keepDetailCheckBox.Checked != dataBand.KeepDetail)
                    return true;
                if (collectChildRowsCheckBox.Checked != dataBand.CollectChildRows)
                    return true;
                if (resetPageNumberCheckBox.Checked != dataBand.ResetPageNumber)
                    return true;
                // Column edits cannot be compared field by field here, so the flag from
                // OnColumnsClick stands in for that check.
                if (columnsChanged)
                    return true;
            }
            GroupFooterBand groupFooterBand = band as GroupFooterBand;
            GroupHeaderBand groupHeaderBand = band as GroupHeaderBand;
            if (groupHeaderBand != null || groupFooterBand != null)
            {
                if (keepWithDataCheckBox.Checked != ((HeaderFooterBandBase)band).KeepWithData)
                    return true;
                if (repeatOnEveryPageCheckBox.Checked != ((HeaderFooterBandBase)band).RepeatOnEveryPage)
                    return true;
                if (groupHeaderBand != null)
                {
                    if (groupKeepTogetherCheckBox.Checked != groupHeaderBand.KeepTogether)
                        return true;
                    if (groupResetPageNumberCheckBox.Checked != groupHeaderBand.ResetPageNumber)
                        return true;
                    if (conditionTextBox.Text != groupHeaderBand.Condition)
                        return true;
                    // SelectedItem is cast back to the enum. This relies on the combo having been
                    // bound in the node constructor.
                    if ((FastReport.SortOrder)sortOrderComboBox.SelectedItem != groupHeaderBand.SortOrder)
                        return true;
                }
            }
            ChildBand childBand = band as ChildBand;
            if (childBand != null)
            {
                if (fillUnusedSpaceCheckBox.Checked != childBand.FillUnusedSpace)
                    return true;
                if (printIfDatabandEmptyCheckBox.Checked != childBand.PrintIfDatabandEmpty)
                    return true;
                if (completeToNRowsNumeric.Value != childBand.CompleteToNRows)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Copies every general-page control into the band, one for one, with no comparison.
        /// OnOkClick calls it only after a non-null band and a true IsModified result.
        /// Type-specific fields are written only for the matching band type.
        /// </summary>
        private void ApplyBand()
        {
            band.StartNewPage = startNewPageCheckBox.Checked;
            band.FirstRowStartsNewPage = firstRowStartsNewPageCheckBox.Checked;
            band.PrintOnBottom = printOnBottomCheckBox.Checked;
            band.KeepChild = keepChildCheckBox.Checked;
            band.RepeatBandNTimes = (int)repeatNumeric.Value;
            band.OutlineExpression = outlineTextBox.Text;
            DataBand dataBand = band as DataBand;
            if (dataBand != null)
            {
                TreeNode treeNode = dataSourceTree.SelectedNode;
                if (treeNode is DataSourceTreeView.PlaceholderNode)
                {
                    dataBand.DataSource = null;
                }
                else if (treeNode is DataSourceTreeView.DataSourceNode)
                {
                    DataSourceTreeView.DataSourceNode s = treeNode as DataSourceTreeView.DataSourceNode;
                    dataBand.DataSource = s.GetTable();
                }
                else if (treeNode is DataSourceTreeView.ColumnNode && ((DataSourceTreeView.ColumnNode)treeNode).GetColumn() is DataSourceBase)
                {
                    dataBand.DataSource = ((DataSourceTreeView.ColumnNode)treeNode).GetColumn() as DataSourceBase;
                }
                else if (treeNode == null)
                {
                    // No selection keeps the current data source.
                }
                else
                {
                    // A selected node that is not a placeholder, table or data-source column
                    // cannot be turned into a data source, so applying stops with an exception.
                    throw new Exception(UiStrings.Xd());
                }
                // The sort list is rebuilt from the three rows. Blank rows are skipped, so the
                // filled rows move to the front. For example, if only rows 1 and 3 are filled, row
                // 3 becomes the second entry.
                dataBand.Sort.Clear();
                if (!string.IsNullOrEmpty(sort1TextBox.Text))
                {
                    // Descending is stored as the inverse of the ascending toggle.
                    dataBand.Sort.Add(new Sort(sort1TextBox.Text, !sort1AscendingCheckBox.Checked));
                }
                if (!string.IsNullOrEmpty(sort2TextBox.Text))
                {
                    dataBand.Sort.Add(new Sort(sort2TextBox.Text, !sort2AscendingCheckBox.Checked));
                }
                if (!string.IsNullOrEmpty(sort3TextBox.Text))
                {
                    dataBand.Sort.Add(new Sort(sort3TextBox.Text, !sort3AscendingCheckBox.Checked));
                }
                dataBand.Filter = filterTextBox.Text;
                dataBand.Relation = relationComboBox.GetRelation();
                dataBand.RowCount = (int)rowCountNumeric.Value;
                dataBand.MaxRows = (int)maxRowsNumeric.Value;
                dataBand.IdColumn = idColumnTextBox.Text;
                dataBand.ParentIdColumn = parentIdTextBox.Text;
                dataBand.Indent = indentBox.Value;
                dataBand.PrintIfDatasourceEmpty = printIfDatasourceEmptyCheckBox.Checked;
                dataBand.PrintIfDetailEmpty = printIfDetailEmptyCheckBox.Checked;
                dataBand.KeepTogether = keepTogetherCheckBox.Checked;
                dataBand.KeepDetail = keepDetailCheckBox.Checked;
                dataBand.CollectChildRows = collectChildRowsCheckBox.Checked;
                dataBand.ResetPageNumber = resetPageNumberCheckBox.Checked;
                // Copies the working column set, which may have been edited in the columns dialog,
                // back into the band.
                dataBand.Columns.Assign(bandColumns);
            }
            GroupFooterBand groupFooterBand = band as GroupFooterBand;
            GroupHeaderBand groupHeaderBand = band as GroupHeaderBand;
            if (groupHeaderBand != null || groupFooterBand != null)
            {
                ((HeaderFooterBandBase)band).KeepWithData = keepWithDataCheckBox.Checked;
                ((HeaderFooterBandBase)band).RepeatOnEveryPage = repeatOnEveryPageCheckBox.Checked;
                if (groupHeaderBand != null)
                {
                    groupHeaderBand.KeepTogether = groupKeepTogetherCheckBox.Checked;
                    groupHeaderBand.ResetPageNumber = groupResetPageNumberCheckBox.Checked;
                    groupHeaderBand.Condition = conditionTextBox.Text;
                    // Assumes an item is selected. The enum binding in the constructor supplies
                    // the items, and LoadBand selects the band's value.
                    groupHeaderBand.SortOrder = (FastReport.SortOrder)this.sortOrderComboBox.SelectedItem;
                }
            }
            ChildBand childBand = band as ChildBand;
            if (childBand != null)
            {
                childBand.FillUnusedSpace = fillUnusedSpaceCheckBox.Checked;
                childBand.PrintIfDatabandEmpty = printIfDatabandEmptyCheckBox.Checked;
                childBand.CompleteToNRows = (int)completeToNRowsNumeric.Value;
            }
        }

        /// <summary>
        /// Passes the message to the base class and returns its result unchanged.
        /// </summary>
        protected override bool ApplyProperty(EditorContext.KeyMessage message)
        {
            bool ret = base.ApplyProperty(message);
            if (ret) return true;
            return false;
        }

        /// <summary>
        /// Saves window state through the base class only, with nothing specific to this form.
        /// </summary>
        protected override void StoreWindowState(EditorContext context)
        {
            base.StoreWindowState(context);
        }

        /// <summary>
        /// The OK button's DialogResult closes the dialog after this handler returns, even when it
        /// returns early. The || check short-circuits, so a form with no band never reads the null
        /// bandNode.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            // b1 records that some page wrote changes. b2 is set by the geometry editor through
            // ref and requests a layout refresh.
            bool b1 = false;
            bool b2 = false;
            if (band == null || bandNode.GetBounds() == null) return;
            // Pages are applied in the order content, geometry, general, and each one only if it
            // reports changes.
            if (contentDesigner.HasChanges())
            {
                contentDesigner.ApplyChanges();
                b1 = true;
            }
            if (componentEditor.HasChanges())
            {
                componentEditor.ApplyChanges(ref b2);
                b1 = true;
            }
            if (IsModified())
            {
                ApplyBand();
                b1 = true;
            }
            if (b1)
            {
                // The layout is refreshed only when the geometry editor asked for it. Any change
                // at all marks the owner modified with a fixed resource string.
                if (b2)
                    bandNode.GetBounds().RefreshLayout();
                bandNode.GetBounds().SetModified(UiStrings.XE());
            }
        }

        /// <summary>
        /// The editor works on the shared bandColumns copy. OK only sets the flag, and the band
        /// itself changes later in ApplyBand.
        /// </summary>
        private void OnColumnsClick(object sender, EventArgs e)
        {
            BandColumnsEditorForm form = new BandColumnsEditorForm(bandColumns);
            if (form.ShowDialog(this) == DialogResult.OK)
                columnsChanged = true;
        }

        /// <summary>
        /// The caption follows the toggle: XF() when checked (ascending), Xe() otherwise. The same
        /// caption is set for rows 2 and 3 below.
        /// </summary>
        private void OnSort1CheckedChanged(object sender, EventArgs e)
        {
            sort1AscendingCheckBox.Text = sort1AscendingCheckBox.Checked ? UiStrings.XF() : UiStrings.Xe();
        }

        private void OnSort2CheckedChanged(object sender, EventArgs e)
        {
            sort2AscendingCheckBox.Text = sort2AscendingCheckBox.Checked ? UiStrings.XF() : UiStrings.Xe();
        }

        private void OnSort3CheckedChanged(object sender, EventArgs e)
        {
            sort3AscendingCheckBox.Text = sort3AscendingCheckBox.Checked ? UiStrings.XF() : UiStrings.Xe();
        }
    }
}
