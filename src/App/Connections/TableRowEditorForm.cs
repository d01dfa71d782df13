/*
 * Edits one table row taken from a designer component, as a modal dialog. On Load the row's name,
 * heights, visibility and printability flags and expressions, tag, auto-size and can-break values
 * are copied into the controls. Clicking OK compares the controls with the row and, if anything
 * differs, writes every field back and marks the designer's report as modified. A rename also
 * makes the designer refresh its objects. Both constructors build the controls, but only the one
 * taking a component binds a row; without a row, neither Load nor OK does any work.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using App.Export;
using App.Designer;

namespace App.Connections
{
    /// <summary>
    /// Dialog for editing a table row.
    /// </summary>
    class TableRowEditorForm : PersistentForm
    {
        
        #region Constructors

        /// <summary>
        /// Source of the row and of the designer; it stays null when the parameterless constructor
        /// is used.
        /// </summary>
        private IReportComponent component = null;

        /// <summary>
        /// The row being edited, cast from the component; it is null outside a bound, running
        /// dialog, and the Load and OK handlers test for that.
        /// </summary>
        private FastReport.Table.TableRow row;

        private System.Windows.Forms.Panel panelLeft;

        private System.Windows.Forms.Panel panelProperties;

        private System.Windows.Forms.Button buttonOk;

        private System.Windows.Forms.Button buttonCancel;

        private ImageRadioButton radioButtonRow;

        private System.Windows.Forms.CheckBox checkBoxOption;

        private System.Windows.Forms.Button buttonFirst;

        private BorderWidthBox borderWidthBox;

        private System.Windows.Forms.ListBox listBoxItems;

        private System.Windows.Forms.Button buttonSecond;

        private System.Windows.Forms.ImageList imageList;

        private UnitNumericBox numericMaxHeight;

        private System.Windows.Forms.Label labelMinHeight;

        private UnitNumericBox numericMinHeight;

        private System.Windows.Forms.Label labelMaxHeight;

        private System.Windows.Forms.CheckBox checkBoxAutoSize;

        private System.Windows.Forms.Label labelHeight;

        private UnitNumericBox numericHeight;

        private System.Windows.Forms.TextBox textBoxName;

        private System.Windows.Forms.Label labelName;

        private System.Windows.Forms.CheckBox checkBoxPrintable;

        private LegendGroupBox groupBoxPrintable;

        private StyledTextBox textBoxPrintableExpression;

        private System.Windows.Forms.Label labelPrintableExpression;

        private System.Windows.Forms.CheckBox checkBoxVisible;

        private LegendGroupBox groupBoxVisible;

        private StyledTextBox textBoxVisibleExpression;

        private System.Windows.Forms.Label labelVisibleExpression;

        private System.Windows.Forms.Label labelTag;

        private System.Windows.Forms.TextBox textBoxTag;

        private System.Windows.Forms.CheckBox checkBoxCanBreak;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates instance of the editor.
        /// </summary>
        public TableRowEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates instance of the editor.
        /// </summary>
        public TableRowEditorForm(IReportComponent designControl)
        {
            InitializeComponent();

            // On a design surface no component is bound, so row stays null and the handlers skip
            // their work.
            if (DesignMode)
                return;
        
            component = designControl;
            // The cast throws InvalidCastException if the component holds anything other than a
            // TableRow.
            row = (FastReport.Table.TableRow) component.GetComponent();

            radioButtonRow.Checked = true;
        }

        #endregion Constructors

        #region Event Handlers

        /// <summary>
        /// This is the only radio button, so checking it just keeps the properties panel shown.
        /// </summary>
        private void DisplayTypeCheckedChanged(object sender, System.EventArgs e)
        {
            panelProperties.Visible = true;
        }

        /// <summary>
        /// Fills the title and controls from the row before the dialog is shown; nothing happens
        /// when no row is bound.
        /// </summary>
        private void ChartPropsEditorLoad(object sender, System.EventArgs e) {
            if (row == null)
                return;
            pageLoad();
            loadExpressions();
        }

        private void loadExpressions() {
            // The title is a resource prefix, the row name and a resource closing string.
            Text = Resources.UiStrings.PropertiesOfObject() + row.Name + Resources.UiStrings.CharEnd();

            textBoxName.Text = row.Name;
            numericHeight.Value = row.Height;
            checkBoxVisible.Checked = row.Visible;
            textBoxVisibleExpression.Text = row.VisibleExpression;
            checkBoxPrintable.Checked = row.Printable;
            textBoxPrintableExpression.Text = row.PrintableExpression;
            textBoxTag.Text = row.Tag;


            numericMinHeight.Value = row.MinHeight;
            numericMaxHeight.Value = row.MaxHeight;
            checkBoxAutoSize.Checked = row.AutoSize;

            checkBoxCanBreak.Checked = row.CanBreak;

            RefreshView();


        }

        /// <summary>
        /// Returns at the first control that differs from its row field. Heights are compared
        /// through MatchesValue rather than ==, so the unit box decides when its shown value counts
        /// as equal. For example, a box showing the row's own height is not a change.
        /// </summary>
        bool HasChanges()
        {
            if (textBoxName.Text != row.Name) return true;
            if (!numericHeight.MatchesValue(row.Height)) return true;
            if (!(row.Visible == checkBoxVisible.Checked)) return true;
            if (row.VisibleExpression != textBoxVisibleExpression.Text) return true;
            if (!(row.Printable == checkBoxPrintable.Checked)) return true;
            if (row.PrintableExpression != textBoxPrintableExpression.Text) return true;
            if (row.Tag != textBoxTag.Text) return true;
            if (!numericMinHeight.MatchesValue(row.MinHeight)) return true;
            if (!numericMaxHeight.MatchesValue(row.MaxHeight)) return true;
            if (!(row.AutoSize == checkBoxAutoSize.Checked)) return true;
            if (!(row.CanBreak == checkBoxCanBreak.Checked)) return true;
            return false;
        }
       
        /// <summary>
        /// Writes every field back unconditionally, but sets the flag only when the name differs.
        /// The caller then calls RefreshObjects for a rename and only SetModified for any other
        /// change.
        /// </summary>
        void ApplyChanges(ref bool dbWasChanged)
        {
            if (row.Name != textBoxName.Text)
            {
                row.Name = textBoxName.Text;
                dbWasChanged = true;
            }
            row.Visible = checkBoxVisible.Checked;
            row.VisibleExpression = textBoxVisibleExpression.Text;
            row.Printable = checkBoxPrintable.Checked;
            row.PrintableExpression = textBoxPrintableExpression.Text;
            row.Tag = textBoxTag.Text;

            // Heights are taken as the unit boxes report them, after the flags and texts.
            row.Height = numericHeight.Value;
            row.MinHeight = numericMinHeight.Value;
            row.MaxHeight = numericMaxHeight.Value;

            row.AutoSize = checkBoxAutoSize.Checked;
            row.CanBreak =checkBoxCanBreak.Checked;

        }

        private void RefreshView()
        {
            
        }

        /// <summary>
        /// Adds no handling of its own and defers entirely to the base form.
        /// </summary>
        protected override bool ApplyProperty(EditorContext.KeyMessage message)
        {
            if (base.ApplyProperty(message))
                return true;

            return false;
        }

        protected override void StoreWindowState(EditorContext context)
        {
            base.StoreWindowState(context);
        }

        #endregion Event Handlers

        #region Main Design

        private void pageLoad()
        {

        }

        private void PointsPropsGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            RefreshView();
        }

        private void PanelPaint(object sender, PaintEventArgs e) {
        
        }
        #endregion Main Design

        /// <summary>
        /// Wired only to OK. Cancel has no handler, so it closes through its DialogResult and
        /// leaves the row untouched.
        /// </summary>
        private void DialogButtonClick(object sender, System.EventArgs e)
        {
            bool dbWasChanged = false;
            bool baseDbWasChanged = false;


            // Nothing is applied when there is no row or the component has no designer.
            if (!(row == null || component.GetDesigner() == null))
            {
                // Have we changed something?
                if (HasChanges())
                {
                    // A rename sets baseDbWasChanged; any difference at all sets dbWasChanged.
                    ApplyChanges(ref baseDbWasChanged);
                    dbWasChanged = true;
                }

                if (dbWasChanged)
                {
                    if (baseDbWasChanged)
                    {
                        component.GetDesigner().RefreshObjects();
                    }
                    // Marks the report modified with a resource message, after the optional
                    // refresh.
                    component.GetDesigner().SetModified(Resources.UiStrings.Modified());
                }
            }
        }

        /// <summary>
        /// The components container owns the image list, which is disposed only on an explicit
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the controls and wires Load, OK and the radio button to their handlers. Setting
        /// CancelButton to buttonCancel lets Escape close the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableRowEditorForm));
            this.panelLeft = new System.Windows.Forms.Panel();
            this.radioButtonRow = new ImageRadioButton();
            this.panelProperties = new System.Windows.Forms.Panel();
            this.checkBoxCanBreak = new System.Windows.Forms.CheckBox();
            this.labelTag = new System.Windows.Forms.Label();
            this.textBoxTag = new System.Windows.Forms.TextBox();
            this.checkBoxPrintable = new System.Windows.Forms.CheckBox();
            this.groupBoxPrintable = new LegendGroupBox();
            this.textBoxPrintableExpression = new StyledTextBox();
            this.labelPrintableExpression = new System.Windows.Forms.Label();
            this.checkBoxVisible = new System.Windows.Forms.CheckBox();
            this.groupBoxVisible = new LegendGroupBox();
            this.textBoxVisibleExpression = new StyledTextBox();
            this.labelVisibleExpression = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.numericHeight = new UnitNumericBox();
            this.checkBoxAutoSize = new System.Windows.Forms.CheckBox();
            this.numericMaxHeight = new UnitNumericBox();
            this.labelMinHeight = new System.Windows.Forms.Label();
            this.numericMinHeight = new UnitNumericBox();
            this.labelMaxHeight = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelLeft.SuspendLayout();
            this.panelProperties.SuspendLayout();
            this.groupBoxPrintable.SuspendLayout();
            this.groupBoxVisible.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.radioButtonRow);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(105, 399);
            this.panelLeft.TabIndex = 0;
            // 
            // radioButtonRow
            // 
            this.radioButtonRow.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonRow.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonRow.Checked = true;
            this.radioButtonRow.SetResourceName(Resources.UiStrings.RowButtonResourceName());
            this.radioButtonRow.Image = (System.Drawing.Image) resources.GetObject(Resources.UiStrings.RowButtonImageKey());
            this.radioButtonRow.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonRow.Location = new System.Drawing.Point(12, 12);
            this.radioButtonRow.Name = "radioButtonRow";
            this.radioButtonRow.Size = new System.Drawing.Size(84, 62);
            this.radioButtonRow.TabIndex = 0;
            this.radioButtonRow.TabStop = true;
            this.radioButtonRow.Text = "Column";
            this.radioButtonRow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonRow.UseVisualStyleBackColor = false;
            this.radioButtonRow.CheckedChanged += new System.EventHandler(this.DisplayTypeCheckedChanged);
            // 
            // panelProperties
            // 
            this.panelProperties.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelProperties.Controls.Add(this.checkBoxCanBreak);
            this.panelProperties.Controls.Add(this.labelTag);
            this.panelProperties.Controls.Add(this.textBoxTag);
            this.panelProperties.Controls.Add(this.checkBoxPrintable);
            this.panelProperties.Controls.Add(this.groupBoxPrintable);
            this.panelProperties.Controls.Add(this.checkBoxVisible);
            this.panelProperties.Controls.Add(this.groupBoxVisible);
            this.panelProperties.Controls.Add(this.textBoxName);
            this.panelProperties.Controls.Add(this.labelName);
            this.panelProperties.Controls.Add(this.labelHeight);
            this.panelProperties.Controls.Add(this.numericHeight);
            this.panelProperties.Controls.Add(this.checkBoxAutoSize);
            this.panelProperties.Controls.Add(this.numericMaxHeight);
            this.panelProperties.Controls.Add(this.labelMinHeight);
            this.panelProperties.Controls.Add(this.numericMinHeight);
            this.panelProperties.Controls.Add(this.labelMaxHeight);
            this.panelProperties.Location = new System.Drawing.Point(105, 12);
            this.panelProperties.Name = "panelProperties";
            this.panelProperties.Size = new System.Drawing.Size(455, 339);
            this.panelProperties.TabIndex = 1;
            // 
            // checkBoxCanBreak
            // 
            this.checkBoxCanBreak.AutoSize = true;
            this.checkBoxCanBreak.Location = new System.Drawing.Point(159, 153);
            this.checkBoxCanBreak.Name = "checkBoxCanBreak";
            this.checkBoxCanBreak.Size = new System.Drawing.Size(79, 19);
            this.checkBoxCanBreak.TabIndex = 9;
            this.checkBoxCanBreak.Text = "Can break";
            this.checkBoxCanBreak.UseVisualStyleBackColor = true;
            // 
            // labelTag
            // 
            this.labelTag.AutoSize = true;
            this.labelTag.Location = new System.Drawing.Point(17, 306);
            this.labelTag.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTag.Name = "labelTag";
            this.labelTag.Size = new System.Drawing.Size(29, 15);
            this.labelTag.TabIndex = 14;
            this.labelTag.Text = "Tag:";
            // 
            // textBoxTag
            // 
            this.textBoxTag.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTag.Location = new System.Drawing.Point(159, 306);
            this.textBoxTag.Name = "textBoxTag";
            this.textBoxTag.Size = new System.Drawing.Size(274, 23);
            this.textBoxTag.TabIndex = 15;
            // 
            // checkBoxPrintable
            // 
            this.checkBoxPrintable.AutoSize = true;
            this.checkBoxPrintable.Location = new System.Drawing.Point(16, 246);
            this.checkBoxPrintable.Name = "checkBoxPrintable";
            this.checkBoxPrintable.Size = new System.Drawing.Size(73, 19);
            this.checkBoxPrintable.TabIndex = 12;
            this.checkBoxPrintable.Text = "Printable";
            this.checkBoxPrintable.UseVisualStyleBackColor = true;
            // 
            // groupBoxPrintable
            // 
            this.groupBoxPrintable.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPrintable.BorderColor = System.Drawing.Color.Transparent;
            this.groupBoxPrintable.Controls.Add(this.textBoxPrintableExpression);
            this.groupBoxPrintable.Controls.Add(this.labelPrintableExpression);
            this.groupBoxPrintable.Location = new System.Drawing.Point(9, 253);
            this.groupBoxPrintable.Name = "groupBoxPrintable";
            this.groupBoxPrintable.Size = new System.Drawing.Size(431, 47);
            this.groupBoxPrintable.TabIndex = 13;
            this.groupBoxPrintable.TabStop = false;
            // 
            // textBoxPrintableExpression
            // 
            this.textBoxPrintableExpression.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPrintableExpression.BaseIndent = 0;
            this.textBoxPrintableExpression.DisplayStyle = StyledTextBox.HorizontalAlign.Line;
            this.textBoxPrintableExpression.DockStyle = null;
            this.textBoxPrintableExpression.TextIndent = 0;
            this.textBoxPrintableExpression.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxPrintableExpression.PrefixText = Resources.UiStrings.DefaultText();
            this.textBoxPrintableExpression.SuffixText = Resources.UiStrings.DefaultText();
            this.textBoxPrintableExpression.NormalColor = System.Drawing.Color.White;
            this.textBoxPrintableExpression.HighlightColor = System.Drawing.Color.Violet;
            this.textBoxPrintableExpression.Location = new System.Drawing.Point(150, 14);
            this.textBoxPrintableExpression.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxPrintableExpression.Name = "textBoxPrintableExpression";
            this.textBoxPrintableExpression.Size = new System.Drawing.Size(274, 23);
            this.textBoxPrintableExpression.TabIndex = 1;
            this.textBoxPrintableExpression.ButtonMode = StyledTextBox.ButtonStyle.NotSet;
            // 
            // labelPrintableExpression
            // 
            this.labelPrintableExpression.AutoSize = true;
            this.labelPrintableExpression.Location = new System.Drawing.Point(15, 17);
            this.labelPrintableExpression.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPrintableExpression.Name = "labelPrintableExpression";
            this.labelPrintableExpression.Size = new System.Drawing.Size(115, 15);
            this.labelPrintableExpression.TabIndex = 0;
            this.labelPrintableExpression.Text = "Printable expression:";
            // 
            // checkBoxVisible
            // 
            this.checkBoxVisible.AutoSize = true;
            this.checkBoxVisible.Location = new System.Drawing.Point(17, 185);
            this.checkBoxVisible.Name = "checkBoxVisible";
            this.checkBoxVisible.Size = new System.Drawing.Size(60, 19);
            this.checkBoxVisible.TabIndex = 10;
            this.checkBoxVisible.Text = "Visible";
            this.checkBoxVisible.UseVisualStyleBackColor = true;
            // 
            // groupBoxVisible
            // 
            this.groupBoxVisible.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxVisible.BorderColor = System.Drawing.Color.Transparent;
            this.groupBoxVisible.Controls.Add(this.textBoxVisibleExpression);
            this.groupBoxVisible.Controls.Add(this.labelVisibleExpression);
            this.groupBoxVisible.Location = new System.Drawing.Point(10, 192);
            this.groupBoxVisible.Name = "groupBoxVisible";
            this.groupBoxVisible.Size = new System.Drawing.Size(428, 47);
            this.groupBoxVisible.TabIndex = 11;
            this.groupBoxVisible.TabStop = false;
            // 
            // textBoxVisibleExpression
            // 
            this.textBoxVisibleExpression.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxVisibleExpression.BaseIndent = 0;
            this.textBoxVisibleExpression.DisplayStyle = StyledTextBox.HorizontalAlign.Line;
            this.textBoxVisibleExpression.DockStyle = null;
            this.textBoxVisibleExpression.TextIndent = 0;
            this.textBoxVisibleExpression.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBoxVisibleExpression.PrefixText = Resources.UiStrings.DefaultText();
            this.textBoxVisibleExpression.SuffixText = Resources.UiStrings.DefaultText();
            this.textBoxVisibleExpression.NormalColor = System.Drawing.Color.White;
            this.textBoxVisibleExpression.HighlightColor = System.Drawing.Color.Violet;
            this.textBoxVisibleExpression.Location = new System.Drawing.Point(149, 14);
            this.textBoxVisibleExpression.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxVisibleExpression.Name = "textBoxVisibleExpression";
            this.textBoxVisibleExpression.Size = new System.Drawing.Size(272, 23);
            this.textBoxVisibleExpression.TabIndex = 1;
            this.textBoxVisibleExpression.ButtonMode = StyledTextBox.ButtonStyle.NotSet;
            // 
            // labelVisibleExpression
            // 
            this.labelVisibleExpression.AutoSize = true;
            this.labelVisibleExpression.Location = new System.Drawing.Point(15, 17);
            this.labelVisibleExpression.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelVisibleExpression.Name = "labelVisibleExpression";
            this.labelVisibleExpression.Size = new System.Drawing.Size(102, 15);
            this.labelVisibleExpression.TabIndex = 0;
            this.labelVisibleExpression.Text = "Visible expression:";
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxName.Location = new System.Drawing.Point(159, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(281, 23);
            this.textBoxName.TabIndex = 1;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(15, 16);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(39, 15);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(17, 50);
            this.labelHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(43, 15);
            this.labelHeight.TabIndex = 2;
            this.labelHeight.Text = "Height:";
            // 
            // numericHeight
            // 
            this.numericHeight.Location = new System.Drawing.Point(159, 43);
            this.numericHeight.Margin = new System.Windows.Forms.Padding(0);
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.Size = new System.Drawing.Size(126, 23);
            this.numericHeight.TabIndex = 3;
            this.numericHeight.UsePixels = false;
            this.numericHeight.Value = 0F;
            // 
            // checkBoxAutoSize
            // 
            this.checkBoxAutoSize.AutoSize = true;
            this.checkBoxAutoSize.Location = new System.Drawing.Point(17, 153);
            this.checkBoxAutoSize.Name = "checkBoxAutoSize";
            this.checkBoxAutoSize.Size = new System.Drawing.Size(75, 19);
            this.checkBoxAutoSize.TabIndex = 8;
            this.checkBoxAutoSize.Text = "Auto size";
            this.checkBoxAutoSize.UseVisualStyleBackColor = true;
            // 
            // numericMaxHeight
            // 
            this.numericMaxHeight.Location = new System.Drawing.Point(159, 115);
            this.numericMaxHeight.Margin = new System.Windows.Forms.Padding(0);
            this.numericMaxHeight.Name = "numericMaxHeight";
            this.numericMaxHeight.Size = new System.Drawing.Size(126, 23);
            this.numericMaxHeight.TabIndex = 7;
            this.numericMaxHeight.UsePixels = false;
            this.numericMaxHeight.Value = 0F;
            // 
            // labelMinHeight
            // 
            this.labelMinHeight.AutoSize = true;
            this.labelMinHeight.Location = new System.Drawing.Point(17, 87);
            this.labelMinHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMinHeight.Name = "labelMinHeight";
            this.labelMinHeight.Size = new System.Drawing.Size(99, 15);
            this.labelMinHeight.TabIndex = 4;
            this.labelMinHeight.Text = "Minimum height:";
            // 
            // numericMinHeight
            // 
            this.numericMinHeight.Location = new System.Drawing.Point(159, 79);
            this.numericMinHeight.Margin = new System.Windows.Forms.Padding(0);
            this.numericMinHeight.Name = "numericMinHeight";
            this.numericMinHeight.Size = new System.Drawing.Size(126, 23);
            this.numericMinHeight.TabIndex = 5;
            this.numericMinHeight.UsePixels = false;
            this.numericMinHeight.Value = 0F;
            // 
            // labelMaxHeight
            // 
            this.labelMaxHeight.AutoSize = true;
            this.labelMaxHeight.Location = new System.Drawing.Point(17, 120);
            this.labelMaxHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMaxHeight.Name = "labelMaxHeight";
            this.labelMaxHeight.Size = new System.Drawing.Size(100, 15);
            this.labelMaxHeight.TabIndex = 6;
            this.labelMaxHeight.Text = "Maximum height:";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(370, 357);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(92, 30);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.DialogButtonClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(468, 357);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(92, 30);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 64);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TableRowEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(573, 399);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelProperties);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(440, 438);
            this.Name = "TableRowEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Design Matrix";
            this.Load += new System.EventHandler(this.ChartPropsEditorLoad);
            this.panelLeft.ResumeLayout(false);
            this.panelProperties.ResumeLayout(false);
            this.panelProperties.PerformLayout();
            this.groupBoxPrintable.ResumeLayout(false);
            this.groupBoxPrintable.PerformLayout();
            this.groupBoxVisible.ResumeLayout(false);
            this.groupBoxVisible.PerformLayout();
            this.ResumeLayout(false);
        
        }
    }
}
