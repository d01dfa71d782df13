/*
 * Edits a single polygon report object across three overlapping pages: border and fill, layout,
 * and style. Image radio buttons switch between the pages, and only one page is visible at a time.
 * The constructor fetches the polygon from the report component. On load, the layout and style
 * editors receive the polygon, and then the border, dash-pattern and fill values are copied into
 * the controls. On OK, each page is asked for changes, only changed pages are applied, and the
 * designer is marked modified once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;
using App.Designer;
using App.Export;
using Dialogs;
using Resources;

namespace App.Connections
{
    internal class PolygonEditorForm : PersistentForm
    {
        private PolygonObject polygon;
        private System.Windows.Forms.Panel panelTabs;
        private System.Windows.Forms.Panel panelBorder;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private ImageRadioButton radioBorder;
        private ImageRadioButton radioLayout;
        private ComponentEditor componentEditor;
        private ImageRadioButton radioStyle;
        private ContentDesigner contentDesigner;
        private System.Windows.Forms.ImageList imageList;
        private LineStylePicker lineStylePicker;
        private BorderWidthBox lineWidthBox;
        private System.Windows.Forms.Label labelLineWidth;
        private DashPatternGrid dashPatternGrid;
        private ColorPicker lineColorPicker;
        private System.Windows.Forms.Label labelDashPattern;
        private System.Windows.Forms.Label labelLineColor;
        private System.Windows.Forms.Label labelLineStyle;
        private LegendGroupBox groupFill;
        private System.Windows.Forms.Label labelStyleFillWarning;
        private ActionButton buttonFill;
        private ColorPicker fillColorPicker;
        private ImageRadioButton radioPatternFill;
        private ImageRadioButton radioSolidFill;
        /// <summary>
        /// Set only by the constructor that takes a component. With the parameterless constructor
        /// it stays null, and so does the polygon field.
        /// </summary>
        private IReportComponent component = null;        
        private System.ComponentModel.IContainer components = null;

        public PolygonEditorForm()
        {
            this.InitializeComponent();
        }

        public PolygonEditorForm(IReportComponent reportComponent)
        {
            this.InitializeComponent();
            // In design mode this returns before the component is read, which leaves the polygon
            // null.
            if (base.DesignMode)
                return;
            component = reportComponent;
            polygon = (PolygonObject)component.GetComponent();
            // This must come after InitializeComponent, because that method enables styles and
            // conditions.
            contentDesigner.SetStylesEnabled(false);
            contentDesigner.SetConditionsEnabled(false);
            // This overrides the layout radio that InitializeComponent checked. Its CheckedChanged
            // handler then shows the border panel.
            radioBorder.Checked = true;
        }

		/// <summary>
		/// All three pages share the same location and size, so everything is hidden first and then
		/// the page matching the checked radio is shown.
		/// </summary>
		private void OnTabCheckedChanged(object sender, EventArgs e)
        {
            componentEditor.Visible = false;
            panelBorder.Visible = false;
            contentDesigner.Visible = false;
            if (radioBorder.Checked)
                panelBorder.Visible = true;
            else if (radioLayout.Checked)
                componentEditor.Visible = true;
            else if (radioStyle.Checked)
                contentDesigner.Visible = true;
        }

		private void OnFormLoad(object sender, EventArgs e)
        {
            // A null polygon means the form has nothing to edit, so nothing is loaded.
            if (polygon == null)
                return;
            InitializeValues();
            // The editors load before LoadValues because LoadValues reads the style through
            // contentDesigner.GetStyle.
            componentEditor.LoadComponent(polygon);
            contentDesigner.LoadComponent(polygon);
            LoadValues();
        }

        private void LoadValues()
        {
            Text = UiStrings.PolygonEditorTitlePrefix() + polygon.Name + UiStrings.TitleSuffix();
            lineWidthBox.SetWidthValue(polygon.Border.Width);
            lineColorPicker.SetColor(polygon.Border.Color);
            lineStylePicker.SelectedStyle = polygon.Border.Style;
            dashPatternGrid.SetPattern(polygon.DashPattern);
            // For a solid fill, the button's Tag gets a transparent solid placeholder so the fill
            // dialog has something to clone. Otherwise the Tag holds the polygon's own fill
            // object, which HasBorderFillChanges later compares by reference.
            if (polygon.Fill is SolidFill)
            {
                radioSolidFill.Checked = true;
                fillColorPicker.SetColor(((SolidFill)polygon.Fill).Color);
                buttonFill.Tag = new SolidFill(Color.Transparent);
            }
            else
            {
                fillColorPicker.SetColor(Color.Transparent);
                radioPatternFill.Checked = true;
                buttonFill.Tag = polygon.Fill;
            }
            Style style = contentDesigner.GetStyle();
            // The warning shows when the chosen style applies its own fill. In that case
            // ApplyBorderFill leaves the polygon's fill untouched.
            labelStyleFillWarning.Visible = style != null && style.ApplyFill;
            UpdateLineStyleEnabled();
        }

        private bool HasBorderFillChanges()
        {
            if (lineWidthBox.GetWidthValue() != polygon.Border.Width)
                return true;
            if (lineColorPicker.GetColor() != polygon.Border.Color)
                return true;
            if (!dashPatternGrid.PatternEquals(polygon.DashPattern))
                return true;
            // The line style counts only while its picker is enabled, which is when the dash
            // pattern is empty.
            if (lineStylePicker.Enabled && lineStylePicker.SelectedStyle != polygon.Border.Style)
                return true;
            if (polygon.Fill is SolidFill)
            {
                if (!radioSolidFill.Checked)
                    return true;
                if (fillColorPicker.GetColor() != ((SolidFill)polygon.Fill).Color)
                    return true;
            }
            else
            {
                if (radioSolidFill.Checked)
                    return true;
                // This is a reference comparison. OnFillButtonClick replaces the Tag with a new
                // clone on every accepted dialog, so any OK there counts as a change even if the
                // values match.
                if (buttonFill.Tag != polygon.Fill)
                    return true;
            }
            return false;
        }

        private void ApplyBorderFill()
        {
            polygon.Border.Color = lineColorPicker.GetColor();
            // A width of zero is stored as 0.01. For example, entering 0 saves a border width of
            // 0.01f.
            if (lineWidthBox.Value == 0M)
                polygon.Border.Width = 0.01f;
            else
                polygon.Border.Width = lineWidthBox.GetWidthValue();
            Style style = contentDesigner.GetStyle();
            // The fill is written only if no style is set or the style does not apply fill.
            if (style == null || !style.ApplyFill)
            {
                if (radioSolidFill.Checked)
                {
                    polygon.Fill = new SolidFill(fillColorPicker.GetColor());
                }
                else
                {
                    polygon.Fill = (FillBase)buttonFill.Tag;
                }
            }
            polygon.Border.Style = lineStylePicker.SelectedStyle;
            // The grid's entries are copied into the polygon's existing dash collection.
            dashPatternGrid.CopyPatternTo(polygon.DashPattern);
        }

        private void UpdateLineStyleEnabled()
        {
            // The grid is copied into a temporary collection only to count its entries. A pattern
            // of {3, 1} disables the style picker, and an empty one enables it.
            var pattern = new FloatCollection();
            dashPatternGrid.CopyPatternTo(pattern);
            lineStylePicker.Enabled = pattern.Count == 0;
        }

        protected override bool ApplyProperty(EditorContext.KeyMessage message)
        {
            // Returns the base result unchanged. This form adds no key handling of its own.
            var handled = base.ApplyProperty(message);
            if (handled)
                return true;

            return false;
        }

        protected override void StoreWindowState(EditorContext context)
        {
            base.StoreWindowState(context);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
			bool changed = false;
			bool layoutChanged = false;
			// The polygon is checked first, so a form built without a component returns before the
			// component is touched.
			if (polygon == null || component.GetDesigner() == null)
				return;
			if (contentDesigner.HasChanges())
			{
				contentDesigner.ApplyChanges();
				changed = true;
			}
			if (componentEditor.HasChanges())
			{
				// The component editor sets layoutChanged through the ref argument.
				componentEditor.ApplyChanges(ref layoutChanged);
				changed = true;
			}
			if (HasBorderFillChanges())
			{
				ApplyBorderFill();
				changed = true;
			}
			if (changed)
			{
				if (layoutChanged)
				{
					// The layout is refreshed only when the component editor reports a layout
					// change.
					component.GetDesigner().UpdateLayout();
				}
				// Called once per OK, however many pages changed.
				component.GetDesigner().SetModified(UiStrings.PolygonChangeAction());
			}
		}

		private void InitializeValues()
		{
		}

		/// <summary>
		/// This handler is attached only to the solid radio. Its Checked state flips whenever
		/// either fill radio is chosen, so it covers both.
		/// </summary>
		private void OnSolidFillCheckedChanged(object sender, EventArgs e)
        {
            fillColorPicker.Enabled = radioSolidFill.Checked;
            buttonFill.Enabled = !radioSolidFill.Checked;
        }

		private void OnStyleChanged(object sender, EventArgs e)
        {
            Style style = contentDesigner.GetStyle();
            labelStyleFillWarning.Visible = style != null && style.ApplyFill;
        }

		private void OnFillButtonClick(object sender, EventArgs e)
        {
            // The dialog edits a clone, so cancelling leaves the Tag unchanged. The accepted
            // result is cloned again before it is stored.
            using (var dialog = new FillEditorDialog(((FillBase)buttonFill.Tag).Clone()))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                buttonFill.Tag = dialog.GetFill().Clone();
            }
        }

	private void OnDashPatternCellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
	{
		// Each cell edit re-evaluates whether the line style picker is enabled.
		UpdateLineStyleEnabled();
	}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The image list was created inside
            // it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }  
            base.Dispose(disposing);
        }
        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolygonEditorForm));
            this.panelTabs = new System.Windows.Forms.Panel();
            this.radioStyle = new ImageRadioButton();
            this.radioLayout = new ImageRadioButton();
            this.radioBorder = new ImageRadioButton();
            this.panelBorder = new System.Windows.Forms.Panel();
            this.groupFill = new LegendGroupBox();
            this.labelStyleFillWarning = new System.Windows.Forms.Label();
            this.buttonFill = new ActionButton();
            this.fillColorPicker = new ColorPicker();
            this.radioPatternFill = new ImageRadioButton();
            this.radioSolidFill = new ImageRadioButton();
            this.lineStylePicker = new LineStylePicker();
            this.lineWidthBox = new BorderWidthBox();
            this.labelLineWidth = new System.Windows.Forms.Label();
            this.dashPatternGrid = new DashPatternGrid();
            this.lineColorPicker = new ColorPicker();
            this.labelDashPattern = new System.Windows.Forms.Label();
            this.labelLineColor = new System.Windows.Forms.Label();
            this.labelLineStyle = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.componentEditor = new ComponentEditor();
            this.contentDesigner = new ContentDesigner();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelTabs.SuspendLayout();
            this.panelBorder.SuspendLayout();
            this.groupFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineWidthBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashPatternGrid)).BeginInit();
            base.SuspendLayout();
            // 
            // panelTabs
            // 
            this.panelTabs.Controls.Add(this.radioStyle);
            this.panelTabs.Controls.Add(this.radioLayout);
            this.panelTabs.Controls.Add(this.radioBorder);
            this.panelTabs.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTabs.Location = new System.Drawing.Point(0, 0);
            this.panelTabs.Name = UiStrings.PanelTabsName();
            this.panelTabs.Size = new System.Drawing.Size(105, 383);
            this.panelTabs.TabIndex = 0;
            // 
            // radioStyle
            // 
            this.radioStyle.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioStyle.SetResourceName(UiStrings.StyleTabResourceName());
            this.radioStyle.Image = (System.Drawing.Image)resources.GetObject(UiStrings.StyleTabImageKey());
            this.radioStyle.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioStyle.Location = new System.Drawing.Point(12, 80);
            this.radioStyle.Name = UiStrings.StyleTabButtonName();
            this.radioStyle.Size = new System.Drawing.Size(84, 62);
            this.radioStyle.TabIndex = 3;
            this.radioStyle.Text = UiStrings.StyleTabText();
            this.radioStyle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioStyle.UseVisualStyleBackColor = true;
            this.radioStyle.CheckedChanged += new EventHandler(OnTabCheckedChanged);
            // 
            // radioLayout
            // 
            this.radioLayout.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioLayout.Checked = true;
            this.radioLayout.SetResourceName(UiStrings.LayoutTabResourceName());
            this.radioLayout.Image = (System.Drawing.Image)resources.GetObject(UiStrings.LayoutTabImageKey());
            this.radioLayout.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioLayout.Location = new System.Drawing.Point(12, 148);
            this.radioLayout.Name = UiStrings.LayoutTabButtonName();
            this.radioLayout.Size = new System.Drawing.Size(84, 62);
            this.radioLayout.TabIndex = 4;
            this.radioLayout.TabStop = true;
            this.radioLayout.Text = UiStrings.LayoutTabText();
            this.radioLayout.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioLayout.UseVisualStyleBackColor = true;
            this.radioLayout.CheckedChanged += new EventHandler(OnTabCheckedChanged);
            // 
            // radioBorder
            // 
            this.radioBorder.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioBorder.BackColor = Color.Transparent;
            this.radioBorder.SetResourceName(UiStrings.BorderTabResourceName());
            this.radioBorder.Image = (System.Drawing.Image)resources.GetObject(UiStrings.BorderTabImageKey());
            this.radioBorder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioBorder.Location = new System.Drawing.Point(12, 12);
            this.radioBorder.Name = UiStrings.BorderTabButtonName();
            this.radioBorder.Size = new System.Drawing.Size(84, 62);
            this.radioBorder.TabIndex = 0;
            this.radioBorder.Text = UiStrings.BorderTabText();
            this.radioBorder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioBorder.UseVisualStyleBackColor = false;
            this.radioBorder.CheckedChanged += new EventHandler(OnTabCheckedChanged);
            // 
            // panelBorder
            // 
            this.panelBorder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left;
            this.panelBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBorder.Controls.Add(this.groupFill);
            this.panelBorder.Controls.Add(this.lineStylePicker);
            this.panelBorder.Controls.Add(this.lineWidthBox);
            this.panelBorder.Controls.Add(this.labelLineWidth);
            this.panelBorder.Controls.Add(this.dashPatternGrid);
            this.panelBorder.Controls.Add(this.lineColorPicker);
            this.panelBorder.Controls.Add(this.labelDashPattern);
            this.panelBorder.Controls.Add(this.labelLineColor);
            this.panelBorder.Controls.Add(this.labelLineStyle);
            this.panelBorder.Location = new System.Drawing.Point(105, 12);
            this.panelBorder.Name = UiStrings.BorderPanelName();
            this.panelBorder.Size = new System.Drawing.Size(526, 314);
            this.panelBorder.TabIndex = 1;
            // 
            // groupFill
            // 
            this.groupFill.BorderColor = Color.Black;
            this.groupFill.Controls.Add(this.labelStyleFillWarning);
            this.groupFill.Controls.Add(this.buttonFill);
            this.groupFill.Controls.Add(this.fillColorPicker);
            this.groupFill.Controls.Add(this.radioPatternFill);
            this.groupFill.Controls.Add(this.radioSolidFill);
            this.groupFill.Location = new System.Drawing.Point(5, 7);
            this.groupFill.Name = UiStrings.FillGroupName();
            this.groupFill.Size = new System.Drawing.Size(232, 93);
            this.groupFill.TabIndex = 21;
            this.groupFill.TabStop = false;
            this.groupFill.Text = UiStrings.FillText();
            // 
            // labelStyleFillWarning
            // 
            this.labelStyleFillWarning.AutoSize = true;
            this.labelStyleFillWarning.ForeColor = Color.DarkRed;
            this.labelStyleFillWarning.Location = new System.Drawing.Point(6, 74);
            this.labelStyleFillWarning.Name = UiStrings.StyleFillWarningName();
            this.labelStyleFillWarning.Size = new System.Drawing.Size(203, 15);
            this.labelStyleFillWarning.TabIndex = 4;
            this.labelStyleFillWarning.Text = UiStrings.StyleFillWarningText();
            // 
            // buttonFill
            // 
            this.buttonFill.SetResourceName(UiStrings.FillButtonResourceName());
            this.buttonFill.Image = (System.Drawing.Image)resources.GetObject(UiStrings.FillButtonImageKey());
            this.buttonFill.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonFill.Location = new System.Drawing.Point(119, 45);
            this.buttonFill.Name = UiStrings.FillButtonName();
            this.buttonFill.Size = new System.Drawing.Size(102, 29);
            this.buttonFill.TabIndex = 3;
            this.buttonFill.Text = UiStrings.FillText();
            this.buttonFill.UseVisualStyleBackColor = true;
            this.buttonFill.Click += new EventHandler(OnFillButtonClick);
            // 
            // fillColorPicker
            // 
            this.fillColorPicker.Location = new System.Drawing.Point(119, 15);
            this.fillColorPicker.Name = UiStrings.FillColorPickerName();
            this.fillColorPicker.SetColor(Color.Empty);
            this.fillColorPicker.Size = new System.Drawing.Size(102, 29);
            this.fillColorPicker.TabIndex = 1;
            this.fillColorPicker.UseVisualStyleBackColor = true;
            // 
            // radioPatternFill
            // 
            this.radioPatternFill.AutoSize = true;
            this.radioPatternFill.SetResourceName(UiStrings.EmptyResourceName());
            this.radioPatternFill.Location = new System.Drawing.Point(6, 50);
            this.radioPatternFill.Name = UiStrings.PatternFillRadioName();
            this.radioPatternFill.Size = new System.Drawing.Size(67, 19);
            this.radioPatternFill.TabIndex = 2;
            this.radioPatternFill.TabStop = true;
            this.radioPatternFill.Text = UiStrings.PatternFillText();
            this.radioPatternFill.UseVisualStyleBackColor = true;
            // 
            // radioSolidFill
            // 
            this.radioSolidFill.AutoSize = true;
            this.radioSolidFill.SetResourceName(UiStrings.EmptyResourceName());
            this.radioSolidFill.Location = new System.Drawing.Point(6, 20);
            this.radioSolidFill.Name = UiStrings.SolidFillRadioName();
            this.radioSolidFill.Size = new System.Drawing.Size(83, 19);
            this.radioSolidFill.TabIndex = 0;
            this.radioSolidFill.TabStop = true;
            this.radioSolidFill.Text = UiStrings.SolidFillText();
            this.radioSolidFill.UseVisualStyleBackColor = true;
            this.radioSolidFill.CheckedChanged += new EventHandler(OnSolidFillCheckedChanged);
            // 
            // lineStylePicker
            // 
            this.lineStylePicker.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left;
            this.lineStylePicker.BackColor = SystemColors.Window;
            this.lineStylePicker.LineColor = Color.Black;
            this.lineStylePicker.LineWidth = 1F;
            this.lineStylePicker.Location = new System.Drawing.Point(335, 15);
            this.lineStylePicker.Name = UiStrings.LineStylePickerName();
            this.lineStylePicker.ShowBorder = true;
            this.lineStylePicker.Size = new System.Drawing.Size(186, 97);
            this.lineStylePicker.SelectedStyle = LineStyle.Solid;
            this.lineStylePicker.TabIndex = 18;
            this.lineStylePicker.Text = UiStrings.LineStylePickerText();
            // 
            // lineWidthBox
            // 
            this.lineWidthBox.DecimalPlaces = 2;
            this.lineWidthBox.SetWidthValue(0F);
            this.lineWidthBox.Location = new System.Drawing.Point(101, 114);
            this.lineWidthBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lineWidthBox.Maximum = new decimal(new int[] {
                        1000,
                        0,
                        0,
                        0});
            this.lineWidthBox.Name = UiStrings.LineWidthBoxName();
            this.lineWidthBox.Size = new System.Drawing.Size(105, 23);
            this.lineWidthBox.TabIndex = 14;
            // 
            // labelLineWidth
            // 
            this.labelLineWidth.AutoSize = true;
            this.labelLineWidth.Location = new System.Drawing.Point(10, 118);
            this.labelLineWidth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLineWidth.Name = UiStrings.LineWidthLabelName();
            this.labelLineWidth.Size = new System.Drawing.Size(77, 15);
            this.labelLineWidth.TabIndex = 13;
            this.labelLineWidth.Text = UiStrings.LineWidthLabelText();
            // 
            // dashPatternGrid
            // 
            this.dashPatternGrid.AllowUserToResizeColumns = false;
            this.dashPatternGrid.AllowUserToResizeRows = false;
            this.dashPatternGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left;
            this.dashPatternGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dashPatternGrid.BackgroundColor = Color.White;
            this.dashPatternGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dashPatternGrid.ColumnHeadersVisible = false;
            this.dashPatternGrid.Location = new System.Drawing.Point(335, 118);
            this.dashPatternGrid.Name = UiStrings.DashPatternGridName();
            this.dashPatternGrid.RowHeadersVisible = false;
            this.dashPatternGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dashPatternGrid.Size = new System.Drawing.Size(186, 86);
            this.dashPatternGrid.TabIndex = 20;
            this.dashPatternGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDashPatternCellValueChanged);
            // 
            // lineColorPicker
            // 
            this.lineColorPicker.Location = new System.Drawing.Point(101, 140);
            this.lineColorPicker.Name = UiStrings.LineColorPickerName();
            this.lineColorPicker.SetColor(Color.Empty);
            this.lineColorPicker.Size = new System.Drawing.Size(105, 29);
            this.lineColorPicker.TabIndex = 16;
            this.lineColorPicker.UseVisualStyleBackColor = true;
            // 
            // labelDashPattern
            // 
            this.labelDashPattern.AutoSize = true;
            this.labelDashPattern.Location = new System.Drawing.Point(258, 120);
            this.labelDashPattern.Name = UiStrings.DashPatternLabelName();
            this.labelDashPattern.Size = new System.Drawing.Size(74, 15);
            this.labelDashPattern.TabIndex = 19;
            this.labelDashPattern.Text = UiStrings.DashPatternLabelText();
            // 
            // labelLineColor
            // 
            this.labelLineColor.AutoSize = true;
            this.labelLineColor.Location = new System.Drawing.Point(10, 147);
            this.labelLineColor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLineColor.Name = UiStrings.LineColorLabelName();
            this.labelLineColor.Size = new System.Drawing.Size(74, 15);
            this.labelLineColor.TabIndex = 15;
            this.labelLineColor.Text = UiStrings.LineColorLabelText();
            // 
            // labelLineStyle
            // 
            this.labelLineStyle.AutoSize = true;
            this.labelLineStyle.Location = new System.Drawing.Point(258, 15);
            this.labelLineStyle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLineStyle.Name = UiStrings.LineStyleLabelName();
            this.labelLineStyle.Size = new System.Drawing.Size(70, 15);
            this.labelLineStyle.TabIndex = 17;
            this.labelLineStyle.Text = UiStrings.LineStyleLabelText();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(441, 341);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonOk.Name = UiStrings.OkButtonName();
            this.buttonOk.Size = new System.Drawing.Size(92, 30);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = UiStrings.OkButtonText();
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(OnOkClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(539, 341);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonCancel.Name = UiStrings.CancelButtonName();
            this.buttonCancel.Size = new System.Drawing.Size(92, 30);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = UiStrings.CancelButtonText();
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // componentEditor
            // 
            this.componentEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.componentEditor.BackColor = Color.FromArgb(207, 214, 229);
            this.componentEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.componentEditor.Location = new System.Drawing.Point(105, 12);
            this.componentEditor.Name = UiStrings.ComponentEditorName();
            this.componentEditor.SetHeightValue(0F);
            this.componentEditor.SetWidthValue(0F);
            this.componentEditor.Size = new System.Drawing.Size(526, 314);
            this.componentEditor.TabIndex = 1;
            // 
            // contentDesigner
            // 
            this.contentDesigner.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left;
            this.contentDesigner.BackColor = Color.FromArgb(207, 214, 229);
            this.contentDesigner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.contentDesigner.Location = new System.Drawing.Point(105, 12);
            this.contentDesigner.Name = UiStrings.ContentDesignerName();
            this.contentDesigner.SetStylesEnabled(true);
            this.contentDesigner.SetConditionsEnabled(true);
            this.contentDesigner.Size = new System.Drawing.Size(526, 314);
            this.contentDesigner.TabIndex = 55;
            this.contentDesigner.SetStyleChangedHandler(new EventHandler(OnStyleChanged));
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList.ImageSize = new System.Drawing.Size(64, 64);
            this.imageList.TransparentColor = Color.Transparent;
            // 
            // PolygonEditorForm
            // 
            base.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new System.Drawing.Size(644, 383);
            base.Controls.Add(this.buttonOk);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.panelTabs);
            base.Controls.Add(this.panelBorder);
            base.Controls.Add(this.contentDesigner);
            base.Controls.Add(this.componentEditor);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(660, 422);
            base.Name = UiStrings.PolygonEditorFormName();
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = UiStrings.PolygonEditorFormText();
            this.Load += new EventHandler(OnFormLoad);
            this.panelTabs.ResumeLayout(false);
            this.panelBorder.ResumeLayout(false);
            this.panelBorder.PerformLayout();
            this.groupFill.ResumeLayout(false);
            this.groupFill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineWidthBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashPatternGrid)).EndInit();
            base.ResumeLayout(false);
        }

        #endregion
    }
}
