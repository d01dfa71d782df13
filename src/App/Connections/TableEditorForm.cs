/*
 * A dialog that edits one report table across three pages: a general panel of table settings, a
 * component editor and a content designer. Image radio buttons switch between the pages. The
 * constructor takes the table from the passed component, and Form_Load gives it to both embedded
 * editors and copies its settings into the general controls. On OK, each page writes back only if
 * it reports changes, and the designer is then marked modified. Cancel has no click handler here.
 */
using FastReport.Table;
namespace App.Connections{class TableEditorForm:App.Designer.PersistentForm{private TableObject table;private System.Windows.Forms.Panel buttonPanel;
private System.Windows.Forms.Panel generalPanel;private System.Windows.Forms.Button okButton;
private System.Windows.Forms.Button cancelButton;private App.Designer.ImageRadioButton generalButton;private App.Designer.ImageRadioButton componentButton;private App.Export.ComponentEditor componentEditor=null;
private System.ComponentModel.IContainer components=null;private App.Designer.ImageRadioButton contentButton;private System.Windows.Forms.Button actionButton;
private App.Export.ContentDesigner contentDesigner=null;private System.Windows.Forms.CheckBox repeatHeadersCheckBox;private App.Designer.LineStylePicker lineStylePicker;private App.Export.IReportComponent component=null;
private App.Export.BorderWidthBox borderWidthBox=null;private System.Windows.Forms.ListBox itemsListBox=null;private System.Windows.Forms.Button removeButton;
private System.Windows.Forms.ImageList imageList;private App.Export.BorderWidthBox rowCountBox;private System.Windows.Forms.Label rowCountLabel;App.Export.BorderWidthBox columnCountBox;private System.Windows.Forms.Label columnCountLabel;App.Export.BorderWidthBox fixedColumnsBox;
private System.Windows.Forms.Label fixedColumnsLabel;App.Export.BorderWidthBox fixedRowsBox;private System.Windows.Forms.Label fixedRowsLabel;private System.Windows.Forms.CheckBox adjustSpannedCheckBox;
private System.Windows.Forms.CheckBox printOnParentCheckBox;private System.Windows.Forms.Label layoutLabel;private System.Windows.Forms.ComboBox layoutComboBox;
private System.Windows.Forms.Label wrappedGapLabel;private App.Designer.UnitNumericBox wrappedGapBox;global::System.Windows.Forms.Label captionLabel;private App.Designer.ColorPicker colorPicker;
public TableEditorForm(){InitializeComponent();}
/// <summary>
/// In design mode this returns before the table is set, so table stays null and Form_Load skips
/// loading. The combo is filled with TableLayout enum values, so SelectedItem holds the enum value
/// that IsTableChanged and ApplyChanges cast back. Checking generalButton fires
/// PageButton_CheckedChanged, which replaces the componentButton default set in
/// InitializeComponent.
/// </summary>
public TableEditorForm(App.Export.IReportComponent q):this(){if(DesignMode)return;component=q;table=(TableObject)component.GetComponent();layoutComboBox.DataSource=global::System.Enum.GetValues(typeof(FastReport.Table.TableLayout));generalButton.Checked=true;}
/// <summary>
/// Hides all three pages, then shows the one whose button is checked. It runs for both the button
/// that turns off and the one that turns on, and ends in the same state either way.
/// </summary>
private void PageButton_CheckedChanged(object q,System.EventArgs r){componentEditor.Visible=false;generalPanel.Visible=false;contentDesigner.Visible=false;if(generalButton.Checked)generalPanel.Visible=true;else if(componentButton.Checked)componentEditor.Visible=true;else if(contentButton.Checked)contentDesigner.Visible=true;}
/// <summary>
/// Both editors load the table before UpdateControls copies its values into the general controls.
/// </summary>
private void Form_Load(object q,System.EventArgs r){if((object)table==null)return;BeforeLoad();componentEditor.LoadComponent(table);contentDesigner.LoadComponent(table);UpdateControls();}
private void UpdateControls(){Text=Resources.UiStrings.TableEditorTitlePrefix()+table.Name+Resources.UiStrings.TitleSuffix();rowCountBox.SetValue(table.RowCount);columnCountBox.SetValue(table.ColumnCount);fixedRowsBox.SetValue(table.FixedRows);fixedColumnsBox.SetValue(table.FixedColumns);
printOnParentCheckBox.Checked=table.PrintOnParent;repeatHeadersCheckBox.Checked=table.RepeatHeaders;adjustSpannedCheckBox.Checked=table.AdjustSpannedCellsWidth;wrappedGapBox.Value=table.WrappedGap;
layoutComboBox.SelectedItem=table.Layout;RefreshState();}
/// <summary>
/// Returns true on the first control that differs from its table property, so ApplyChanges runs
/// only when at least one general setting changed.
/// </summary>
private bool IsTableChanged(){if(rowCountBox.GetValue()!=table.RowCount)return true;if(columnCountBox.GetValue()!=table.ColumnCount)return true;if(fixedRowsBox.GetValue()!=table.FixedRows)return true;
if(fixedColumnsBox.GetValue()!=table.FixedColumns)return true;if(printOnParentCheckBox.Checked!=table.PrintOnParent)return true;if(repeatHeadersCheckBox.Checked!=table.RepeatHeaders)return true;if(adjustSpannedCheckBox.Checked!=table.AdjustSpannedCellsWidth)return true;if(!wrappedGapBox.MatchesValue(table.WrappedGap))return true;
if((FastReport.Table.TableLayout)layoutComboBox.SelectedItem!=table.Layout)return true;return false;}
/// <summary>
/// q is the rebuild flag, and only a row or column count change sets it. For example, rows going
/// from 3 to 5 sets q to true, while changing only the fixed rows leaves q as it was. The remaining
/// properties are assigned without comparison.
/// </summary>
private void ApplyChanges(ref bool q){
if(table.RowCount!=(int)rowCountBox.Value){table.RowCount=(int)rowCountBox.Value;q=true;}
if(table.ColumnCount!=(int)columnCountBox.Value){table.ColumnCount=(int)columnCountBox.Value;q=true;}
table.FixedRows=(int)fixedRowsBox.Value;table.FixedColumns=(int)fixedColumnsBox.Value;table.PrintOnParent=printOnParentCheckBox.Checked;
table.RepeatHeaders=repeatHeadersCheckBox.Checked;table.AdjustSpannedCellsWidth=adjustSpannedCheckBox.Checked;table.WrappedGap=wrappedGapBox.Value;table.Layout=(FastReport.Table.TableLayout)layoutComboBox.SelectedItem;}
private void RefreshState(){}
protected override bool ApplyProperty(App.Designer.EditorContext.KeyMessage q){bool r=base.ApplyProperty(q);if(r)return true;return false;}
protected override void StoreWindowState(App.Designer.EditorContext q){base.StoreWindowState(q);}
/// <summary>
/// x records that any page changed. z records that the layout needs rebuilding and is shared by
/// reference with componentEditor.ApplyChanges.
/// </summary>
private void OkButton_Click(object q,System.EventArgs r){bool x=false;bool z=false;
if((object)table==null||component.GetDesigner()==null)return;
// Pages apply in this order: content, component, then general.
if(contentDesigner.HasChanges()){contentDesigner.ApplyChanges();x=true;}
if(componentEditor.HasChanges()){componentEditor.ApplyChanges(ref z);x=true;}
if(IsTableChanged()){ApplyChanges(ref z);x=true;}
// A single SetModified call covers all pages, and the rebuild happens only when z was set.
if(x){if(z){component.GetDesigner().RebuildLayout();}component.GetDesigner().SetModified(Resources.UiStrings.ChangeTableUndoText());}}
/// <summary>
/// Disposing the container also releases imageList, which was created inside it.
/// </summary>
private void BeforeLoad(){}protected override void Dispose(bool disposing){if(disposing&&(components!=null)){components.Dispose();}base.Dispose(disposing);}private void InitializeComponent(){
this.components=new System.ComponentModel.Container();System.ComponentModel.ComponentResourceManager q=new System.ComponentModel.ComponentResourceManager(typeof(TableEditorForm));
buttonPanel=new System.Windows.Forms.Panel();contentButton=new App.Designer.ImageRadioButton();componentButton=new App.Designer.ImageRadioButton();generalButton=new App.Designer.ImageRadioButton();generalPanel=new System.Windows.Forms.Panel();
wrappedGapBox=new App.Designer.UnitNumericBox();wrappedGapLabel=new System.Windows.Forms.Label();layoutComboBox=new System.Windows.Forms.ComboBox();layoutLabel=new System.Windows.Forms.Label();
adjustSpannedCheckBox=new System.Windows.Forms.CheckBox();repeatHeadersCheckBox=new System.Windows.Forms.CheckBox();printOnParentCheckBox=new System.Windows.Forms.CheckBox();fixedColumnsBox=new App.Export.BorderWidthBox();
fixedColumnsLabel=new System.Windows.Forms.Label();fixedRowsBox=new App.Export.BorderWidthBox();fixedRowsLabel=new System.Windows.Forms.Label();columnCountBox=new App.Export.BorderWidthBox();columnCountLabel=new System.Windows.Forms.Label();
rowCountBox=new App.Export.BorderWidthBox();rowCountLabel=new System.Windows.Forms.Label();okButton=new System.Windows.Forms.Button();cancelButton=new System.Windows.Forms.Button();
componentEditor=new App.Export.ComponentEditor();contentDesigner=new App.Export.ContentDesigner();imageList=new System.Windows.Forms.ImageList(this.components);
buttonPanel.SuspendLayout();generalPanel.SuspendLayout();fixedColumnsBox.BeginInit();fixedRowsBox.BeginInit();columnCountBox.BeginInit();rowCountBox.BeginInit();
SuspendLayout();
buttonPanel.Controls.Add(contentButton);buttonPanel.Controls.Add(componentButton);buttonPanel.Controls.Add(generalButton);buttonPanel.Dock=System.Windows.Forms.DockStyle.Left;buttonPanel.Location=new System.Drawing.Point(0, 0);
buttonPanel.Name=Resources.UiStrings.LeftPanelName();buttonPanel.Size=new System.Drawing.Size(105, 383);buttonPanel.TabIndex=0;contentButton.Appearance=System.Windows.Forms.Appearance.Button;
contentButton.SetResourceName(Resources.UiStrings.ContentButtonResource());contentButton.Image=(System.Drawing.Image)q.GetObject(Resources.UiStrings.ContentButtonImageKey());contentButton.ImageAlign=global::System.Drawing.ContentAlignment.TopCenter;
contentButton.Location=new System.Drawing.Point(12, 80);contentButton.Name=Resources.UiStrings.ContentButtonName();contentButton.Size=new System.Drawing.Size(84, 62);contentButton.TabIndex=3;
contentButton.Text=Resources.UiStrings.ContentButtonText();contentButton.TextAlign=System.Drawing.ContentAlignment.BottomCenter;contentButton.UseVisualStyleBackColor=true;
contentButton.CheckedChanged+=new System.EventHandler(PageButton_CheckedChanged);componentButton.Appearance=System.Windows.Forms.Appearance.Button;componentButton.Checked=true;
componentButton.SetResourceName(Resources.UiStrings.ComponentButtonResource());componentButton.Image=(System.Drawing.Image)q.GetObject(Resources.UiStrings.ComponentButtonImageKey());componentButton.ImageAlign=global::System.Drawing.ContentAlignment.TopCenter;
componentButton.Location=new System.Drawing.Point(12, 148);componentButton.Name=Resources.UiStrings.ComponentButtonName();componentButton.Size=new System.Drawing.Size(84, 62);componentButton.TabIndex=4;
componentButton.TabStop=true;componentButton.Text=Resources.UiStrings.ComponentButtonText();componentButton.TextAlign=System.Drawing.ContentAlignment.BottomCenter;componentButton.UseVisualStyleBackColor=true;
componentButton.CheckedChanged+=new System.EventHandler(PageButton_CheckedChanged);generalButton.Appearance=System.Windows.Forms.Appearance.Button;generalButton.BackColor=System.Drawing.Color.Transparent;
generalButton.SetResourceName(Resources.UiStrings.GeneralButtonResource());generalButton.Image=(System.Drawing.Image)q.GetObject(Resources.UiStrings.GeneralButtonImageKey());generalButton.ImageAlign=global::System.Drawing.ContentAlignment.TopCenter;
generalButton.Location=new System.Drawing.Point(12, 12);generalButton.Name=Resources.UiStrings.GeneralButtonName();generalButton.Size=new System.Drawing.Size(84, 62);generalButton.TabIndex=0;
generalButton.Text=Resources.UiStrings.GeneralButtonText();generalButton.TextAlign=System.Drawing.ContentAlignment.BottomCenter;generalButton.UseVisualStyleBackColor=false;
generalButton.CheckedChanged+=new System.EventHandler(PageButton_CheckedChanged);generalPanel.Anchor=System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom
|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;generalPanel.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
generalPanel.Controls.Add(wrappedGapBox);generalPanel.Controls.Add(wrappedGapLabel);generalPanel.Controls.Add(layoutComboBox);generalPanel.Controls.Add(layoutLabel);generalPanel.Controls.Add(adjustSpannedCheckBox);generalPanel.Controls.Add(repeatHeadersCheckBox);generalPanel.Controls.Add(printOnParentCheckBox);generalPanel.Controls.Add(fixedColumnsBox);generalPanel.Controls.Add(fixedColumnsLabel);generalPanel.Controls.Add(fixedRowsBox);generalPanel.Controls.Add(fixedRowsLabel);generalPanel.Controls.Add(columnCountBox);generalPanel.Controls.Add(columnCountLabel);generalPanel.Controls.Add(rowCountBox);generalPanel.Controls.Add(rowCountLabel);generalPanel.Location=new System.Drawing.Point(105, 12);generalPanel.Name=Resources.UiStrings.GeneralPanelName();generalPanel.Size=new System.Drawing.Size(526, 314);generalPanel.TabIndex=1;wrappedGapBox.Location=new System.Drawing.Point(385, 76);wrappedGapBox.Margin=new System.Windows.Forms.Padding(4, 3, 4, 3);
wrappedGapBox.Name=Resources.UiStrings.WrappedGapBoxName();wrappedGapBox.Size=new System.Drawing.Size(103, 23);wrappedGapBox.TabIndex=11;wrappedGapBox.UsePixels=false;wrappedGapBox.Value=0f;
wrappedGapLabel.AutoSize=true;wrappedGapLabel.Location=new System.Drawing.Point(278, 79);wrappedGapLabel.Margin=new System.Windows.Forms.Padding(4, 0, 4, 0);wrappedGapLabel.Name=Resources.UiStrings.WrappedGapLabelName();
wrappedGapLabel.Size=new System.Drawing.Size(79, 15);wrappedGapLabel.TabIndex=10;wrappedGapLabel.Text=Resources.UiStrings.WrappedGapLabelText();layoutComboBox.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
layoutComboBox.FormattingEnabled=true;layoutComboBox.Location=new System.Drawing.Point(118, 76);layoutComboBox.Name=Resources.UiStrings.LayoutComboName();layoutComboBox.Size=new System.Drawing.Size(128, 23);
layoutComboBox.TabIndex=9;layoutLabel.AutoSize=true;layoutLabel.Location=new System.Drawing.Point(11, 79);layoutLabel.Margin=new System.Windows.Forms.Padding(4, 0, 4, 0);layoutLabel.Name=Resources.UiStrings.LayoutLabelName();
layoutLabel.Size=new System.Drawing.Size(74, 15);layoutLabel.TabIndex=8;layoutLabel.Text=Resources.UiStrings.LayoutLabelText();adjustSpannedCheckBox.AutoSize=true;adjustSpannedCheckBox.Location=new System.Drawing.Point(297, 114);
adjustSpannedCheckBox.Name=Resources.UiStrings.AdjustSpannedCheckName();adjustSpannedCheckBox.Size=new System.Drawing.Size(172, 19);adjustSpannedCheckBox.TabIndex=14;adjustSpannedCheckBox.Text=Resources.UiStrings.AdjustSpannedCheckText();adjustSpannedCheckBox.UseVisualStyleBackColor=true;
repeatHeadersCheckBox.AutoSize=true;repeatHeadersCheckBox.Location=new System.Drawing.Point(138, 114);repeatHeadersCheckBox.Name=Resources.UiStrings.RepeatHeadersCheckName();repeatHeadersCheckBox.Size=new System.Drawing.Size(108, 19);repeatHeadersCheckBox.TabIndex=13;
repeatHeadersCheckBox.Text=Resources.UiStrings.RepeatHeadersCheckText();repeatHeadersCheckBox.UseVisualStyleBackColor=true;printOnParentCheckBox.AutoSize=true;printOnParentCheckBox.Location=new System.Drawing.Point(17, 114);printOnParentCheckBox.Name=Resources.UiStrings.PrintOnParentCheckName();
printOnParentCheckBox.Size=new System.Drawing.Size(107, 19);printOnParentCheckBox.TabIndex=12;printOnParentCheckBox.Text=Resources.UiStrings.PrintOnParentCheckText();printOnParentCheckBox.UseVisualStyleBackColor=true;fixedColumnsBox.SetValue(0f);
fixedColumnsBox.Location=new System.Drawing.Point(385, 42);fixedColumnsBox.Margin=new System.Windows.Forms.Padding(4, 3, 4, 3);fixedColumnsBox.Maximum=new decimal(new int[] {1000,0,0,0});
fixedColumnsBox.Name=Resources.UiStrings.FixedColumnsBoxName();fixedColumnsBox.Size=new System.Drawing.Size(105, 23);fixedColumnsBox.TabIndex=7;fixedColumnsLabel.AutoSize=true;fixedColumnsLabel.Location=new System.Drawing.Point(278, 44);
fixedColumnsLabel.Margin=new System.Windows.Forms.Padding(4, 0, 4, 0);fixedColumnsLabel.Name=Resources.UiStrings.FixedColumnsLabelName();fixedColumnsLabel.Size=new System.Drawing.Size(85, 15);fixedColumnsLabel.TabIndex=6;
fixedColumnsLabel.Text=Resources.UiStrings.FixedColumnsLabelText();fixedRowsBox.SetValue(0f);fixedRowsBox.Location=new System.Drawing.Point(385, 9);fixedRowsBox.Margin=new System.Windows.Forms.Padding(4, 3, 4, 3);
fixedRowsBox.Maximum=new decimal(new int[] {1000,0,0,0});fixedRowsBox.Name=Resources.UiStrings.FixedRowsBoxName();fixedRowsBox.Size=new System.Drawing.Size(105, 23);fixedRowsBox.TabIndex=5;
fixedRowsLabel.AutoSize=true;fixedRowsLabel.Location=new System.Drawing.Point(278, 11);fixedRowsLabel.Margin=new System.Windows.Forms.Padding(4, 0, 4, 0);fixedRowsLabel.Name=Resources.UiStrings.FixedRowsLabelName();
fixedRowsLabel.Size=new System.Drawing.Size(65, 15);fixedRowsLabel.TabIndex=4;fixedRowsLabel.Text=Resources.UiStrings.FixedRowsLabelText();columnCountBox.SetValue(0f);columnCountBox.Location=new System.Drawing.Point(118, 42);
columnCountBox.Margin=new System.Windows.Forms.Padding(4, 3, 4, 3);columnCountBox.Maximum=new decimal(new int[] {1000,0,0,0});columnCountBox.Name=Resources.UiStrings.ColumnCountBoxName();
columnCountBox.Size=new System.Drawing.Size(128, 23);columnCountBox.TabIndex=3;columnCountLabel.AutoSize=true;columnCountLabel.Location=new System.Drawing.Point(11, 44);
columnCountLabel.Margin=new System.Windows.Forms.Padding(4, 0, 4, 0);columnCountLabel.Name=Resources.UiStrings.ColumnCountLabelName();columnCountLabel.Size=new System.Drawing.Size(86, 15);columnCountLabel.TabIndex=2;
columnCountLabel.Text=Resources.UiStrings.ColumnCountLabelText();rowCountBox.SetValue(0f);rowCountBox.Location=new System.Drawing.Point(118, 9);rowCountBox.Margin=new System.Windows.Forms.Padding(4, 3, 4, 3);
rowCountBox.Maximum=new decimal(new int[] {1000,0,0,0});rowCountBox.Name=Resources.UiStrings.RowCountBoxName();rowCountBox.Size=new System.Drawing.Size(128, 23);rowCountBox.TabIndex=1;
rowCountLabel.AutoSize=true;rowCountLabel.Location=new System.Drawing.Point(11, 12);rowCountLabel.Margin=new System.Windows.Forms.Padding(4, 0, 4, 0);rowCountLabel.Name=Resources.UiStrings.RowCountLabelName();
rowCountLabel.Size=new System.Drawing.Size(66, 15);rowCountLabel.TabIndex=0;rowCountLabel.Text=Resources.UiStrings.RowCountLabelText();okButton.Anchor=System.Windows.Forms.AnchorStyles.Bottom
|System.Windows.Forms.AnchorStyles.Right;okButton.DialogResult=System.Windows.Forms.DialogResult.OK;okButton.Location=new System.Drawing.Point(441, 341);
okButton.Margin=new System.Windows.Forms.Padding(4, 3, 4, 3);okButton.Name=Resources.UiStrings.OkButtonName();okButton.Size=new System.Drawing.Size(92, 30);okButton.TabIndex=5;
okButton.Text=Resources.UiStrings.OkButtonText();okButton.UseVisualStyleBackColor=true;okButton.Click+=new System.EventHandler(OkButton_Click);cancelButton.Anchor=System.Windows.Forms.AnchorStyles.Bottom
|System.Windows.Forms.AnchorStyles.Right;cancelButton.DialogResult=System.Windows.Forms.DialogResult.Cancel;cancelButton.Location=new System.Drawing.Point(539, 341);
cancelButton.Margin=new System.Windows.Forms.Padding(4, 3, 4, 3);cancelButton.Name=Resources.UiStrings.CancelButtonName();cancelButton.Size=new System.Drawing.Size(92, 30);cancelButton.TabIndex=6;
cancelButton.Text=Resources.UiStrings.CancelButtonText();cancelButton.UseVisualStyleBackColor=true;componentEditor.Anchor=System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom
|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;componentEditor.BackColor=global::System.Drawing.Color.FromArgb(
((int)(((byte)(207)))),((int)(((byte)(214)))),((int)(((byte)(229)))));
componentEditor.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;componentEditor.Location=new System.Drawing.Point(105, 12);componentEditor.Name=Resources.UiStrings.ComponentEditorName();componentEditor.SetHeightValue(0f);
componentEditor.SetWidthValue(0f);componentEditor.Size=new System.Drawing.Size(526, 314);componentEditor.TabIndex=1;contentDesigner.Anchor=System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom
|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;contentDesigner.BackColor=global::System.Drawing.Color.FromArgb(((int)(((byte)(207)))),((int)(((byte)(214)))),((int)(((byte)(229)))));
contentDesigner.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;contentDesigner.Location=new System.Drawing.Point(105, 12);contentDesigner.Name=Resources.UiStrings.ContentDesignerName();
contentDesigner.SetShowGrid(true);contentDesigner.SetSnapToGrid(true);contentDesigner.Size=new System.Drawing.Size(526, 314);contentDesigner.TabIndex=55;
imageList.ColorDepth=System.Windows.Forms.ColorDepth.Depth24Bit;imageList.ImageSize=new System.Drawing.Size(64, 64);imageList.TransparentColor=System.Drawing.Color.Transparent;
AutoScaleDimensions=new System.Drawing.SizeF(7f, 15f);AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;CancelButton=cancelButton;ClientSize=new System.Drawing.Size(644, 383);
Controls.Add(okButton);Controls.Add(cancelButton);Controls.Add(buttonPanel);Controls.Add(generalPanel);Controls.Add(contentDesigner);Controls.Add(componentEditor);MaximizeBox=false;MinimizeBox=false;
MinimumSize=new System.Drawing.Size(660, 422);Name=Resources.UiStrings.TableEditorFormName();ShowInTaskbar=false;StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;
Text=Resources.UiStrings.TableEditorFormText();Load+=new System.EventHandler(Form_Load);buttonPanel.ResumeLayout(false);generalPanel.ResumeLayout(false);generalPanel.PerformLayout();
fixedColumnsBox.EndInit();fixedRowsBox.EndInit();columnCountBox.EndInit();rowCountBox.EndInit();ResumeLayout(false);}}}
