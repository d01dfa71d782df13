/*
 * Shows a picker of barcode types grouped by category, with a thumbnail for each type and a
 * property grid for the highlighted one, and hands back the chosen barcode. The constructor fills
 * a static list of entries once per process and draws a 64x64 thumbnail for each type. On load,
 * each dialog copies those thumbnails into its own image list and puts a clone of the passed-in
 * barcode into the entry of the same type. It then checks the matching category button, whose
 * change handler rebuilds the list view. Selecting an item binds the grid to that entry's barcode,
 * and OK stores that same instance as the result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using FastReport.Utils;
using App.Designer;
using ColumnDesigner;
using Resources;
using FastReport;
using FastReport.Barcode;

namespace App.Export
{
    class BarcodeSelectDialog : PersistentForm
    {
        /// <summary>
        /// Holds the barcode passed to the constructor, which may be null, until OK succeeds. After
        /// that it holds the chosen entry's instance itself, not a copy.
        /// </summary>
        public BarcodeBase GetSelectedBarcode() => barcode;
        BarcodeBase barcode;
        System.Windows.Forms.ListView barcodeListView;
        System.Windows.Forms.ImageList thumbnailImageList;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static, so every dialog instance shares these entries and any edits made to their
        /// barcodes through the property grid.
        /// </summary>
        private static System.Collections.Generic.List<BarcodeEntry> barcodeEntries = new System.Collections.Generic.List<BarcodeEntry>();
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.RadioButton allRadioButton;
        private System.Windows.Forms.RadioButton oneDRadioButton;
        private System.Windows.Forms.RadioButton twoDRadioButton;
        private System.Windows.Forms.RadioButton eanUpcRadioButton;
        private System.Windows.Forms.RadioButton gs1RadioButton;
        private System.Windows.Forms.RadioButton validatorsRadioButton;
        private CustomPropertyGrid propertyGrid;
        private class BarcodeEntry
        {
            string itemName;
            public string GetItemName()
            {
                return itemName;
            }
            public void SetItemName(string s)
            {
                itemName = s;
            }
            BarcodeBase barcode;
            public BarcodeBase GetBarcode()
            {
                return barcode;
            }
            public void SetBarcode(BarcodeBase s)
            {
                barcode = s;
            }
            System.Drawing.Bitmap thumbnail;
            public System.Drawing.Bitmap GetThumbnail()
            {
                return thumbnail;
            }
            public void SetThumbnail(System.Drawing.Bitmap s)
            {
                thumbnail = s;
            }
            string category;
            public string GetCategory()
            {
                return category;
            }
            public void SetCategory(string s)
            {
                category = s;
            }
        }
        /// <summary>
        /// Fills the shared entry list only when it is empty, so the thumbnails are drawn on the
        /// first construction only. It skips this in the designer.
        /// </summary>
        public BarcodeSelectDialog(BarcodeBase s)
        {
            this.InitializeComponent();
            // Leaves only the property tabs in the grid, so the barcode's events are not offered
            // for editing.
            propertyGrid.PropertyTabs.RemoveTabType(typeof(EventsPropertyTab));
            barcode = s;
            if (DesignMode) return;
            if (barcodeEntries.Count == 0)
            {
                // One cache is passed to every thumbnail draw in this fill.
                GraphicCache cache = new GraphicCache();
                foreach (Barcodes.BarcodeItem item in Barcodes.Items)
                {
                    BarcodeBase b = (BarcodeBase)System.Activator.CreateInstance(item.objType);
                    b.Font = SnapHelper.GetDefaultFont();
                    this.AddBarcodeEntry(item.barcodeName, b, item.category, cache);
                }
            }
        }

        /// <summary>
        /// Must run before any category is shown, because the list view finds each item's image by
        /// its key in thumbnailImageList.
        /// </summary>
        void OnFormLoad(object s, System.EventArgs t)
        {
            string selectedName = UiStrings.d();
            string selectedCategory = UiStrings.d();
            foreach (BarcodeEntry entry in barcodeEntries)
            {
                thumbnailImageList.Images.Add(entry.GetItemName(), entry.GetThumbnail());
                if (barcode != null && entry.GetBarcode().GetType() == barcode.GetType())
                {
                    selectedName = entry.GetItemName();
                    // Replaces the shared entry's barcode with a clone of the incoming one, so the
                    // grid shows its current settings without editing the caller's object.
                    entry.SetBarcode(barcode.Clone());
                    selectedCategory = entry.GetCategory();
                }
            }
            if (barcode == null)
            {
                allRadioButton.Checked = true;
            }
            else
            {
                foreach (Control control in this.Controls)
                {
                    RadioButton radioButton = control as RadioButton;
                    // Matches on Tag, not Text, because the buttons' tags hold the category keys.
                    // For gs1RadioButton and validatorsRadioButton, Tag and Text come from
                    // different strings.
                    if (control != null && control.Tag != null && (string) control.Tag == selectedCategory)
                    {
                        // Checking the button raises CheckedChanged, which fills the list view.
                        // The item lookup below depends on that having happened first.
                        radioButton.Checked = true;
                        foreach (ListViewItem item in barcodeListView.Items)
                        {
                            if (item.Name == selectedName)
                            {
                                item.Selected = true;
                                return;
                            }
                        }
                    }
                }
                // Reached when a barcode was passed but no category button and item matched it.
                throw new Exception(UiStrings.mb());
            }
        }

        /// <summary>
        /// Draws the barcode at 64x64 from the origin on a white 24-bit bitmap, which matches the
        /// image list's size and depth. It uses sample text from BarcodeTextHelper and hides the
        /// human-readable text.
        /// </summary>
        void AddBarcodeEntry(string s, BarcodeBase t, string u, GraphicCache v)
        {
            Bitmap bitmap = new Bitmap(64, 64, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.FillRectangle(Brushes.White, 0, 0, 64, 64);
            FRPaintEventArgs paintArgs = new FRPaintEventArgs(graphics, 1, 1, v);
            BarcodeObject barcodeObject = new BarcodeObject();
            barcodeObject.Left = 0; barcodeObject.Top = 0; barcodeObject.Width = 64; barcodeObject.Height = 64;
            barcodeObject.Text = BarcodeTextHelper.GetSampleText(t);
            barcodeObject.ShowText = false;
            barcodeObject.Barcode = t;
            barcodeObject.Draw(paintArgs);
            BarcodeEntry entry = new BarcodeEntry();
            entry.SetItemName(s); entry.SetBarcode(t); entry.SetCategory(u); entry.SetThumbnail(bitmap);
            barcodeEntries.Add(entry);
        }

        void ShowCategory(string s)
        {
            barcodeListView.Items.Clear();
            foreach (BarcodeEntry entry in barcodeEntries)
            {
                // The string that allRadioButton uses as both Tag and Text makes every entry
                // match.
                if (s == UiStrings.mC() || s == entry.GetCategory())
                {
                    ListViewItem w = new ListViewItem(entry.GetItemName());
                    // Name is the key that OnFormLoad, OkButton_Click and the selection handler
                    // use to find the entry again.
                    w.Name = entry.GetItemName();
                    // IndexOfKey gives -1 when the key is missing, which leaves the item without
                    // an image.
                    w.ImageIndex = thumbnailImageList.Images.IndexOfKey(entry.GetItemName());
                    barcodeListView.Items.Add(w);
                }
            }
        }

        void CategoryRadioButton_CheckedChanged(object s, System.EventArgs t)
        {
            if (DesignMode) return;
            ShowCategory((string) ((System.Windows.Forms.Control) s).Tag);
        }

        void OkButton_Click(object s, System.EventArgs t)
        {
            if (barcodeListView.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, UiStrings.mc(), UiStrings.mD(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Overrides the OK button's DialogResult so the form stays open when nothing is
                // selected.
                DialogResult = DialogResult.None;
            }
            else
            {
                ListViewItem v = barcodeListView.SelectedItems[0];
                if (barcode == null)
                {
                    foreach (BarcodeEntry entry in barcodeEntries)
                    {
                        // Returns the stored instance that the grid was editing, so the changes
                        // made in the dialog go with it.
                        if (entry.GetItemName() == v.Name) { barcode = entry.GetBarcode(); return; }
                    }
                    throw new Exception(UiStrings.md());
                }
                else
                {
                    foreach (BarcodeEntry entry in barcodeEntries)
                    {
                        if (entry.GetItemName() == v.Name) { barcode = entry.GetBarcode(); return; }
                    }
                    throw new Exception(UiStrings.md());
                }
            }
        }

        void BarcodeListView_MouseDoubleClick(object s, System.Windows.Forms.MouseEventArgs t)
        {
            if (t.Button == System.Windows.Forms.MouseButtons.Left && barcodeListView.SelectedItems.Count > 0)
            {
                // PerformClick runs OkButton_Click and applies the button's OK result, just as a
                // real click does.
                okButton.PerformClick();
            }
        }

        void BarcodeListView_ItemSelectionChanged(object s, System.Windows.Forms.ListViewItemSelectionChangedEventArgs t)
        {
            if (barcodeListView.SelectedItems.Count == 0) return;

            var selectedItem = barcodeListView.SelectedItems[0];
            foreach (BarcodeEntry entry in barcodeEntries)
            {
                if (entry.GetItemName() == selectedItem.Name)
                {
                    // Edits in the grid change the shared entry's barcode directly.
                    propertyGrid.SelectedObject = entry.GetBarcode();
                    return;
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Radio buttons drawn as buttons act as toggles. Each one's Tag is the category string
        /// that ShowCategory matches against each entry's category.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barcodeListView = new System.Windows.Forms.ListView();
            this.thumbnailImageList = new System.Windows.Forms.ImageList(this.components);
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.allRadioButton = new System.Windows.Forms.RadioButton();
            this.oneDRadioButton = new System.Windows.Forms.RadioButton();
            this.twoDRadioButton = new System.Windows.Forms.RadioButton();
            this.eanUpcRadioButton = new System.Windows.Forms.RadioButton();
            this.gs1RadioButton = new System.Windows.Forms.RadioButton();
            this.validatorsRadioButton = new System.Windows.Forms.RadioButton();
            this.propertyGrid = new CustomPropertyGrid();
            this.SuspendLayout();
            this.barcodeListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.barcodeListView.LargeImageList = this.thumbnailImageList;
            this.barcodeListView.Location = new System.Drawing.Point(13, 47);
            this.barcodeListView.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.barcodeListView.MultiSelect = false;
            this.barcodeListView.Name = UiStrings.mE();
            this.barcodeListView.Size = new System.Drawing.Size(401, 378);
            this.barcodeListView.TabIndex = 0;
            this.barcodeListView.UseCompatibleStateImageBehavior = false;
            this.barcodeListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.BarcodeListView_ItemSelectionChanged);
            this.barcodeListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.BarcodeListView_MouseDoubleClick);
            // 
            // thumbnailImageList
            // 
            this.thumbnailImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.thumbnailImageList.ImageSize = new System.Drawing.Size(64, 64);
            this.thumbnailImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(455, 432);
            this.okButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.okButton.Name = UiStrings.me();
            this.okButton.Size = new System.Drawing.Size(92, 30);
            this.okButton.TabIndex = 9;
            this.okButton.Text = UiStrings.mF();
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(553, 432);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cancelButton.Name = UiStrings.mf();
            this.cancelButton.Size = new System.Drawing.Size(92, 30);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = UiStrings.mG();
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // allRadioButton
            // 
            this.allRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.allRadioButton.AutoSize = true;
            this.allRadioButton.Location = new System.Drawing.Point(14, 14);
            this.allRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.allRadioButton.Name = UiStrings.mg();
            this.allRadioButton.Size = new System.Drawing.Size(31, 25);
            this.allRadioButton.TabIndex = 2;
            this.allRadioButton.Tag = UiStrings.mC();
            this.allRadioButton.Text = UiStrings.mC();
            this.allRadioButton.UseVisualStyleBackColor = true;
            this.allRadioButton.CheckedChanged += new System.EventHandler(this.CategoryRadioButton_CheckedChanged);
            // 
            // oneDRadioButton
            // 
            this.oneDRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.oneDRadioButton.AutoSize = true;
            this.oneDRadioButton.Location = new System.Drawing.Point(54, 14);
            this.oneDRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.oneDRadioButton.Name = UiStrings.mH();
            this.oneDRadioButton.Size = new System.Drawing.Size(52, 25);
            this.oneDRadioButton.TabIndex = 3;
            this.oneDRadioButton.Tag = UiStrings.mh();
            this.oneDRadioButton.Text = UiStrings.mh();
            this.oneDRadioButton.UseVisualStyleBackColor = true;
            this.oneDRadioButton.CheckedChanged += new System.EventHandler(this.CategoryRadioButton_CheckedChanged);
            // 
            // twoDRadioButton
            // 
            this.twoDRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.twoDRadioButton.AutoSize = true;
            this.twoDRadioButton.Location = new System.Drawing.Point(117, 14);
            this.twoDRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.twoDRadioButton.Name = UiStrings.mI();
            this.twoDRadioButton.Size = new System.Drawing.Size(37, 25);
            this.twoDRadioButton.TabIndex = 4;
            this.twoDRadioButton.Tag = UiStrings.mi();
            this.twoDRadioButton.Text = UiStrings.mi();
            this.twoDRadioButton.UseVisualStyleBackColor = true;
            this.twoDRadioButton.CheckedChanged += new System.EventHandler(this.CategoryRadioButton_CheckedChanged);
            // 
            // eanUpcRadioButton
            // 
            this.eanUpcRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.eanUpcRadioButton.AutoSize = true;
            this.eanUpcRadioButton.Location = new System.Drawing.Point(168, 14);
            this.eanUpcRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.eanUpcRadioButton.Name = UiStrings.mJ();
            this.eanUpcRadioButton.Size = new System.Drawing.Size(40, 25);
            this.eanUpcRadioButton.TabIndex = 5;
            this.eanUpcRadioButton.Tag = UiStrings.mj();
            this.eanUpcRadioButton.Text = UiStrings.mj();
            this.eanUpcRadioButton.UseVisualStyleBackColor = true;
            this.eanUpcRadioButton.CheckedChanged += new System.EventHandler(this.CategoryRadioButton_CheckedChanged);
            // 
            // gs1RadioButton
            // 
            this.gs1RadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.gs1RadioButton.AutoSize = true;
            this.gs1RadioButton.Location = new System.Drawing.Point(219, 14);
            this.gs1RadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gs1RadioButton.Name = UiStrings.mK();
            this.gs1RadioButton.Size = new System.Drawing.Size(68, 25);
            this.gs1RadioButton.TabIndex = 6;
            this.gs1RadioButton.Tag = UiStrings.mk();
            this.gs1RadioButton.Text = UiStrings.mL();
            this.gs1RadioButton.UseVisualStyleBackColor = true;
            this.gs1RadioButton.CheckedChanged += new System.EventHandler(this.CategoryRadioButton_CheckedChanged);
            // 
            // validatorsRadioButton
            // 
            this.validatorsRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.validatorsRadioButton.AutoSize = true;
            this.validatorsRadioButton.Location = new System.Drawing.Point(303, 14);
            this.validatorsRadioButton.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.validatorsRadioButton.Name = UiStrings.ml();
            this.validatorsRadioButton.Size = new System.Drawing.Size(108, 25);
            this.validatorsRadioButton.TabIndex = 7;
            this.validatorsRadioButton.Tag = UiStrings.mM();
            this.validatorsRadioButton.Text = UiStrings.mm();
            this.validatorsRadioButton.UseVisualStyleBackColor = true;
            this.validatorsRadioButton.CheckedChanged += new System.EventHandler(this.CategoryRadioButton_CheckedChanged);
            // 
            // propertyGrid
            // 
            this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid.Location = new System.Drawing.Point(421, 47);
            this.propertyGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.propertyGrid.Name = UiStrings.mN();
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid.Size = new System.Drawing.Size(223, 379);
            this.propertyGrid.TabIndex = 8;
            // 
            // BarcodeSelectDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(659, 476);
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.validatorsRadioButton);
            this.Controls.Add(this.gs1RadioButton);
            this.Controls.Add(this.eanUpcRadioButton);
            this.Controls.Add(this.twoDRadioButton);
            this.Controls.Add(this.oneDRadioButton);
            this.Controls.Add(this.allRadioButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.barcodeListView);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = UiStrings.mn();
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = UiStrings.mO();
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
