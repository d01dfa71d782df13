/*
 * Edits a subreport object in a dialog. Three image radio buttons on the left switch between a
 * general panel (target page and print-on-parent), a component layout editor and a content
 * designer, all in the same area. The constructor takes the component wrapper and casts its
 * component to SubreportObject, and Load feeds that object to both editors. On OK, each section
 * writes back only if it reports changes, and the designer is marked modified once if anything was
 * applied.
 */
using App.Designer;
using App.Export;
using ComponentEditor = App.Export.ComponentEditor;
using FastReport;
using Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Connections
{
  internal class SubreportEditorForm : PersistentForm
  {
    private FastReport.SubreportObject subreport;
    private Panel navigationPanel;
    private Panel generalPanel;
    private Button okButton;
    private Button cancelButton;
    private ImageRadioButton generalButton;
    private ImageRadioButton layoutButton;
    private ComponentEditor componentEditor;
    private ImageRadioButton contentButton;
    private ContentDesigner contentDesigner;
    private ImageList imageList;
    private PageComboBox pageComboBox;
    private Label pageLabel;
    private CheckBox printOnParentCheckBox;
    private IReportComponent reportComponent = (IReportComponent) null;
    private IContainer components = (IContainer) null;

    public SubreportEditorForm() => this.InitializeComponent();

    public SubreportEditorForm(IReportComponent q)
    {
      this.InitializeComponent();
      if (this.DesignMode)
        return;
      this.reportComponent = q;
      this.subreport = (SubreportObject) this.reportComponent.GetComponent();
      if (this.DesignMode)
        return;
      this.pageComboBox.SetCurrentPage(this.reportComponent.GetComponent().Page);
      this.contentDesigner.SetHeaderVisible(false);
      this.contentDesigner.SetToolbarVisible(false);
      // Checking this button raises CheckedChanged, so PageButton_CheckedChanged shows the general
      // panel instead of the layout page that InitializeComponent checks.
      this.generalButton.Checked = true;
    }

    /// <summary>
    /// All three pages are hidden first, and only the page whose button ends up checked is shown
    /// again. The result depends only on the final checked state, however many times the event
    /// fires.
    /// </summary>
    private void PageButton_CheckedChanged(object q, EventArgs r)
    {
      this.componentEditor.Visible = false;
      this.generalPanel.Visible = false;
      this.contentDesigner.Visible = false;
      if (this.generalButton.Checked)
      {
        this.generalPanel.Visible = true;
      }
      else
      {
        if (this.layoutButton.Checked)
        {
          this.componentEditor.Visible = true;
          return;
        }
        if (this.contentButton.Checked)
          this.contentDesigner.Visible = true;
      }
    }

    private void SubreportEditorForm_Load(object q, EventArgs r)
    {
      // With the parameterless constructor the subreport stays null, so the editors are left
      // empty. UpdateControls is skipped because it would dereference the subreport.
      if (this.subreport == null)
        return;
      this.componentEditor.LoadComponent((ReportComponentBase) this.subreport);
      this.contentDesigner.LoadComponent((ReportComponentBase) this.subreport);
      this.UpdateControls();
    }

    private void UpdateControls()
    {
      this.Text = UiStrings.SubreportCaptionPrefix() + this.subreport.Name + UiStrings.SubreportCaptionSuffix();
      this.pageComboBox.SetSelectedReportPage(this.subreport.ReportPage);
      this.printOnParentCheckBox.Checked = this.subreport.PrintOnParent;
    }

    private bool HasGeneralChanges()
    {
      // Returns false when there is no subreport, so OK never calls ApplyGeneralChanges on null.
      return this.subreport != null && (this.pageComboBox.SelectedReportPage != this.subreport.ReportPage || this.printOnParentCheckBox.Checked != this.subreport.PrintOnParent);
    }

    private void ApplyGeneralChanges()
    {
      this.subreport.ReportPage = this.pageComboBox.SelectedReportPage;
      this.subreport.PrintOnParent = this.printOnParentCheckBox.Checked;
    }

    protected override bool ApplyProperty(EditorContext.KeyMessage q)
    {
      return base.ApplyProperty(q);
    }

    protected override void StoreWindowState(EditorContext q) => base.StoreWindowState(q);

    /// <summary>
    /// flag1 records whether any section applied changes, and the component editor sets flag2 by
    /// ref. For example, if only print-on-parent is toggled, flag1 becomes true and flag2 stays
    /// false, so SetModified runs without RefreshLayout. The dialog still closes with
    /// DialogResult.OK.
    /// </summary>
    private void okButton_Click(object q, EventArgs r)
    {
      bool flag1 = false;
      bool flag2 = false;
      if (this.subreport == null || this.reportComponent.GetDesigner() == null)
        return;
      if (this.contentDesigner.HasChanges())
      {
        this.contentDesigner.ApplyChanges();
        flag1 = true;
      }
      if (this.componentEditor.HasChanges())
      {
        this.componentEditor.ApplyChanges(ref flag2);
        flag1 = true;
      }
      if (this.HasGeneralChanges())
      {
        this.ApplyGeneralChanges();
        flag1 = true;
      }
      if (!flag1)
        return;
      if (flag2)
        this.reportComponent.GetDesigner().RefreshLayout();
      this.reportComponent.GetDesigner().SetModified(UiStrings.SubreportChangedAction());
    }

    protected override void Dispose(bool disposing)
    {
      // components owns the image list created in InitializeComponent.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The general panel, component editor and content designer share location (105, 12) and size
    /// 526×314. Only their visibility decides which one is seen.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (SubreportEditorForm));
      this.navigationPanel = new Panel();
      this.contentButton = new ImageRadioButton();
      this.layoutButton = new ImageRadioButton();
      this.generalButton = new ImageRadioButton();
      this.generalPanel = new Panel();
      this.printOnParentCheckBox = new CheckBox();
      this.pageLabel = new Label();
      this.pageComboBox = new PageComboBox();
      this.imageList = new ImageList(this.components);
      this.okButton = new Button();
      this.cancelButton = new Button();
      this.componentEditor = new ComponentEditor();
      this.contentDesigner = new ContentDesigner();
      this.navigationPanel.SuspendLayout();
      this.generalPanel.SuspendLayout();
      this.SuspendLayout();
      this.navigationPanel.Controls.Add((Control) this.contentButton);
      this.navigationPanel.Controls.Add((Control) this.layoutButton);
      this.navigationPanel.Controls.Add((Control) this.generalButton);
      this.navigationPanel.Dock = DockStyle.Left;
      this.navigationPanel.Location = new Point(0, 0);
      this.navigationPanel.Name = UiStrings.NavigationPanelName();
      this.navigationPanel.Size = new Size(105, 383);
      this.navigationPanel.TabIndex = 0;
      this.contentButton.Appearance = Appearance.Button;
      this.contentButton.SetResourceName(UiStrings.ContentButtonResource());
      this.contentButton.Image = (Image) resources.GetObject(UiStrings.ContentButtonImageKey());
      this.contentButton.ImageAlign = ContentAlignment.TopCenter;
      this.contentButton.Location = new Point(12, 80);
      this.contentButton.Name = UiStrings.ContentButtonName();
      this.contentButton.Size = new Size(84, 62);
      this.contentButton.TabIndex = 3;
      this.contentButton.Text = UiStrings.ContentButtonText();
      this.contentButton.TextAlign = ContentAlignment.BottomCenter;
      this.contentButton.UseVisualStyleBackColor = true;
      this.contentButton.CheckedChanged += new EventHandler(this.PageButton_CheckedChanged);
      this.layoutButton.Appearance = Appearance.Button;
      this.layoutButton.Checked = true;
      this.layoutButton.SetResourceName(UiStrings.LayoutButtonResource());
      this.layoutButton.Image = (Image) resources.GetObject(UiStrings.LayoutButtonImageKey());
      this.layoutButton.ImageAlign = ContentAlignment.TopCenter;
      this.layoutButton.Location = new Point(12, 148);
      this.layoutButton.Name = UiStrings.LayoutButtonName();
      this.layoutButton.Size = new Size(84, 62);
      this.layoutButton.TabIndex = 4;
      this.layoutButton.TabStop = true;
      this.layoutButton.Text = UiStrings.LayoutText();
      this.layoutButton.TextAlign = ContentAlignment.BottomCenter;
      this.layoutButton.UseVisualStyleBackColor = true;
      this.layoutButton.CheckedChanged += new EventHandler(this.PageButton_CheckedChanged);
      this.generalButton.Appearance = Appearance.Button;
      this.generalButton.BackColor = Color.Transparent;
      this.generalButton.SetResourceName(UiStrings.GeneralButtonResource());
      this.generalButton.Image = (Image) resources.GetObject(UiStrings.GeneralButtonImageKey());
      this.generalButton.ImageAlign = ContentAlignment.TopCenter;
      this.generalButton.Location = new Point(12, 12);
      this.generalButton.Name = UiStrings.GeneralButtonName();
      this.generalButton.Size = new Size(84, 62);
      this.generalButton.TabIndex = 0;
      this.generalButton.Text = UiStrings.GeneralText();
      this.generalButton.TextAlign = ContentAlignment.BottomCenter;
      this.generalButton.UseVisualStyleBackColor = false;
      this.generalButton.CheckedChanged += new EventHandler(this.PageButton_CheckedChanged);
      this.generalPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.generalPanel.BorderStyle = BorderStyle.FixedSingle;
      this.generalPanel.Controls.Add((Control) this.printOnParentCheckBox);
      this.generalPanel.Controls.Add((Control) this.pageLabel);
      this.generalPanel.Controls.Add((Control) this.pageComboBox);
      this.generalPanel.Location = new Point(105, 12);
      this.generalPanel.Name = UiStrings.GeneralPanelName();
      this.generalPanel.Size = new Size(526, 314);
      this.generalPanel.TabIndex = 1;
      this.printOnParentCheckBox.AutoSize = true;
      this.printOnParentCheckBox.Location = new Point(108, 53);
      this.printOnParentCheckBox.Name = UiStrings.PrintOnParentCheckBoxName();
      this.printOnParentCheckBox.Size = new Size(107, 19);
      this.printOnParentCheckBox.TabIndex = 22;
      this.printOnParentCheckBox.Text = UiStrings.PrintOnParentText();
      this.printOnParentCheckBox.UseVisualStyleBackColor = true;
      this.pageLabel.AutoSize = true;
      this.pageLabel.Location = new Point(5, 16);
      this.pageLabel.Name = UiStrings.PageLabelName();
      this.pageLabel.Size = new Size(71, 15);
      this.pageLabel.TabIndex = 21;
      this.pageLabel.Text = UiStrings.PageLabelText();
      this.pageComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.pageComboBox.SetCurrentPage((PageBase) null);
      this.pageComboBox.DrawMode = DrawMode.OwnerDrawFixed;
      this.pageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.pageComboBox.FormattingEnabled = true;
      this.pageComboBox.Items.AddRange(new object[5]
      {
        (object) 0,
        (object) 0,
        (object) 0,
        (object) 0,
        (object) 0
      });
      this.pageComboBox.Location = new Point(108, 13);
      this.pageComboBox.Margin = new Padding(4, 3, 4, 3);
      this.pageComboBox.Name = UiStrings.PageComboBoxName();
      this.pageComboBox.SetSelectedReportPage((ReportPage) null);
      this.pageComboBox.Size = new Size(412, 24);
      this.pageComboBox.TabIndex = 20;
      this.imageList.ColorDepth = ColorDepth.Depth24Bit;
      this.imageList.ImageSize = new Size(64, 64);
      this.imageList.TransparentColor = Color.Transparent;
      this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.okButton.DialogResult = DialogResult.OK;
      this.okButton.Location = new Point(441, 341);
      this.okButton.Margin = new Padding(4, 3, 4, 3);
      this.okButton.Name = UiStrings.OkButtonName();
      this.okButton.Size = new Size(92, 30);
      this.okButton.TabIndex = 5;
      this.okButton.Text = UiStrings.OkText();
      this.okButton.UseVisualStyleBackColor = true;
      this.okButton.Click += new EventHandler(this.okButton_Click);
      this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Location = new Point(539, 341);
      this.cancelButton.Margin = new Padding(4, 3, 4, 3);
      this.cancelButton.Name = UiStrings.CancelButtonName();
      this.cancelButton.Size = new Size(92, 30);
      this.cancelButton.TabIndex = 6;
      this.cancelButton.Text = UiStrings.CancelText();
      this.cancelButton.UseVisualStyleBackColor = true;
      this.componentEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.componentEditor.BackColor = System.Drawing.Color.FromArgb(207, 214, 229);
      this.componentEditor.BorderStyle = BorderStyle.FixedSingle;
      this.componentEditor.Location = new Point(105, 12);
      this.componentEditor.Name = UiStrings.ComponentEditorName();
      this.componentEditor.SetHeightValue(0.0f);
      this.componentEditor.SetWidthValue(0.0f);
      this.componentEditor.Size = new Size(526, 314);
      this.componentEditor.TabIndex = 1;
      this.contentDesigner.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.contentDesigner.BackColor = System.Drawing.Color.FromArgb(207, 214, 229);
      this.contentDesigner.BorderStyle = BorderStyle.FixedSingle;
      this.contentDesigner.Location = new Point(105, 12);
      this.contentDesigner.Name = UiStrings.ContentDesignerName();
      this.contentDesigner.SetHeaderVisible(true);
      this.contentDesigner.SetToolbarVisible(true);
      this.contentDesigner.Size = new Size(526, 314);
      this.contentDesigner.TabIndex = 1;
      this.AutoScaleDimensions = new SizeF(7f, 15f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = (IButtonControl) this.cancelButton;
      this.ClientSize = new Size(644, 383);
      this.Controls.Add((Control) this.okButton);
      this.Controls.Add((Control) this.cancelButton);
      this.Controls.Add((Control) this.navigationPanel);
      this.Controls.Add((Control) this.generalPanel);
      this.Controls.Add((Control) this.contentDesigner);
      this.Controls.Add((Control) this.componentEditor);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new Size(660, 422);
      this.Name = UiStrings.SubreportEditorFormName();
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = UiStrings.SubreportEditorTitle();
      this.Load += new EventHandler(this.SubreportEditorForm_Load);
      this.navigationPanel.ResumeLayout(false);
      this.generalPanel.ResumeLayout(false);
      this.generalPanel.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
