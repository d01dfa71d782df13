/*
 * Builds a modal editor for one shape object taken from a designer component, showing three
 * overlapping pages (shape list with border and fill settings, a component editor and a style
 * designer) that mode buttons switch between. Preview images for each shape kind are rendered once
 * into a static list shared by all instances. Load copies the shape's values into the controls,
 * and OK writes back only what the style designer, the component editor or the local controls
 * report as changed, then marks the designer modified. The fill choice lives in backgroundBox.Tag
 * between loading and applying.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;
using App.Designer;
using App.Export;
using ComponentEditor = App.Export.ComponentEditor;
using Dialogs;
using Resources;

namespace App.Connections
{
  /// <summary>
  /// Shape editor form.
  /// </summary>
  internal class ShapeEditorDialog : PersistentForm
  {
    private IReportComponent designerForm = null;
    private ShapeObject shape;
    private System.Windows.Forms.Panel stylePanel;
    private System.Windows.Forms.Panel shapePanel;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private ImageRadioButton inheritStyleButton;
    private ImageRadioButton manualSettingsButton;
    private ComponentEditor stylePreview;
    private ImageRadioButton inheritStyleFillButton;
    private ContentDesigner styleToolbar;
    private System.Windows.Forms.CheckBox applyToAllCheckbox;
    private System.Windows.Forms.Button backgroundButton;
    private BorderWidthBox borderWidthEditor;
    private System.Windows.Forms.ListBox borderStyleBox;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.ImageList imageList1;
    private LegendGroupBox groupBox1;
    private System.Windows.Forms.Label label1;
    private BorderWidthBox opacityEditor;
    private System.Windows.Forms.Label labelOpacity;
    private System.Windows.Forms.ListView shapeList;
    private System.Windows.Forms.Label label2;
    private BorderWidthBox cornerRadiusEditor;
    private DashPatternGrid borderDashPattern;
    private System.Windows.Forms.Label label4;
    private ColorPicker borderColorBox;
    private System.Windows.Forms.Label label9;
    private LegendGroupBox fillGroupBox;
    private ColorPicker backColorBox;
    private ImageRadioButton fillPropertyCheckbox;
    private ImageRadioButton fillColorCheckbox;
    private ActionButton backgroundBox;
    private LineStylePicker shapeLineStyleBox;
    private System.Windows.Forms.Label stylesWarningLabel;
    /// <summary>
    /// Built on the first constructor call that has a designer and reused afterwards, so every
    /// later dialog shows the same bitmaps without rendering them again.
    /// </summary>
    private static List<ShapeItemData> listItems = new List<ShapeItemData>();
    private IContainer components = null;

    public ShapeEditorDialog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The shape is read from the designer component here, so Load and OK are no-ops when the
    /// parameterless constructor was used and shape stays null.
    /// </summary>
    public ShapeEditorDialog(IReportComponent designer)
    {
      InitializeComponent();
      if (base.DesignMode)
        return;
      this.designerForm = designer;
      this.shape = (ShapeObject) this.designerForm.GetComponent();
      if (listItems.Count == 0)
      {
        GraphicCache graphicCache = new GraphicCache();
        this.AddShapeItem(UiStrings.ShapeRectangleKey(), ShapeKind.Rectangle, graphicCache);
        this.AddShapeItem(UiStrings.ShapeRoundRectangleKey(), ShapeKind.RoundRectangle, graphicCache);
        this.AddShapeItem(UiStrings.ShapeEllipseKey(), ShapeKind.Ellipse, graphicCache);
        this.AddShapeItem(UiStrings.ShapeTriangleKey(), ShapeKind.Triangle, graphicCache);
        this.AddShapeItem(UiStrings.ShapeDiamondKey(), ShapeKind.Diamond, graphicCache);
      }
      this.shapeList.Items.Clear();
      foreach (ShapeItemData row in ShapeEditorDialog.listItems)
      {
        // Images are keyed by the shape's key string and the item's ImageIndex is looked up by
        // that key, so keys must be unique across listItems.
        this.imageList1.Images.Add(row.GetName(), (Image) row.GetImage());
        ShapeEditorDialog.ShapeListItem item = new ShapeEditorDialog.ShapeListItem(row);
        item.ImageIndex = this.imageList1.Images.IndexOfKey(row.GetName());
        this.shapeList.Items.Add((ListViewItem) item);
      }
      this.styleToolbar.ShowTextSettings = false;
      this.styleToolbar.ShowBorderSettings = false;
      // Overrides the Checked state set in InitializeComponent, so the shape page is the one shown
      // first.
      this.inheritStyleButton.Checked = true;
    }

    /// <summary>
    /// Selects the first list item whose kind matches; if none matches, nothing is selected and OK
    /// later reports that no shape was chosen.
    /// </summary>
    private bool SelectShape(ShapeKind shapeKind)
    {
      foreach (ShapeEditorDialog.ShapeListItem listItem in this.shapeList.Items)
      {
        if (listItem.GetData().GetKind() == shapeKind)
        {
          listItem.Selected = true;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Hides all three overlapping pages and then shows the one for the checked mode button, so at
    /// most one is visible.
    /// </summary>
    private void ModeButton_CheckedChanged(object sender, EventArgs e)
    {
      this.stylePreview.Visible = false;
      this.shapePanel.Visible = false;
      this.styleToolbar.Visible = false;
      if (this.inheritStyleButton.Checked)
        this.shapePanel.Visible = true;
      else if (this.manualSettingsButton.Checked)
        this.stylePreview.Visible = true;
      else if (this.inheritStyleFillButton.Checked)
        this.styleToolbar.Visible = true;
    }

    /// <summary>
    /// LoadValues runs before the two editors load the shape, so the fill warning label reflects
    /// the style selected in the toolbar at that moment.
    /// </summary>
    private void ShapeEditor_Load(object sender, EventArgs e)
    {
      if (this.shape == null)
        return;
      this.PrepareControls();
      this.LoadValues();
      this.stylePreview.LoadComponent((ReportComponentBase) this.shape);
      this.styleToolbar.LoadComponent((ReportComponentBase) this.shape);
    }

    private void LoadValues()
    {
      this.Text = UiStrings.ShapeEditorTitlePrefix() + this.shape.Name + UiStrings.ShapeEditorTitleSuffix();
      this.SelectShape(this.shape.Shape);
      this.borderWidthEditor.FloatValue = this.shape.Border.Width;
      this.cornerRadiusEditor.FloatValue = this.shape.Curve;
      this.borderColorBox.SelectedColor = this.shape.Border.Color;
      // A solid fill is edited through the colour picker, and the background button gets a
      // transparent solid fill so its editor has something to open; any other fill is kept in Tag
      // as is.
      if (this.shape.Fill is SolidFill)
      {
        this.fillColorCheckbox.Checked = true;
        this.backColorBox.SelectedColor = ((SolidFill) this.shape.Fill).Color;
        this.backgroundBox.Tag = new SolidFill(Color.Transparent);
      }
      else
      {
        this.backColorBox.SelectedColor = Color.Transparent;
        this.fillPropertyCheckbox.Checked = true;
        this.backgroundBox.Tag = this.shape.Fill;
      }
      this.shapeLineStyleBox.SelectedStyle = this.shape.Border.Style;
      this.borderDashPattern.SetPattern(this.shape.DashPattern);
      Style s = this.styleToolbar.GetSelectedStyle();
      this.label9.Visible = s != null && s.ApplyFill;
      this.UpdateLineStyleEnabled();
    }

    /// <summary>
    /// Expects a selected shape item (SelectedItems[0]); okButton_Click checks the count before
    /// calling this. Returns true on the first differing value.
    /// </summary>
    private bool IsModified()
    {
      if (this.shape == null)
        return false;
      ShapeEditorDialog.ShapeListItem listItem = (ShapeEditorDialog.ShapeListItem) this.shapeList.SelectedItems[0];
      if (listItem.GetData().GetKind() != this.shape.Shape || this.borderWidthEditor.FloatValue != this.shape.Border.Width || this.cornerRadiusEditor.FloatValue != this.shape.Curve || this.borderColorBox.SelectedColor != this.shape.Border.Color)
        return true;
      if (this.shape.Fill is SolidFill)
      {
        if (!this.fillColorCheckbox.Checked || this.backColorBox.SelectedColor != ((SolidFill) this.shape.Fill).Color)
          return true;
      }
      else if (this.fillColorCheckbox.Checked || this.backgroundBox.Tag != this.shape.Fill)
        return true;
      // Line style only counts as a change while the picker is enabled, that is, while the dash
      // pattern is empty.
      return !this.borderDashPattern.PatternEquals(this.shape.DashPattern) ? true : this.shapeLineStyleBox.Enabled && this.shapeLineStyleBox.SelectedStyle != this.shape.Border.Style;
    }

    private void ApplyValues()
    {
      ShapeEditorDialog.ShapeListItem listItem = (ShapeEditorDialog.ShapeListItem) this.shapeList.SelectedItems[0];
      this.shape.Shape = listItem.GetData().GetKind();
      this.shape.Curve = this.cornerRadiusEditor.FloatValue;
      this.shape.Border.Color = this.borderColorBox.SelectedColor;
      // A width of zero is stored as 0.01, for example a box showing 0 gives Border.Width 0.01,
      // while 1.5 is stored unchanged.
      this.shape.Border.Width = this.borderWidthEditor.Value != 0M ? this.borderWidthEditor.FloatValue : 0.01f;
      Style style = this.styleToolbar.GetSelectedStyle();
      // When the selected style applies its own fill, the shape's fill is left untouched.
      if (style == null || !style.ApplyFill)
      {
        if (this.fillColorCheckbox.Checked)
          this.shape.Fill = (FillBase) new SolidFill(this.backColorBox.SelectedColor);
        else
          this.shape.Fill = (FillBase) this.backgroundBox.Tag;
      }
      this.shape.Border.Style = this.shapeLineStyleBox.SelectedStyle;
      this.borderDashPattern.GetPattern(this.shape.DashPattern);
    }

    /// <summary>
    /// Reads the grid's current pattern into a scratch collection; any dash entries disable the
    /// line style picker.
    /// </summary>
    private void UpdateLineStyleEnabled()
    {
      FloatCollection floatCollection = new FloatCollection();
      this.borderDashPattern.GetPattern(floatCollection);
      this.shapeLineStyleBox.Enabled = floatCollection.Count == 0;
    }

    /// <summary>
    /// Draws a 48 by 48 shape with a 4 pixel border at offset 8 on a white 64 by 64 bitmap, which
    /// leaves an 8 pixel margin on each side and matches imageList1's image size.
    /// </summary>
    private void AddShapeItem(string key, ShapeKind kind, GraphicCache cache)
    {
      Bitmap bitmap = new Bitmap(64, 64, PixelFormat.Format24bppRgb);
      Graphics g = Graphics.FromImage((Image) bitmap);
      g.FillRectangle(Brushes.White, 0, 0, 64, 64);
      FRPaintEventArgs e = new FRPaintEventArgs(g, 1f, 1f, cache);
      ShapeObject shapeObject = new ShapeObject();
      shapeObject.Left = 8f;
      shapeObject.Top = 8f;
      shapeObject.Width = 48f;
      shapeObject.Height = 48f;
      shapeObject.Border.Width = 4f;
      shapeObject.Shape = kind;
      shapeObject.Draw(e);
      ShapeEditorDialog.ShapeItemData itemData = new ShapeEditorDialog.ShapeItemData();
      itemData.SetName(key);
      itemData.SetKind(kind);
      itemData.SetImage(bitmap);
      ShapeEditorDialog.listItems.Add(itemData);
    }

    protected override bool ApplyProperty(EditorContext.KeyMessage p)
    {
      bool flag = base.ApplyProperty(p);
      return flag || false;
    }

    protected override void StoreWindowState(EditorContext p)
    {
      base.StoreWindowState(p);
    }

    /// <summary>
    /// The button's DialogResult is OK, so the form closes unless this handler resets it to None,
    /// as it does when no shape is selected.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
      bool flag1 = false;
      bool refresh = false;
      if (this.shape == null || this.designerForm.GetDesigner() == null)
        return;
      if (this.shapeList.SelectedItems.Count == 0)
      {
        SnapHelper.ShowError(UiStrings.SelectShapeMessage());
        this.DialogResult = DialogResult.None;
      }
      else
      {
        // Each of the three sources is applied independently; flag1 records whether any of them
        // changed something.
        if (this.styleToolbar.HasChanges())
        {
          this.styleToolbar.ApplyChanges();
          flag1 = true;
        }
        if (this.stylePreview.HasChanges())
        {
          this.stylePreview.ApplyChanges(ref refresh);
          flag1 = true;
        }
        if (this.IsModified())
        {
          this.ApplyValues();
          flag1 = true;
        }
        // When nothing changed, the dialog still closes with OK but no undo entry is recorded.
        if (!flag1)
          return;
        if (refresh)
          this.designerForm.GetDesigner().InvalidateAll();
        // Designer repaint happens only when the component editor asked for a refresh; SetModified
        // runs for any change.
        this.designerForm.GetDesigner().SetModified(UiStrings.ChangeShapeUndoName());
      }
    }

    /// <summary>
    /// A left double click on a selected shape acts like pressing OK, including its validation.
    /// </summary>
    private void shapeList_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left || this.shapeList.SelectedItems.Count <= 0)
        return;
      this.okButton.PerformClick();
    }

    private void PrepareControls()
    {
    }

    private void shapeList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.shapeList.SelectedItems.Count == 0)
        return;
      // Corner radius is only editable for the rounded rectangle kind.
      if (this.shapeList.SelectedItems[0] is ShapeEditorDialog.ShapeListItem selectedItem)
        this.cornerRadiusEditor.Enabled = selectedItem.GetData().GetKind() == ShapeKind.RoundRectangle;
    }

    /// <summary>
    /// Solid colour and custom fill are exclusive: only the control for the checked option is
    /// enabled.
    /// </summary>
    private void fillColorCheckbox_CheckedChanged(object sender, EventArgs e)
    {
      this.backColorBox.Enabled = this.fillColorCheckbox.Checked;
      this.backgroundBox.Enabled = !this.fillColorCheckbox.Checked;
    }

    private void backgroundBox_Click(object sender, EventArgs e)
    {
      // The fill editor receives a Clone of the stored fill, and Tag is replaced with a Clone of
      // its result only when it returns OK.
      using (FillEditorDialog backgroundControl = new FillEditorDialog(((FillBase) this.backgroundBox.Tag).Clone()))
      {
        if (backgroundControl.ShowDialog() != DialogResult.OK)
          return;
        this.backgroundBox.Tag = (object) backgroundControl.Fill.Clone();
      }
    }

    /// <summary>
    /// Both leaving the grid and editing a cell refresh the line style picker, so the enabled state
    /// follows the dash pattern.
    /// </summary>
    private void borderDashPattern_Leave(object sender, EventArgs e)
    {
      this.UpdateLineStyleEnabled();
    }

    private void borderDashPattern_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      this.UpdateLineStyleEnabled();
    }

    /// <summary>
    /// Shows the warning label whenever the newly selected style applies its own fill, which
    /// ApplyValues then leaves in charge.
    /// </summary>
    private void styleToolbar_StyleChanged(object sender, EventArgs e)
    {
      Style s = this.styleToolbar.GetSelectedStyle();
      this.label9.Visible = s != null && s.ApplyFill;
    }

    /// <summary>
    /// Disposes the designer component container, which owns imageList1.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The shape panel, component editor and style designer share location 105,12 and size 544 by
    /// 416, so they stack in one spot and ModeButton_CheckedChanged decides which shows.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (ShapeEditorDialog));
      this.stylePanel = new Panel();
      this.inheritStyleFillButton = new ImageRadioButton();
      this.manualSettingsButton = new ImageRadioButton();
      this.inheritStyleButton = new ImageRadioButton();
      this.shapePanel = new Panel();
      this.groupBox1 = new LegendGroupBox();
      this.shapeLineStyleBox = new LineStylePicker();
      this.borderWidthEditor = new BorderWidthBox();
      this.label1 = new Label();
      this.borderDashPattern = new DashPatternGrid();
      this.fillGroupBox = new LegendGroupBox();
      this.label9 = new Label();
      this.backgroundBox = new ActionButton();
      this.backColorBox = new ColorPicker();
      this.fillPropertyCheckbox = new ImageRadioButton();
      this.fillColorCheckbox = new ImageRadioButton();
      this.borderColorBox = new ColorPicker();
      this.label2 = new Label();
      this.label4 = new Label();
      this.cornerRadiusEditor = new BorderWidthBox();
      this.stylesWarningLabel = new Label();
      this.labelOpacity = new Label();
      this.shapeList = new ListView();
      this.imageList1 = new ImageList(this.components);
      this.okButton = new Button();
      this.cancelButton = new Button();
      this.stylePreview = new ComponentEditor();
      this.styleToolbar = new ContentDesigner();
      this.stylePanel.SuspendLayout();
      this.shapePanel.SuspendLayout();
      this.groupBox1.SuspendLayout();
      ((ISupportInitialize) this.borderWidthEditor).BeginInit();
      ((ISupportInitialize) this.borderDashPattern).BeginInit();
      this.fillGroupBox.SuspendLayout();
      ((ISupportInitialize) this.cornerRadiusEditor).BeginInit();
      this.SuspendLayout();
      this.stylePanel.Controls.Add((Control) this.inheritStyleFillButton);
      this.stylePanel.Controls.Add((Control) this.manualSettingsButton);
      this.stylePanel.Controls.Add((Control) this.inheritStyleButton);
      this.stylePanel.Dock = DockStyle.Left;
      this.stylePanel.Location = new Point(0, 0);
      this.stylePanel.Name = UiStrings.StylePanelName();
      this.stylePanel.Size = new Size(105, 485);
      this.stylePanel.TabIndex = 0;
      this.inheritStyleFillButton.Appearance = Appearance.Button;
      this.inheritStyleFillButton.SetResourceName(UiStrings.InheritStyleFillButtonResource());
      this.inheritStyleFillButton.Image = (Image) resources.GetObject(UiStrings.InheritStyleFillButtonImage());
      this.inheritStyleFillButton.ImageAlign = ContentAlignment.TopCenter;
      this.inheritStyleFillButton.Location = new Point(12, 80);
      this.inheritStyleFillButton.Name = UiStrings.InheritStyleFillButtonName();
      this.inheritStyleFillButton.Size = new Size(84, 62);
      this.inheritStyleFillButton.TabIndex = 3;
      this.inheritStyleFillButton.Text = UiStrings.InheritStyleFillButtonText();
      this.inheritStyleFillButton.TextAlign = ContentAlignment.BottomCenter;
      this.inheritStyleFillButton.UseVisualStyleBackColor = true;
      this.inheritStyleFillButton.CheckedChanged += new EventHandler(this.ModeButton_CheckedChanged);
      this.manualSettingsButton.Appearance = Appearance.Button;
      this.manualSettingsButton.Checked = true;
      this.manualSettingsButton.SetResourceName(UiStrings.ManualSettingsButtonResource());
      this.manualSettingsButton.Image = (Image) resources.GetObject(UiStrings.ManualSettingsButtonImage());
      this.manualSettingsButton.ImageAlign = ContentAlignment.TopCenter;
      this.manualSettingsButton.Location = new Point(12, 148);
      this.manualSettingsButton.Name = UiStrings.ManualSettingsButtonName();
      this.manualSettingsButton.Size = new Size(84, 62);
      this.manualSettingsButton.TabIndex = 4;
      this.manualSettingsButton.TabStop = true;
      this.manualSettingsButton.Text = UiStrings.ManualSettingsButtonText();
      this.manualSettingsButton.TextAlign = ContentAlignment.BottomCenter;
      this.manualSettingsButton.UseVisualStyleBackColor = true;
      this.manualSettingsButton.CheckedChanged += new EventHandler(this.ModeButton_CheckedChanged);
      this.inheritStyleButton.Appearance = Appearance.Button;
      this.inheritStyleButton.BackColor = Color.Transparent;
      this.inheritStyleButton.SetResourceName(UiStrings.InheritStyleButtonResource());
      this.inheritStyleButton.Image = (Image) resources.GetObject(UiStrings.InheritStyleButtonImage());
      this.inheritStyleButton.ImageAlign = ContentAlignment.TopCenter;
      this.inheritStyleButton.Location = new Point(12, 12);
      this.inheritStyleButton.Name = UiStrings.InheritStyleButtonName();
      this.inheritStyleButton.Size = new Size(84, 62);
      this.inheritStyleButton.TabIndex = 0;
      this.inheritStyleButton.Text = UiStrings.InheritStyleButtonText();
      this.inheritStyleButton.TextAlign = ContentAlignment.BottomCenter;
      this.inheritStyleButton.UseVisualStyleBackColor = false;
      this.inheritStyleButton.CheckedChanged += new EventHandler(this.ModeButton_CheckedChanged);
      this.shapePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.shapePanel.BorderStyle = BorderStyle.FixedSingle;
      this.shapePanel.Controls.Add((Control) this.groupBox1);
      this.shapePanel.Controls.Add((Control) this.shapeList);
      this.shapePanel.Location = new Point(105, 12);
      this.shapePanel.Name = UiStrings.ShapePanelName();
      this.shapePanel.Size = new Size(544, 416);
      this.shapePanel.TabIndex = 1;
      this.groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.groupBox1.BorderColor = Color.Black;
      this.groupBox1.Controls.Add((Control) this.shapeLineStyleBox);
      this.groupBox1.Controls.Add((Control) this.borderWidthEditor);
      this.groupBox1.Controls.Add((Control) this.label1);
      this.groupBox1.Controls.Add((Control) this.borderDashPattern);
      this.groupBox1.Controls.Add((Control) this.fillGroupBox);
      this.groupBox1.Controls.Add((Control) this.borderColorBox);
      this.groupBox1.Controls.Add((Control) this.label2);
      this.groupBox1.Controls.Add((Control) this.label4);
      this.groupBox1.Controls.Add((Control) this.cornerRadiusEditor);
      this.groupBox1.Controls.Add((Control) this.stylesWarningLabel);
      this.groupBox1.Controls.Add((Control) this.labelOpacity);
      this.groupBox1.Location = new Point(6, 203);
      this.groupBox1.Margin = new Padding(4, 3, 4, 3);
      this.groupBox1.Name = UiStrings.GroupBox1Name();
      this.groupBox1.Padding = new Padding(4, 3, 4, 3);
      this.groupBox1.Size = new Size(532, 208);
      this.groupBox1.TabIndex = 1;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = UiStrings.BorderGroupText();
      this.shapeLineStyleBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.shapeLineStyleBox.BackColor = SystemColors.Window;
      this.shapeLineStyleBox.LineColor = Color.Black;
      this.shapeLineStyleBox.LineWidth = 1f;
      this.shapeLineStyleBox.Location = new Point(340, 13);
      this.shapeLineStyleBox.Name = UiStrings.ShapeLineStyleBoxName();
      this.shapeLineStyleBox.ShowBorder = true;
      this.shapeLineStyleBox.Size = new Size(185, 97);
      this.shapeLineStyleBox.SelectedStyle = LineStyle.Solid;
      this.shapeLineStyleBox.TabIndex = 8;
      this.shapeLineStyleBox.Text = UiStrings.ShapeLineStyleBoxText();
      this.borderWidthEditor.DecimalPlaces = 2;
      this.borderWidthEditor.FloatValue = 0.0f;
      this.borderWidthEditor.Location = new Point(98, 119);
      this.borderWidthEditor.Margin = new Padding(4, 3, 4, 3);
      this.borderWidthEditor.Maximum = new Decimal(new int[4]
      {
        1000,
        0,
        0,
        0
      });
      this.borderWidthEditor.Name = UiStrings.BorderWidthEditorName();
      this.borderWidthEditor.Size = new Size(102, 23);
      this.borderWidthEditor.TabIndex = 2;
      this.label1.AutoSize = true;
      this.label1.Location = new Point(7, 123);
      this.label1.Margin = new Padding(4, 0, 4, 0);
      this.label1.Name = UiStrings.Label1Name();
      this.label1.Size = new Size(77, 15);
      this.label1.TabIndex = 1;
      this.label1.Text = UiStrings.Label1Text();
      this.borderDashPattern.AllowUserToResizeColumns = false;
      this.borderDashPattern.AllowUserToResizeRows = false;
      this.borderDashPattern.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.borderDashPattern.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      this.borderDashPattern.BackgroundColor = Color.White;
      this.borderDashPattern.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.borderDashPattern.ColumnHeadersVisible = false;
      this.borderDashPattern.Location = new Point(340, 116);
      this.borderDashPattern.Name = UiStrings.BorderDashPatternName();
      this.borderDashPattern.RowHeadersVisible = false;
      this.borderDashPattern.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.borderDashPattern.Size = new Size(185, 86);
      this.borderDashPattern.TabIndex = 10;
      this.borderDashPattern.CellValueChanged += new DataGridViewCellEventHandler(this.borderDashPattern_CellValueChanged);
      this.borderDashPattern.Leave += new EventHandler(this.borderDashPattern_Leave);
      this.fillGroupBox.BorderColor = Color.Black;
      this.fillGroupBox.Controls.Add((Control) this.label9);
      this.fillGroupBox.Controls.Add((Control) this.backgroundBox);
      this.fillGroupBox.Controls.Add((Control) this.backColorBox);
      this.fillGroupBox.Controls.Add((Control) this.fillPropertyCheckbox);
      this.fillGroupBox.Controls.Add((Control) this.fillColorCheckbox);
      this.fillGroupBox.Location = new Point(7, 21);
      this.fillGroupBox.Name = UiStrings.FillGroupBoxName();
      this.fillGroupBox.Size = new Size(232, 93);
      this.fillGroupBox.TabIndex = 0;
      this.fillGroupBox.TabStop = false;
      this.fillGroupBox.Text = UiStrings.FillText();
      this.label9.AutoSize = true;
      this.label9.ForeColor = Color.DarkRed;
      this.label9.Location = new Point(6, 74);
      this.label9.Name = UiStrings.Label9Name();
      this.label9.Size = new Size(203, 15);
      this.label9.TabIndex = 4;
      this.label9.Text = UiStrings.Label9Text();
      this.backgroundBox.SetResourceName(UiStrings.BackgroundBoxResource());
      this.backgroundBox.Image = (Image) resources.GetObject(UiStrings.BackgroundBoxImage());
      this.backgroundBox.ImageAlign = ContentAlignment.MiddleLeft;
      this.backgroundBox.Location = new Point(119, 45);
      this.backgroundBox.Name = UiStrings.BackgroundBoxName();
      this.backgroundBox.Size = new Size(102, 29);
      this.backgroundBox.TabIndex = 3;
      this.backgroundBox.Text = UiStrings.FillText();
      this.backgroundBox.UseVisualStyleBackColor = true;
      this.backgroundBox.Click += new EventHandler(this.backgroundBox_Click);
      this.backColorBox.Location = new Point(119, 15);
      this.backColorBox.Name = UiStrings.BackColorBoxName();
      this.backColorBox.SelectedColor = Color.Empty;
      this.backColorBox.Size = new Size(102, 29);
      this.backColorBox.TabIndex = 1;
      this.backColorBox.UseVisualStyleBackColor = true;
      this.fillPropertyCheckbox.AutoSize = true;
      this.fillPropertyCheckbox.SetResourceName(UiStrings.RadioButtonResource());
      this.fillPropertyCheckbox.Location = new Point(6, 50);
      this.fillPropertyCheckbox.Name = UiStrings.FillPropertyCheckboxName();
      this.fillPropertyCheckbox.Size = new Size(67, 19);
      this.fillPropertyCheckbox.TabIndex = 2;
      this.fillPropertyCheckbox.TabStop = true;
      this.fillPropertyCheckbox.Text = UiStrings.FillPropertyCheckboxText();
      this.fillPropertyCheckbox.UseVisualStyleBackColor = true;
      this.fillColorCheckbox.AutoSize = true;
      this.fillColorCheckbox.SetResourceName(UiStrings.RadioButtonResource());
      this.fillColorCheckbox.Location = new Point(6, 20);
      this.fillColorCheckbox.Name = UiStrings.FillColorCheckboxName();
      this.fillColorCheckbox.Size = new Size(83, 19);
      this.fillColorCheckbox.TabIndex = 0;
      this.fillColorCheckbox.TabStop = true;
      this.fillColorCheckbox.Text = UiStrings.FillColorCheckboxText();
      this.fillColorCheckbox.UseVisualStyleBackColor = true;
      this.fillColorCheckbox.CheckedChanged += new EventHandler(this.fillColorCheckbox_CheckedChanged);
      this.borderColorBox.Location = new Point(98, 145);
      this.borderColorBox.Name = UiStrings.BorderColorBoxName();
      this.borderColorBox.SelectedColor = Color.Empty;
      this.borderColorBox.Size = new Size(102, 29);
      this.borderColorBox.TabIndex = 4;
      this.borderColorBox.UseVisualStyleBackColor = true;
      this.label2.AutoSize = true;
      this.label2.Location = new Point(7, 181);
      this.label2.Margin = new Padding(4, 0, 4, 0);
      this.label2.Name = UiStrings.Label2Name();
      this.label2.Size = new Size(38, 15);
      this.label2.TabIndex = 5;
      this.label2.Text = UiStrings.Label2Text();
      this.label4.AutoSize = true;
      this.label4.Location = new Point(256, 118);
      this.label4.Name = UiStrings.Label4Name();
      this.label4.Size = new Size(74, 15);
      this.label4.TabIndex = 9;
      this.label4.Text = UiStrings.Label4Text();
      this.cornerRadiusEditor.DecimalPlaces = 2;
      this.cornerRadiusEditor.FloatValue = 0.0f;
      this.cornerRadiusEditor.Location = new Point(98, 179);
      this.cornerRadiusEditor.Margin = new Padding(4, 3, 4, 3);
      this.cornerRadiusEditor.Maximum = new Decimal(new int[4]
      {
        1000,
        0,
        0,
        0
      });
      this.cornerRadiusEditor.Name = UiStrings.CornerRadiusEditorName();
      this.cornerRadiusEditor.Size = new Size(102, 23);
      this.cornerRadiusEditor.TabIndex = 6;
      this.stylesWarningLabel.AutoSize = true;
      this.stylesWarningLabel.Location = new Point(7, 152);
      this.stylesWarningLabel.Margin = new Padding(4, 0, 4, 0);
      this.stylesWarningLabel.Name = UiStrings.StylesWarningLabelName();
      this.stylesWarningLabel.Size = new Size(74, 15);
      this.stylesWarningLabel.TabIndex = 3;
      this.stylesWarningLabel.Text = UiStrings.StylesWarningLabelText();
      this.labelOpacity.AutoSize = true;
      this.labelOpacity.Location = new Point(256, 13);
      this.labelOpacity.Margin = new Padding(4, 0, 4, 0);
      this.labelOpacity.Name = UiStrings.LabelOpacityName();
      this.labelOpacity.Size = new Size(70, 15);
      this.labelOpacity.TabIndex = 7;
      this.labelOpacity.Text = UiStrings.LabelOpacityText();
      this.shapeList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.shapeList.LargeImageList = this.imageList1;
      this.shapeList.Location = new Point(6, 3);
      this.shapeList.Margin = new Padding(4, 3, 4, 3);
      this.shapeList.MultiSelect = false;
      this.shapeList.Name = UiStrings.ShapeListName();
      this.shapeList.Size = new Size(532, 194);
      this.shapeList.TabIndex = 0;
      this.shapeList.UseCompatibleStateImageBehavior = false;
      this.shapeList.SelectedIndexChanged += new EventHandler(this.shapeList_SelectedIndexChanged);
      this.shapeList.MouseDoubleClick += new MouseEventHandler(this.shapeList_MouseDoubleClick);
      this.imageList1.ColorDepth = ColorDepth.Depth24Bit;
      this.imageList1.ImageSize = new Size(64, 64);
      this.imageList1.TransparentColor = Color.Transparent;
      this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.okButton.DialogResult = DialogResult.OK;
      this.okButton.Location = new Point(459, 443);
      this.okButton.Margin = new Padding(4, 3, 4, 3);
      this.okButton.Name = UiStrings.OkButtonName();
      this.okButton.Size = new Size(92, 30);
      this.okButton.TabIndex = 5;
      this.okButton.Text = UiStrings.OkButtonText();
      this.okButton.UseVisualStyleBackColor = true;
      this.okButton.Click += new EventHandler(this.okButton_Click);
      this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Location = new Point(557, 443);
      this.cancelButton.Margin = new Padding(4, 3, 4, 3);
      this.cancelButton.Name = UiStrings.CancelButtonName();
      this.cancelButton.Size = new Size(92, 30);
      this.cancelButton.TabIndex = 6;
      this.cancelButton.Text = UiStrings.CancelButtonText();
      this.cancelButton.UseVisualStyleBackColor = true;
      this.stylePreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.stylePreview.BackColor = Color.FromArgb(207, 214, 229);
      this.stylePreview.BorderStyle = BorderStyle.FixedSingle;
      this.stylePreview.Location = new Point(105, 12);
      this.stylePreview.Name = UiStrings.StylePreviewName();
      this.stylePreview.SetHeightValue(0.0f);
      this.stylePreview.SetWidthValue(0.0f);
      this.stylePreview.Size = new Size(544, 416);
      this.stylePreview.TabIndex = 1;
      this.styleToolbar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.styleToolbar.BackColor = Color.FromArgb(207, 214, 229);
      this.styleToolbar.BorderStyle = BorderStyle.FixedSingle;
      this.styleToolbar.Location = new Point(105, 12);
      this.styleToolbar.Name = UiStrings.StyleToolbarName();
      this.styleToolbar.ShowTextSettings = true;
      this.styleToolbar.ShowBorderSettings = true;
      this.styleToolbar.Size = new Size(544, 416);
      this.styleToolbar.TabIndex = 1;
      this.styleToolbar.StyleChanged += new EventHandler(this.styleToolbar_StyleChanged);
      this.AutoScaleDimensions = new SizeF(7f, 15f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = (IButtonControl) this.cancelButton;
      this.ClientSize = new Size(662, 485);
      this.Controls.Add((Control) this.okButton);
      this.Controls.Add((Control) this.cancelButton);
      this.Controls.Add((Control) this.stylePanel);
      this.Controls.Add((Control) this.shapePanel);
      this.Controls.Add((Control) this.styleToolbar);
      this.Controls.Add((Control) this.stylePreview);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new Size(660, 524);
      this.Name = UiStrings.ShapeEditorName();
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = UiStrings.ShapeEditorText();
      this.Load += new EventHandler(this.ShapeEditor_Load);
      this.stylePanel.ResumeLayout(false);
      this.shapePanel.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((ISupportInitialize) this.borderWidthEditor).EndInit();
      ((ISupportInitialize) this.borderDashPattern).EndInit();
      this.fillGroupBox.ResumeLayout(false);
      this.fillGroupBox.PerformLayout();
      ((ISupportInitialize) this.cornerRadiusEditor).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Represents an item in a shapes list.
    /// </summary>
    private class ShapeItemData
    {
      /// <summary>
      /// Pairs a shape kind with its list key and rendered preview bitmap.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string name;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private Bitmap image;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private ShapeKind kind;

      public string GetName() => name;

      public void SetName(string p) => name = p;

      public Bitmap GetImage() => image;

      public void SetImage(Bitmap p) => image = p;

      public ShapeKind GetKind() => kind;

      public void SetKind(ShapeKind p) => kind = p;
    }

    /// <summary>
    /// Represents a list view item which contains shape.
    /// </summary>
    private class ShapeListItem : ListViewItem
    {
      /// <summary>
      /// Links the list view item back to its shape data so selection can be turned into a
      /// ShapeKind.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private ShapeEditorDialog.ShapeItemData data;

      public ShapeEditorDialog.ShapeItemData GetData() => data;

      public void SetData(ShapeEditorDialog.ShapeItemData p) => data = p;

      /// <summary>
      /// Sets the item's Name to the data's key; Text is left unset.
      /// </summary>
      public ShapeListItem(ShapeEditorDialog.ShapeItemData item)
      {
        this.Name = item.GetName();
        this.SetData(item);
      }
    }
  }
}
