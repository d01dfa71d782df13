using System;
using System.Drawing;
using System.Windows.Forms;
using App.Designer;
using App.Export;
using Resources;

namespace App.Connections
{
    internal partial class BandPropertiesForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BandPropertiesForm));
            this.sidePanel = new System.Windows.Forms.Panel();
            this.contentRadio = new ImageRadioButton();
            this.geometryRadio = new ImageRadioButton();
            this.generalRadio = new ImageRadioButton();
            this.generalPanel = new System.Windows.Forms.Panel();
            this.keepChildCheckBox = new System.Windows.Forms.CheckBox();
            this.printOnBottomCheckBox = new System.Windows.Forms.CheckBox();
            this.firstRowStartsNewPageCheckBox = new System.Windows.Forms.CheckBox();
            this.repeatLabel = new System.Windows.Forms.Label();
            this.repeatNumeric = new System.Windows.Forms.NumericUpDown();
            this.startNewPageCheckBox = new System.Windows.Forms.CheckBox();
            this.outlineTextBox = new StyledTextBox();
            this.outlineLabel = new System.Windows.Forms.Label();
            this.dataGroupBox = new LegendGroupBox();
            this.resetPageNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.hierarchyGroupBox = new LegendGroupBox();
            this.parentIdTextBox = new StyledTextBox();
            this.idColumnTextBox = new StyledTextBox();
            this.indentLabel = new System.Windows.Forms.Label();
            this.indentBox = new UnitNumericBox();
            this.parentIdLabel = new System.Windows.Forms.Label();
            this.idColumnLabel = new System.Windows.Forms.Label();
            this.collectChildRowsCheckBox = new System.Windows.Forms.CheckBox();
            this.keepDetailCheckBox = new System.Windows.Forms.CheckBox();
            this.keepTogetherCheckBox = new System.Windows.Forms.CheckBox();
            this.printIfDatasourceEmptyCheckBox = new System.Windows.Forms.CheckBox();
            this.printIfDetailEmptyCheckBox = new System.Windows.Forms.CheckBox();
            this.columnsButton = new System.Windows.Forms.Button();
            this.relationLabel = new System.Windows.Forms.Label();
            this.relationComboBox = new RelationComboBox();
            this.maxRowsLabel = new System.Windows.Forms.Label();
            this.maxRowsNumeric = new System.Windows.Forms.NumericUpDown();
            this.rowCountLabel = new System.Windows.Forms.Label();
            this.rowCountNumeric = new System.Windows.Forms.NumericUpDown();
            this.filterTextBox = new StyledTextBox();
            this.filterLabel = new System.Windows.Forms.Label();
            this.sortGroupBox = new LegendGroupBox();
            this.sort3AscendingCheckBox = new System.Windows.Forms.CheckBox();
            this.sort3TextBox = new StyledTextBox();
            this.sort3Label = new System.Windows.Forms.Label();
            this.sort2AscendingCheckBox = new System.Windows.Forms.CheckBox();
            this.sort2TextBox = new StyledTextBox();
            this.sort2Label = new System.Windows.Forms.Label();
            this.sort1AscendingCheckBox = new System.Windows.Forms.CheckBox();
            this.sort1TextBox = new StyledTextBox();
            this.sort1Label = new System.Windows.Forms.Label();
            this.dataSourceTree = new DataSourceTreeView();
            this.dataSourceLabel = new System.Windows.Forms.Label();
            this.childGroupBox = new LegendGroupBox();
            this.completeToNRowsLabel = new System.Windows.Forms.Label();
            this.completeToNRowsNumeric = new System.Windows.Forms.NumericUpDown();
            this.fillUnusedSpaceCheckBox = new System.Windows.Forms.CheckBox();
            this.printIfDatabandEmptyCheckBox = new System.Windows.Forms.CheckBox();
            this.groupGroupBox = new LegendGroupBox();
            this.sortOrderComboBox = new System.Windows.Forms.ComboBox();
            this.sortOrderLabel = new System.Windows.Forms.Label();
            this.groupResetPageNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.keepWithDataCheckBox = new System.Windows.Forms.CheckBox();
            this.repeatOnEveryPageCheckBox = new System.Windows.Forms.CheckBox();
            this.groupKeepTogetherCheckBox = new System.Windows.Forms.CheckBox();
            this.conditionTextBox = new StyledTextBox();
            this.conditionLabel = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.componentEditor = new ComponentEditor();
            this.contentDesigner = new ContentDesigner();
            this.sidePanel.SuspendLayout();
            this.generalPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repeatNumeric)).BeginInit();
            this.dataGroupBox.SuspendLayout();
            this.hierarchyGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxRowsNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowCountNumeric)).BeginInit();
            this.sortGroupBox.SuspendLayout();
            this.childGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.completeToNRowsNumeric)).BeginInit();
            this.groupGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // sidePanel
            // 
            this.sidePanel.Controls.Add(this.contentRadio);
            this.sidePanel.Controls.Add(this.geometryRadio);
            this.sidePanel.Controls.Add(this.generalRadio);
            this.sidePanel.Dock = DockStyle.Left;
            this.sidePanel.Location = new System.Drawing.Point(0, 0);
            this.sidePanel.Name = UiStrings.Xf();
            this.sidePanel.Size = new System.Drawing.Size(105, 495);
            this.sidePanel.TabIndex = 0;
            // 
            // contentRadio
            // 
            this.contentRadio.Appearance = Appearance.Button;
            this.contentRadio.SetResourceName(UiStrings.XG());
            this.contentRadio.Image = (Image)resources.GetObject(UiStrings.Xg());
            this.contentRadio.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.contentRadio.Location = new System.Drawing.Point(12, 80);
            this.contentRadio.Name = UiStrings.XH();
            this.contentRadio.Size = new System.Drawing.Size(84, 62);
            this.contentRadio.TabIndex = 3;
            this.contentRadio.Text = UiStrings.Xh();
            this.contentRadio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.contentRadio.UseVisualStyleBackColor = true;
            this.contentRadio.CheckedChanged += new System.EventHandler(this.OnPageRadioCheckedChanged);
            // 
            // geometryRadio
            // 
            this.geometryRadio.Appearance = Appearance.Button;
            this.geometryRadio.Checked = true;
            this.geometryRadio.SetResourceName(UiStrings.XI());
            this.geometryRadio.Image = (Image)resources.GetObject(UiStrings.Xi());
            this.geometryRadio.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.geometryRadio.Location = new System.Drawing.Point(12, 148);
            this.geometryRadio.Name = UiStrings.XJ();
            this.geometryRadio.Size = new System.Drawing.Size(84, 62);
            this.geometryRadio.TabIndex = 4;
            this.geometryRadio.TabStop = true;
            this.geometryRadio.Text = UiStrings.TL();
            this.geometryRadio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.geometryRadio.UseVisualStyleBackColor = true;
            this.geometryRadio.CheckedChanged += new System.EventHandler(this.OnPageRadioCheckedChanged);
            // 
            // generalRadio
            // 
            this.generalRadio.Appearance = Appearance.Button;
            this.generalRadio.BackColor = Color.Transparent;
            this.generalRadio.SetResourceName(UiStrings.Xj());
            this.generalRadio.Image = (Image)resources.GetObject(UiStrings.XK());
            this.generalRadio.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.generalRadio.Location = new System.Drawing.Point(12, 12);
            this.generalRadio.Name = UiStrings.Xk();
            this.generalRadio.Size = new System.Drawing.Size(84, 62);
            this.generalRadio.TabIndex = 0;
            this.generalRadio.Text = UiStrings.XL();
            this.generalRadio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.generalRadio.UseVisualStyleBackColor = false;
            this.generalRadio.CheckedChanged += new System.EventHandler(this.OnPageRadioCheckedChanged);
            // 
            // generalPanel
            // 
            this.generalPanel.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.generalPanel.BorderStyle = BorderStyle.FixedSingle;
            this.generalPanel.Controls.Add(this.keepChildCheckBox);
            this.generalPanel.Controls.Add(this.printOnBottomCheckBox);
            this.generalPanel.Controls.Add(this.firstRowStartsNewPageCheckBox);
            this.generalPanel.Controls.Add(this.repeatLabel);
            this.generalPanel.Controls.Add(this.repeatNumeric);
            this.generalPanel.Controls.Add(this.startNewPageCheckBox);
            this.generalPanel.Controls.Add(this.outlineTextBox);
            this.generalPanel.Controls.Add(this.outlineLabel);
            this.generalPanel.Controls.Add(this.groupGroupBox);
            this.generalPanel.Controls.Add(this.dataGroupBox);
            this.generalPanel.Controls.Add(this.childGroupBox);
            this.generalPanel.Location = new System.Drawing.Point(105, 12);
            this.generalPanel.Name = UiStrings.Xl();
            this.generalPanel.Size = new System.Drawing.Size(622, 426);
            this.generalPanel.TabIndex = 1;
            // 
            // keepChildCheckBox
            // 
            this.keepChildCheckBox.AutoSize = true;
            this.keepChildCheckBox.Location = new System.Drawing.Point(146, 37);
            this.keepChildCheckBox.Name = UiStrings.XM();
            this.keepChildCheckBox.Size = new System.Drawing.Size(83, 19);
            this.keepChildCheckBox.TabIndex = 3;
            this.keepChildCheckBox.Text = UiStrings.Xm();
            this.keepChildCheckBox.UseVisualStyleBackColor = true;
            // 
            // printOnBottomCheckBox
            // 
            this.printOnBottomCheckBox.AutoSize = true;
            this.printOnBottomCheckBox.Location = new System.Drawing.Point(11, 37);
            this.printOnBottomCheckBox.Name = UiStrings.XN();
            this.printOnBottomCheckBox.Size = new System.Drawing.Size(113, 19);
            this.printOnBottomCheckBox.TabIndex = 2;
            this.printOnBottomCheckBox.Text = UiStrings.Xn();
            this.printOnBottomCheckBox.UseVisualStyleBackColor = true;
            // 
            // firstRowStartsNewPageCheckBox
            // 
            this.firstRowStartsNewPageCheckBox.AutoSize = true;
            this.firstRowStartsNewPageCheckBox.Location = new System.Drawing.Point(146, 8);
            this.firstRowStartsNewPageCheckBox.Name = UiStrings.XO();
            this.firstRowStartsNewPageCheckBox.Size = new System.Drawing.Size(162, 19);
            this.firstRowStartsNewPageCheckBox.TabIndex = 1;
            this.firstRowStartsNewPageCheckBox.Text = UiStrings.Xo();
            this.firstRowStartsNewPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // repeatLabel
            // 
            this.repeatLabel.AutoSize = true;
            this.repeatLabel.Location = new System.Drawing.Point(11, 66);
            this.repeatLabel.Name = UiStrings.fv();
            this.repeatLabel.Size = new System.Drawing.Size(120, 15);
            this.repeatLabel.TabIndex = 4;
            this.repeatLabel.Text = UiStrings.XP();
            // 
            // repeatNumeric
            // 
            this.repeatNumeric.Location = new System.Drawing.Point(146, 62);
            this.repeatNumeric.Name = UiStrings.Xp();
            this.repeatNumeric.Size = new System.Drawing.Size(67, 23);
            this.repeatNumeric.TabIndex = 5;
            // 
            // startNewPageCheckBox
            // 
            this.startNewPageCheckBox.AutoSize = true;
            this.startNewPageCheckBox.Location = new System.Drawing.Point(11, 8);
            this.startNewPageCheckBox.Name = UiStrings.XQ();
            this.startNewPageCheckBox.Size = new System.Drawing.Size(106, 19);
            this.startNewPageCheckBox.TabIndex = 0;
            this.startNewPageCheckBox.Text = UiStrings.Xq();
            this.startNewPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // outlineTextBox
            // 
            this.outlineTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.outlineTextBox.SetDropDownWidth(0);
            this.outlineTextBox.SetTextAlign(StyledTextBox.HorizontalAlign.Left);
            this.outlineTextBox.SetToolTipText(null);
            this.outlineTextBox.SetCornerRadius(0);
            this.outlineTextBox.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.outlineTextBox.SetHintText(UiStrings.d());
            this.outlineTextBox.SetPrefixText(UiStrings.d());
            this.outlineTextBox.SetFillColor(Color.White);
            this.outlineTextBox.SetFocusColor(Color.Violet);
            this.outlineTextBox.Location = new System.Drawing.Point(335, 61);
            this.outlineTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.outlineTextBox.Name = UiStrings.XR();
            this.outlineTextBox.Size = new System.Drawing.Size(281, 23);
            this.outlineTextBox.TabIndex = 7;
            this.outlineTextBox.SetButtonStyle(StyledTextBox.ButtonStyle.Default);
            // 
            // outlineLabel
            // 
            this.outlineLabel.AutoSize = true;
            this.outlineLabel.Location = new System.Drawing.Point(220, 65);
            this.outlineLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.outlineLabel.Name = UiStrings.Xr();
            this.outlineLabel.Size = new System.Drawing.Size(107, 15);
            this.outlineLabel.TabIndex = 6;
            this.outlineLabel.Text = UiStrings.XS();
            // 
            // dataGroupBox
            // 
            this.dataGroupBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.dataGroupBox.BorderColor = Color.Black;
            this.dataGroupBox.Controls.Add(this.resetPageNumberCheckBox);
            this.dataGroupBox.Controls.Add(this.hierarchyGroupBox);
            this.dataGroupBox.Controls.Add(this.collectChildRowsCheckBox);
            this.dataGroupBox.Controls.Add(this.keepDetailCheckBox);
            this.dataGroupBox.Controls.Add(this.keepTogetherCheckBox);
            this.dataGroupBox.Controls.Add(this.printIfDatasourceEmptyCheckBox);
            this.dataGroupBox.Controls.Add(this.printIfDetailEmptyCheckBox);
            this.dataGroupBox.Controls.Add(this.columnsButton);
            this.dataGroupBox.Controls.Add(this.relationLabel);
            this.dataGroupBox.Controls.Add(this.relationComboBox);
            this.dataGroupBox.Controls.Add(this.maxRowsLabel);
            this.dataGroupBox.Controls.Add(this.maxRowsNumeric);
            this.dataGroupBox.Controls.Add(this.rowCountLabel);
            this.dataGroupBox.Controls.Add(this.rowCountNumeric);
            this.dataGroupBox.Controls.Add(this.filterTextBox);
            this.dataGroupBox.Controls.Add(this.filterLabel);
            this.dataGroupBox.Controls.Add(this.sortGroupBox);
            this.dataGroupBox.Controls.Add(this.dataSourceTree);
            this.dataGroupBox.Controls.Add(this.dataSourceLabel);
            this.dataGroupBox.Location = new System.Drawing.Point(16, 100);
            this.dataGroupBox.Name = UiStrings.Xs();
            this.dataGroupBox.Size = new System.Drawing.Size(600, 321);
            this.dataGroupBox.TabIndex = 8;
            this.dataGroupBox.TabStop = false;
            this.dataGroupBox.Text = UiStrings.XT();
            // 
            // resetPageNumberCheckBox
            // 
            this.resetPageNumberCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.resetPageNumberCheckBox.AutoSize = true;
            this.resetPageNumberCheckBox.Location = new System.Drawing.Point(461, 291);
            this.resetPageNumberCheckBox.Name = UiStrings.Xt();
            this.resetPageNumberCheckBox.Size = new System.Drawing.Size(130, 19);
            this.resetPageNumberCheckBox.TabIndex = 18;
            this.resetPageNumberCheckBox.Text = UiStrings.XU();
            this.resetPageNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // hierarchyGroupBox
            // 
            this.hierarchyGroupBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.hierarchyGroupBox.BorderColor = Color.Black;
            this.hierarchyGroupBox.Controls.Add(this.parentIdTextBox);
            this.hierarchyGroupBox.Controls.Add(this.idColumnTextBox);
            this.hierarchyGroupBox.Controls.Add(this.indentLabel);
            this.hierarchyGroupBox.Controls.Add(this.indentBox);
            this.hierarchyGroupBox.Controls.Add(this.parentIdLabel);
            this.hierarchyGroupBox.Controls.Add(this.idColumnLabel);
            this.hierarchyGroupBox.Location = new System.Drawing.Point(12, 210);
            this.hierarchyGroupBox.Name = UiStrings.Xu();
            this.hierarchyGroupBox.Size = new System.Drawing.Size(302, 103);
            this.hierarchyGroupBox.TabIndex = 12;
            this.hierarchyGroupBox.TabStop = false;
            this.hierarchyGroupBox.Text = UiStrings.XV();
            // 
            // parentIdTextBox
            // 
            this.parentIdTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.parentIdTextBox.SetDropDownWidth(200);
            this.parentIdTextBox.SetTextAlign(StyledTextBox.HorizontalAlign.Right);
            this.parentIdTextBox.SetToolTipText(UiStrings.Of());
            this.parentIdTextBox.SetCornerRadius(0);
            this.parentIdTextBox.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.parentIdTextBox.SetHintText(UiStrings.d());
            this.parentIdTextBox.SetPrefixText(UiStrings.d());
            this.parentIdTextBox.SetFillColor(Color.White);
            this.parentIdTextBox.SetFocusColor(Color.Violet);
            this.parentIdTextBox.Location = new System.Drawing.Point(118, 43);
            this.parentIdTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parentIdTextBox.Name = UiStrings.Xv();
            this.parentIdTextBox.Size = new System.Drawing.Size(177, 23);
            this.parentIdTextBox.TabIndex = 3;
            this.parentIdTextBox.SetButtonStyle(StyledTextBox.ButtonStyle.Default);
            // 
            // idColumnTextBox
            // 
            this.idColumnTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.idColumnTextBox.SetDropDownWidth(200);
            this.idColumnTextBox.SetTextAlign(StyledTextBox.HorizontalAlign.Right);
            this.idColumnTextBox.SetToolTipText(UiStrings.Of());
            this.idColumnTextBox.SetCornerRadius(0);
            this.idColumnTextBox.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.idColumnTextBox.SetHintText(UiStrings.d());
            this.idColumnTextBox.SetPrefixText(UiStrings.d());
            this.idColumnTextBox.SetFillColor(Color.White);
            this.idColumnTextBox.SetFocusColor(Color.Violet);
            this.idColumnTextBox.Location = new System.Drawing.Point(118, 14);
            this.idColumnTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.idColumnTextBox.Name = UiStrings.XW();
            this.idColumnTextBox.Size = new System.Drawing.Size(177, 23);
            this.idColumnTextBox.TabIndex = 1;
            this.idColumnTextBox.SetButtonStyle(StyledTextBox.ButtonStyle.Default);
            // 
            // indentLabel
            // 
            this.indentLabel.AutoSize = true;
            this.indentLabel.Location = new System.Drawing.Point(6, 75);
            this.indentLabel.Name = UiStrings.fl();
            this.indentLabel.Size = new System.Drawing.Size(41, 15);
            this.indentLabel.TabIndex = 4;
            this.indentLabel.Text = UiStrings.Xw();
            // 
            // indentBox
            // 
            this.indentBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.indentBox.Location = new System.Drawing.Point(118, 74);
            this.indentBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.indentBox.Name = UiStrings.XX();
            this.indentBox.Size = new System.Drawing.Size(177, 23);
            this.indentBox.TabIndex = 5;
            this.indentBox.UsePixels = false;
            this.indentBox.Value = 0F;
            // 
            // parentIdLabel
            // 
            this.parentIdLabel.AutoSize = true;
            this.parentIdLabel.Location = new System.Drawing.Point(6, 49);
            this.parentIdLabel.Name = UiStrings.fN();
            this.parentIdLabel.Size = new System.Drawing.Size(100, 15);
            this.parentIdLabel.TabIndex = 2;
            this.parentIdLabel.Text = UiStrings.Xx();
            // 
            // idColumnLabel
            // 
            this.idColumnLabel.AutoSize = true;
            this.idColumnLabel.Location = new System.Drawing.Point(6, 22);
            this.idColumnLabel.Name = UiStrings.fo();
            this.idColumnLabel.Size = new System.Drawing.Size(63, 15);
            this.idColumnLabel.TabIndex = 0;
            this.idColumnLabel.Text = UiStrings.XY();
            // 
            // collectChildRowsCheckBox
            // 
            this.collectChildRowsCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.collectChildRowsCheckBox.AutoSize = true;
            this.collectChildRowsCheckBox.Location = new System.Drawing.Point(330, 291);
            this.collectChildRowsCheckBox.Name = UiStrings.Xy();
            this.collectChildRowsCheckBox.Size = new System.Drawing.Size(125, 19);
            this.collectChildRowsCheckBox.TabIndex = 17;
            this.collectChildRowsCheckBox.Text = UiStrings.XZ();
            this.collectChildRowsCheckBox.UseVisualStyleBackColor = true;
            // 
            // keepDetailCheckBox
            // 
            this.keepDetailCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.keepDetailCheckBox.AutoSize = true;
            this.keepDetailCheckBox.Location = new System.Drawing.Point(461, 266);
            this.keepDetailCheckBox.Name = UiStrings.Xz();
            this.keepDetailCheckBox.Size = new System.Drawing.Size(85, 19);
            this.keepDetailCheckBox.TabIndex = 16;
            this.keepDetailCheckBox.Text = UiStrings.xA();
            this.keepDetailCheckBox.UseVisualStyleBackColor = true;
            // 
            // keepTogetherCheckBox
            // 
            this.keepTogetherCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.keepTogetherCheckBox.AutoSize = true;
            this.keepTogetherCheckBox.Location = new System.Drawing.Point(330, 266);
            this.keepTogetherCheckBox.Name = UiStrings.xa();
            this.keepTogetherCheckBox.Size = new System.Drawing.Size(102, 19);
            this.keepTogetherCheckBox.TabIndex = 15;
            this.keepTogetherCheckBox.Text = UiStrings.xB();
            this.keepTogetherCheckBox.UseVisualStyleBackColor = true;
            // 
            // printIfDatasourceEmptyCheckBox
            // 
            this.printIfDatasourceEmptyCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.printIfDatasourceEmptyCheckBox.AutoSize = true;
            this.printIfDatasourceEmptyCheckBox.Location = new System.Drawing.Point(330, 241);
            this.printIfDatasourceEmptyCheckBox.Name = UiStrings.xb();
            this.printIfDatasourceEmptyCheckBox.Size = new System.Drawing.Size(160, 19);
            this.printIfDatasourceEmptyCheckBox.TabIndex = 14;
            this.printIfDatasourceEmptyCheckBox.Text = UiStrings.xC();
            this.printIfDatasourceEmptyCheckBox.UseVisualStyleBackColor = true;
            // 
            // printIfDetailEmptyCheckBox
            // 
            this.printIfDetailEmptyCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.printIfDetailEmptyCheckBox.AutoSize = true;
            this.printIfDetailEmptyCheckBox.Location = new System.Drawing.Point(330, 216);
            this.printIfDetailEmptyCheckBox.Name = UiStrings.xc();
            this.printIfDetailEmptyCheckBox.Size = new System.Drawing.Size(131, 19);
            this.printIfDetailEmptyCheckBox.TabIndex = 13;
            this.printIfDetailEmptyCheckBox.Text = UiStrings.xD();
            this.printIfDetailEmptyCheckBox.UseVisualStyleBackColor = true;
            // 
            // columnsButton
            // 
            this.columnsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.columnsButton.Location = new System.Drawing.Point(378, 181);
            this.columnsButton.Name = UiStrings.xd();
            this.columnsButton.Size = new System.Drawing.Size(215, 29);
            this.columnsButton.TabIndex = 11;
            this.columnsButton.Text = UiStrings.PN();
            this.columnsButton.UseVisualStyleBackColor = true;
            this.columnsButton.Click += new System.EventHandler(this.OnColumnsClick);
            // 
            // relationLabel
            // 
            this.relationLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.relationLabel.AutoSize = true;
            this.relationLabel.Location = new System.Drawing.Point(322, 155);
            this.relationLabel.Name = UiStrings.KA();
            this.relationLabel.Size = new System.Drawing.Size(50, 15);
            this.relationLabel.TabIndex = 5;
            this.relationLabel.Text = UiStrings.xE();
            // 
            // relationComboBox
            // 
            this.relationComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.relationComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.relationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.relationComboBox.FormattingEnabled = true;
            this.relationComboBox.Location = new System.Drawing.Point(378, 152);
            this.relationComboBox.Name = UiStrings.xe();
            this.relationComboBox.SetRelation(null);
            this.relationComboBox.Size = new System.Drawing.Size(215, 24);
            this.relationComboBox.TabIndex = 6;
            // 
            // maxRowsLabel
            // 
            this.maxRowsLabel.AutoSize = true;
            this.maxRowsLabel.Location = new System.Drawing.Point(191, 183);
            this.maxRowsLabel.Name = UiStrings.Kl();
            this.maxRowsLabel.Size = new System.Drawing.Size(60, 15);
            this.maxRowsLabel.TabIndex = 9;
            this.maxRowsLabel.Text = UiStrings.xF();
            // 
            // maxRowsNumeric
            // 
            this.maxRowsNumeric.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.maxRowsNumeric.Location = new System.Drawing.Point(254, 181);
            this.maxRowsNumeric.Name = UiStrings.xf();
            this.maxRowsNumeric.Size = new System.Drawing.Size(60, 23);
            this.maxRowsNumeric.TabIndex = 10;
            // 
            // rowCountLabel
            // 
            this.rowCountLabel.AutoSize = true;
            this.rowCountLabel.Location = new System.Drawing.Point(9, 184);
            this.rowCountLabel.Name = UiStrings.KD();
            this.rowCountLabel.Size = new System.Drawing.Size(66, 15);
            this.rowCountLabel.TabIndex = 7;
            this.rowCountLabel.Text = UiStrings.xG();
            // 
            // rowCountNumeric
            // 
            this.rowCountNumeric.Location = new System.Drawing.Point(117, 181);
            this.rowCountNumeric.Name = UiStrings.xg();
            this.rowCountNumeric.Size = new System.Drawing.Size(68, 23);
            this.rowCountNumeric.TabIndex = 8;
            // 
            // filterTextBox
            // 
            this.filterTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.filterTextBox.SetDropDownWidth(0);
            this.filterTextBox.SetTextAlign(StyledTextBox.HorizontalAlign.Left);
            this.filterTextBox.SetToolTipText(null);
            this.filterTextBox.SetCornerRadius(0);
            this.filterTextBox.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.filterTextBox.SetHintText(UiStrings.d());
            this.filterTextBox.SetPrefixText(UiStrings.d());
            this.filterTextBox.SetFillColor(Color.White);
            this.filterTextBox.SetFocusColor(Color.Violet);
            this.filterTextBox.Location = new System.Drawing.Point(117, 152);
            this.filterTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.filterTextBox.Name = UiStrings.xH();
            this.filterTextBox.Size = new System.Drawing.Size(197, 23);
            this.filterTextBox.TabIndex = 4;
            this.filterTextBox.SetButtonStyle(StyledTextBox.ButtonStyle.Default);
            // 
            // filterLabel
            // 
            this.filterLabel.AutoSize = true;
            this.filterLabel.Location = new System.Drawing.Point(9, 155);
            this.filterLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.filterLabel.Name = UiStrings.KO();
            this.filterLabel.Size = new System.Drawing.Size(94, 15);
            this.filterLabel.TabIndex = 3;
            this.filterLabel.Text = UiStrings.xh();
            // 
            // sortGroupBox
            // 
            this.sortGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sortGroupBox.BorderColor = Color.Black;
            this.sortGroupBox.Controls.Add(this.sort3AscendingCheckBox);
            this.sortGroupBox.Controls.Add(this.sort3TextBox);
            this.sortGroupBox.Controls.Add(this.sort3Label);
            this.sortGroupBox.Controls.Add(this.sort2AscendingCheckBox);
            this.sortGroupBox.Controls.Add(this.sort2TextBox);
            this.sortGroupBox.Controls.Add(this.sort2Label);
            this.sortGroupBox.Controls.Add(this.sort1AscendingCheckBox);
            this.sortGroupBox.Controls.Add(this.sort1TextBox);
            this.sortGroupBox.Controls.Add(this.sort1Label);
            this.sortGroupBox.Location = new System.Drawing.Point(322, 35);
            this.sortGroupBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sortGroupBox.Name = UiStrings.xI();
            this.sortGroupBox.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sortGroupBox.Size = new System.Drawing.Size(271, 111);
            this.sortGroupBox.TabIndex = 2;
            this.sortGroupBox.TabStop = false;
            this.sortGroupBox.Text = UiStrings.xi();
            // 
            // sort3AscendingCheckBox
            // 
            this.sort3AscendingCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sort3AscendingCheckBox.Appearance = Appearance.Button;
            this.sort3AscendingCheckBox.Checked = true;
            this.sort3AscendingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sort3AscendingCheckBox.Location = new System.Drawing.Point(184, 79);
            this.sort3AscendingCheckBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sort3AscendingCheckBox.Name = UiStrings.xJ();
            this.sort3AscendingCheckBox.Size = new System.Drawing.Size(83, 28);
            this.sort3AscendingCheckBox.TabIndex = 8;
            this.sort3AscendingCheckBox.Text = UiStrings.XF();
            this.sort3AscendingCheckBox.UseVisualStyleBackColor = true;
            this.sort3AscendingCheckBox.CheckedChanged += new System.EventHandler(this.OnSort3CheckedChanged);
            // 
            // sort3TextBox
            // 
            this.sort3TextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sort3TextBox.SetDropDownWidth(0);
            this.sort3TextBox.SetTextAlign(StyledTextBox.HorizontalAlign.Left);
            this.sort3TextBox.SetToolTipText(null);
            this.sort3TextBox.SetCornerRadius(0);
            this.sort3TextBox.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.sort3TextBox.SetHintText(UiStrings.d());
            this.sort3TextBox.SetPrefixText(UiStrings.d());
            this.sort3TextBox.SetFillColor(Color.White);
            this.sort3TextBox.SetFocusColor(Color.Violet);
            this.sort3TextBox.Location = new System.Drawing.Point(69, 80);
            this.sort3TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sort3TextBox.Name = UiStrings.xj();
            this.sort3TextBox.Size = new System.Drawing.Size(107, 23);
            this.sort3TextBox.TabIndex = 7;
            this.sort3TextBox.SetButtonStyle(StyledTextBox.ButtonStyle.Default);
            // 
            // sort3Label
            // 
            this.sort3Label.AutoSize = true;
            this.sort3Label.Location = new System.Drawing.Point(8, 84);
            this.sort3Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sort3Label.Name = UiStrings.xK();
            this.sort3Label.Size = new System.Drawing.Size(53, 15);
            this.sort3Label.TabIndex = 6;
            this.sort3Label.Text = UiStrings.xk();
            // 
            // sort2AscendingCheckBox
            // 
            this.sort2AscendingCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sort2AscendingCheckBox.Appearance = Appearance.Button;
            this.sort2AscendingCheckBox.Checked = true;
            this.sort2AscendingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sort2AscendingCheckBox.Location = new System.Drawing.Point(184, 46);
            this.sort2AscendingCheckBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sort2AscendingCheckBox.Name = UiStrings.xL();
            this.sort2AscendingCheckBox.Size = new System.Drawing.Size(83, 28);
            this.sort2AscendingCheckBox.TabIndex = 5;
            this.sort2AscendingCheckBox.Text = UiStrings.XF();
            this.sort2AscendingCheckBox.UseVisualStyleBackColor = true;
            this.sort2AscendingCheckBox.CheckedChanged += new System.EventHandler(this.OnSort2CheckedChanged);
            // 
            // sort2TextBox
            // 
            this.sort2TextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sort2TextBox.SetDropDownWidth(0);
            this.sort2TextBox.SetTextAlign(StyledTextBox.HorizontalAlign.Left);
            this.sort2TextBox.SetToolTipText(null);
            this.sort2TextBox.SetCornerRadius(0);
            this.sort2TextBox.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.sort2TextBox.SetHintText(UiStrings.d());
            this.sort2TextBox.SetPrefixText(UiStrings.d());
            this.sort2TextBox.SetFillColor(Color.White);
            this.sort2TextBox.SetFocusColor(Color.Violet);
            this.sort2TextBox.Location = new System.Drawing.Point(69, 51);
            this.sort2TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sort2TextBox.Name = UiStrings.xl();
            this.sort2TextBox.Size = new System.Drawing.Size(107, 23);
            this.sort2TextBox.TabIndex = 4;
            this.sort2TextBox.SetButtonStyle(StyledTextBox.ButtonStyle.Default);
            // 
            // sort2Label
            // 
            this.sort2Label.AutoSize = true;
            this.sort2Label.Location = new System.Drawing.Point(8, 54);
            this.sort2Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sort2Label.Name = UiStrings.xM();
            this.sort2Label.Size = new System.Drawing.Size(53, 15);
            this.sort2Label.TabIndex = 3;
            this.sort2Label.Text = UiStrings.xk();
            // 
            // sort1AscendingCheckBox
            // 
            this.sort1AscendingCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.sort1AscendingCheckBox.Appearance = Appearance.Button;
            this.sort1AscendingCheckBox.Checked = true;
            this.sort1AscendingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sort1AscendingCheckBox.Location = new System.Drawing.Point(184, 17);
            this.sort1AscendingCheckBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sort1AscendingCheckBox.Name = UiStrings.xm();
            this.sort1AscendingCheckBox.Size = new System.Drawing.Size(83, 28);
            this.sort1AscendingCheckBox.TabIndex = 2;
            this.sort1AscendingCheckBox.Text = UiStrings.XF();
            this.sort1AscendingCheckBox.UseVisualStyleBackColor = true;
            this.sort1AscendingCheckBox.CheckedChanged += new System.EventHandler(this.OnSort1CheckedChanged);
            // 
            // sort1TextBox
            // 
            this.sort1TextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sort1TextBox.SetDropDownWidth(0);
            this.sort1TextBox.SetTextAlign(StyledTextBox.HorizontalAlign.Left);
            this.sort1TextBox.SetToolTipText(null);
            this.sort1TextBox.SetCornerRadius(0);
            this.sort1TextBox.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.sort1TextBox.SetHintText(UiStrings.d());
            this.sort1TextBox.SetPrefixText(UiStrings.d());
            this.sort1TextBox.SetFillColor(Color.White);
            this.sort1TextBox.SetFocusColor(Color.Violet);
            this.sort1TextBox.Location = new System.Drawing.Point(69, 22);
            this.sort1TextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.sort1TextBox.Name = UiStrings.xN();
            this.sort1TextBox.Size = new System.Drawing.Size(107, 23);
            this.sort1TextBox.TabIndex = 1;
            this.sort1TextBox.SetButtonStyle(StyledTextBox.ButtonStyle.Default);
            // 
            // sort1Label
            // 
            this.sort1Label.AutoSize = true;
            this.sort1Label.Location = new System.Drawing.Point(8, 25);
            this.sort1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sort1Label.Name = UiStrings.xn();
            this.sort1Label.Size = new System.Drawing.Size(47, 15);
            this.sort1Label.TabIndex = 0;
            this.sort1Label.Text = UiStrings.xO();
            // 
            // dataSourceTree
            // 
            this.dataSourceTree.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dataSourceTree.HideSelection = false;
            this.dataSourceTree.ImageIndex = 0;
            this.dataSourceTree.ItemMouseClickEvent = null;
            this.dataSourceTree.Location = new System.Drawing.Point(7, 37);
            this.dataSourceTree.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dataSourceTree.Name = UiStrings.xo();
            this.dataSourceTree.SelectedImageIndex = 0;
            this.dataSourceTree.SetShowTables(true);
            this.dataSourceTree.SetShowLeafColumns(false);
            this.dataSourceTree.ShowNodeToolTips = true;
            this.dataSourceTree.SetShowPlaceholder(true);
            this.dataSourceTree.SetShowParameters(false);
            this.dataSourceTree.SetShowRelations(true);
            this.dataSourceTree.SetShowSystemVariables(false);
            this.dataSourceTree.SetShowTotals(false);
            this.dataSourceTree.Size = new System.Drawing.Size(307, 109);
            this.dataSourceTree.TabIndex = 1;
            // 
            // dataSourceLabel
            // 
            this.dataSourceLabel.AutoSize = true;
            this.dataSourceLabel.Location = new System.Drawing.Point(7, 19);
            this.dataSourceLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.dataSourceLabel.Name = UiStrings.xP();
            this.dataSourceLabel.Size = new System.Drawing.Size(73, 15);
            this.dataSourceLabel.TabIndex = 0;
            this.dataSourceLabel.Text = UiStrings.xp();
            // 
            // childGroupBox
            // 
            this.childGroupBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.childGroupBox.BorderColor = Color.Black;
            this.childGroupBox.Controls.Add(this.completeToNRowsLabel);
            this.childGroupBox.Controls.Add(this.completeToNRowsNumeric);
            this.childGroupBox.Controls.Add(this.fillUnusedSpaceCheckBox);
            this.childGroupBox.Controls.Add(this.printIfDatabandEmptyCheckBox);
            this.childGroupBox.Location = new System.Drawing.Point(16, 100);
            this.childGroupBox.Name = UiStrings.xQ();
            this.childGroupBox.Size = new System.Drawing.Size(600, 321);
            this.childGroupBox.TabIndex = 25;
            this.childGroupBox.TabStop = false;
            this.childGroupBox.Text = UiStrings.Mz();
            // 
            // completeToNRowsLabel
            // 
            this.completeToNRowsLabel.AutoSize = true;
            this.completeToNRowsLabel.Location = new System.Drawing.Point(9, 76);
            this.completeToNRowsLabel.Name = UiStrings.fK();
            this.completeToNRowsLabel.Size = new System.Drawing.Size(118, 15);
            this.completeToNRowsLabel.TabIndex = 23;
            this.completeToNRowsLabel.Text = UiStrings.xq();
            // 
            // completeToNRowsNumeric
            // 
            this.completeToNRowsNumeric.Location = new System.Drawing.Point(144, 73);
            this.completeToNRowsNumeric.Maximum = new decimal(new int[] {
                100000,
                0,
                0,
                0});
            this.completeToNRowsNumeric.Name = UiStrings.xR();
            this.completeToNRowsNumeric.Size = new System.Drawing.Size(67, 23);
            this.completeToNRowsNumeric.TabIndex = 2;
            // 
            // fillUnusedSpaceCheckBox
            // 
            this.fillUnusedSpaceCheckBox.AutoSize = true;
            this.fillUnusedSpaceCheckBox.Location = new System.Drawing.Point(9, 24);
            this.fillUnusedSpaceCheckBox.Name = UiStrings.xr();
            this.fillUnusedSpaceCheckBox.Size = new System.Drawing.Size(118, 19);
            this.fillUnusedSpaceCheckBox.TabIndex = 0;
            this.fillUnusedSpaceCheckBox.Text = UiStrings.xS();
            this.fillUnusedSpaceCheckBox.UseVisualStyleBackColor = true;
            // 
            // printIfDatabandEmptyCheckBox
            // 
            this.printIfDatabandEmptyCheckBox.AutoSize = true;
            this.printIfDatabandEmptyCheckBox.Location = new System.Drawing.Point(9, 48);
            this.printIfDatabandEmptyCheckBox.Name = UiStrings.xs();
            this.printIfDatabandEmptyCheckBox.Size = new System.Drawing.Size(155, 19);
            this.printIfDatabandEmptyCheckBox.TabIndex = 1;
            this.printIfDatabandEmptyCheckBox.Text = UiStrings.xT();
            this.printIfDatabandEmptyCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupGroupBox
            // 
            this.groupGroupBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.groupGroupBox.BorderColor = Color.Black;
            this.groupGroupBox.Controls.Add(this.sortOrderComboBox);
            this.groupGroupBox.Controls.Add(this.sortOrderLabel);
            this.groupGroupBox.Controls.Add(this.groupResetPageNumberCheckBox);
            this.groupGroupBox.Controls.Add(this.keepWithDataCheckBox);
            this.groupGroupBox.Controls.Add(this.repeatOnEveryPageCheckBox);
            this.groupGroupBox.Controls.Add(this.groupKeepTogetherCheckBox);
            this.groupGroupBox.Controls.Add(this.conditionTextBox);
            this.groupGroupBox.Controls.Add(this.conditionLabel);
            this.groupGroupBox.Location = new System.Drawing.Point(16, 100);
            this.groupGroupBox.Name = UiStrings.xt();
            this.groupGroupBox.Size = new System.Drawing.Size(600, 321);
            this.groupGroupBox.TabIndex = 9;
            this.groupGroupBox.TabStop = false;
            this.groupGroupBox.Text = UiStrings.xU();
            // 
            // sortOrderComboBox
            // 
            this.sortOrderComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sortOrderComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sortOrderComboBox.FormattingEnabled = true;
            this.sortOrderComboBox.Location = new System.Drawing.Point(126, 114);
            this.sortOrderComboBox.Name = UiStrings.xu();
            this.sortOrderComboBox.Size = new System.Drawing.Size(459, 23);
            this.sortOrderComboBox.TabIndex = 5;
            // 
            // sortOrderLabel
            // 
            this.sortOrderLabel.AutoSize = true;
            this.sortOrderLabel.Location = new System.Drawing.Point(11, 117);
            this.sortOrderLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sortOrderLabel.Name = UiStrings.xV();
            this.sortOrderLabel.Size = new System.Drawing.Size(64, 15);
            this.sortOrderLabel.TabIndex = 23;
            this.sortOrderLabel.Text = UiStrings.xv();
            // 
            // groupResetPageNumberCheckBox
            // 
            this.groupResetPageNumberCheckBox.AutoSize = true;
            this.groupResetPageNumberCheckBox.Location = new System.Drawing.Point(126, 52);
            this.groupResetPageNumberCheckBox.Name = UiStrings.xW();
            this.groupResetPageNumberCheckBox.Size = new System.Drawing.Size(130, 19);
            this.groupResetPageNumberCheckBox.TabIndex = 3;
            this.groupResetPageNumberCheckBox.Text = UiStrings.XU();
            this.groupResetPageNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // keepWithDataCheckBox
            // 
            this.keepWithDataCheckBox.AutoSize = true;
            this.keepWithDataCheckBox.Location = new System.Drawing.Point(9, 24);
            this.keepWithDataCheckBox.Name = UiStrings.xw();
            this.keepWithDataCheckBox.Size = new System.Drawing.Size(107, 19);
            this.keepWithDataCheckBox.TabIndex = 0;
            this.keepWithDataCheckBox.Text = UiStrings.xX();
            this.keepWithDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // repeatOnEveryPageCheckBox
            // 
            this.repeatOnEveryPageCheckBox.AutoSize = true;
            this.repeatOnEveryPageCheckBox.Location = new System.Drawing.Point(126, 22);
            this.repeatOnEveryPageCheckBox.Name = UiStrings.xx();
            this.repeatOnEveryPageCheckBox.Size = new System.Drawing.Size(141, 19);
            this.repeatOnEveryPageCheckBox.TabIndex = 1;
            this.repeatOnEveryPageCheckBox.Text = UiStrings.xY();
            this.repeatOnEveryPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupKeepTogetherCheckBox
            // 
            this.groupKeepTogetherCheckBox.AutoSize = true;
            this.groupKeepTogetherCheckBox.Location = new System.Drawing.Point(9, 53);
            this.groupKeepTogetherCheckBox.Name = UiStrings.xy();
            this.groupKeepTogetherCheckBox.Size = new System.Drawing.Size(102, 19);
            this.groupKeepTogetherCheckBox.TabIndex = 2;
            this.groupKeepTogetherCheckBox.Text = UiStrings.xB();
            this.groupKeepTogetherCheckBox.UseVisualStyleBackColor = true;
            // 
            // conditionTextBox
            // 
            this.conditionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.conditionTextBox.SetDropDownWidth(0);
            this.conditionTextBox.SetTextAlign(StyledTextBox.HorizontalAlign.Left);
            this.conditionTextBox.SetToolTipText(null);
            this.conditionTextBox.SetCornerRadius(0);
            this.conditionTextBox.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.conditionTextBox.SetHintText(UiStrings.d());
            this.conditionTextBox.SetPrefixText(UiStrings.d());
            this.conditionTextBox.SetFillColor(Color.White);
            this.conditionTextBox.SetFocusColor(Color.Violet);
            this.conditionTextBox.Location = new System.Drawing.Point(126, 85);
            this.conditionTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.conditionTextBox.Name = UiStrings.xZ();
            this.conditionTextBox.Size = new System.Drawing.Size(459, 23);
            this.conditionTextBox.TabIndex = 4;
            this.conditionTextBox.SetButtonStyle(StyledTextBox.ButtonStyle.Default);
            // 
            // conditionLabel
            // 
            this.conditionLabel.AutoSize = true;
            this.conditionLabel.Location = new System.Drawing.Point(11, 89);
            this.conditionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.conditionLabel.Name = UiStrings.xz();
            this.conditionLabel.Size = new System.Drawing.Size(63, 15);
            this.conditionLabel.TabIndex = 8;
            this.conditionLabel.Text = UiStrings.YA();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth24Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 64);
            this.imageList.TransparentColor = Color.Transparent;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(537, 453);
            this.okButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.okButton.Name = UiStrings.me();
            this.okButton.Size = new System.Drawing.Size(92, 30);
            this.okButton.TabIndex = 5;
            this.okButton.Text = UiStrings.mF();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OnOkClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(635, 453);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cancelButton.Name = UiStrings.mf();
            this.cancelButton.Size = new System.Drawing.Size(92, 30);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = UiStrings.mG();
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // componentEditor
            // 
            this.componentEditor.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.componentEditor.BackColor = Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(214)))), ((int)(((byte)(229)))));
            this.componentEditor.BorderStyle = BorderStyle.FixedSingle;
            this.componentEditor.Location = new System.Drawing.Point(105, 12);
            this.componentEditor.Name = UiStrings.Ya();
            this.componentEditor.SetHeightValue(0F);
            this.componentEditor.SetWidthValue(0F);
            this.componentEditor.Size = new System.Drawing.Size(622, 426);
            this.componentEditor.TabIndex = 1;
            // 
            // contentDesigner
            // 
            this.contentDesigner.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            this.contentDesigner.BackColor = Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(214)))), ((int)(((byte)(229)))));
            this.contentDesigner.BorderStyle = BorderStyle.FixedSingle;
            this.contentDesigner.Location = new System.Drawing.Point(105, 12);
            this.contentDesigner.Name = UiStrings.YB();
            this.contentDesigner.SetEditEnabled(true);
            this.contentDesigner.SetSelectEnabled(true);
            this.contentDesigner.Size = new System.Drawing.Size(622, 426);
            this.contentDesigner.TabIndex = 1;
            // 
            // BandPropertiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(740, 495);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.sidePanel);
            this.Controls.Add(this.generalPanel);
            this.Controls.Add(this.contentDesigner);
            this.Controls.Add(this.componentEditor);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(724, 534);
            this.Name = UiStrings.Yb();
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = UiStrings.YC();
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.sidePanel.ResumeLayout(false);
            this.generalPanel.ResumeLayout(false);
            this.generalPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repeatNumeric)).EndInit();
            this.dataGroupBox.ResumeLayout(false);
            this.dataGroupBox.PerformLayout();
            this.hierarchyGroupBox.ResumeLayout(false);
            this.hierarchyGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxRowsNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowCountNumeric)).EndInit();
            this.sortGroupBox.ResumeLayout(false);
            this.sortGroupBox.PerformLayout();
            this.childGroupBox.ResumeLayout(false);
            this.childGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.completeToNRowsNumeric)).EndInit();
            this.groupGroupBox.ResumeLayout(false);
            this.groupGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
