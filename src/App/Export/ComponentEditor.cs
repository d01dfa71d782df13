/*
 * Edits the common properties of one FastReport report component in a panel: name, anchor, dock,
 * position and size, visibility, printability and exportability with their expressions, a
 * free-text tag, the restriction flags, and padding for text, barcode and picture objects.
 * LoadComponent copies the component's values into the controls and rebuilds the restriction list,
 * HasChanges compares the controls with the component, and ApplyChanges writes them back. The
 * checked restrictions and four stored permission flags together decide whether the Left, Top,
 * Width and Height boxes are enabled, and a disabled box is skipped by both HasChanges and
 * ApplyChanges. Anchor and dock values are kept in the Tag of their buttons and are changed
 * through popup pickers that call back into this control. LoadComponent must run before HasChanges
 * or ApplyChanges, because both read the loaded component and unbox the button tags.
 */
using App.Designer;
using Dialogs;
using FastReport;
using FastReport.Barcode;
using FastReport.Design;
using Resources;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Export
{
    /// <summary>
    /// Panel control holding the editable fields; it keeps the component passed to LoadComponent
    /// and writes edits back to that same object in ApplyChanges.
    /// </summary>
    internal class ComponentEditor : UserControl
    {
        //-- PRIVATE STRUCTS --------------------------------------
        private class RestrictionItem
        {
            //-------------
            public RestrictionItem(string displayText, int value)
            {
                // Pairs the caption shown in the restriction drop-down with one Restrictions bit
                // stored as an int, which GetRestrictions casts back.
                this.SetCaption(displayText);
                this.SetFlag(value);
            }
            //-------------
            public string GetCaption() => this.caption;
            public void SetCaption(String value) => this.caption = value;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string caption;
            //-------------
            public int GetFlag() => this.flag;
            public void SetFlag(Int32 value) { this.flag = value; }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private int flag;
            //-------------           
            public override string ToString()
            {
                // Returns the caption so that list controls which format items with ToString show
                // the caption text.
                return this.GetCaption();
            }
        }

        //-- PRIVATE FIELDS ---------------------------------------
        private ReportComponentBase reportComponent = null;
        /// <summary>
        /// The most recently opened dock picker, kept so the next click on the dock button can
        /// close it before opening another.
        /// </summary>
        private DockPickerForm dockPicker = null;
        /// <summary>
        /// Anchor counterpart of the dock picker field.
        /// </summary>
        private AnchorPickerForm anchorPicker = null;

        /// <summary>
        /// True while LoadComponent rebuilds the restriction list, so lstRestrictions_ItemChanged
        /// ignores any item events raised during the rebuild.
        /// </summary>
        private bool loadingRestrictions = false;
        /// <summary>
        /// Permissions set through SetLeftEnabled and its siblings; a box is enabled only when its
        /// permission is true and its restriction (DontMove for Left and Top, DontResize for Width
        /// and Height) is not checked, so keeping them apart lets a box come back when the
        /// restriction is unchecked.
        /// </summary>
        private bool allowLeft = false;
        private bool allowTop = false;
        private bool allowWidth = false;
        private bool allowHeight = false;

        private System.ComponentModel.IContainer components = null;

        // - Padding -
        private LegendGroupBox grpPadding = null;
        private Label lblLeftPadding = null;
        private Label lblTopPadding = null;
        private UnitNumericBox numTopPadding = null;
        private Label lblRightPadding = null;
        private UnitNumericBox numRightPadding = null;
        private Label lblBottomPadding = null;

        // - Exportable -
        private CheckBox chkExportable = null;
        private LegendGroupBox grpExportable = null;
        private StyledTextBox txtExportable = null;
        private Label lblExportable = null;

        // - Printable -
        private CheckBox chkPrintable = null;
        private LegendGroupBox grpPrintable = null;
        private StyledTextBox txtPrintable = null;
        private Label lblPrintableExp = null;

        // - Visible -
        private CheckBox chkVisible = null;
        private LegendGroupBox grpVisible = null;
        private StyledTextBox txtVisible = null;
        private Label lblVisibleExp = null;

        // - Size -
        private LegendGroupBox grpSize = null;
        private UnitNumericBox numHeight = null;
        private Label lblLeft = null;
        private UnitNumericBox numLeft = null;
        private Label lblTop = null;
        private UnitNumericBox numTop = null;
        private Label lblWidth = null;
        private UnitNumericBox numWidth = null;
        private Label lblHeight = null;

        // - Other -
        private Label lblOther = null;
        private TextBox txtOther = null;

        // - Anchor and Dock -
        private Button btnDock = null;
        private Button btnAnchor = null;
        private Label lblDock = null;
        private Label lblAnchor = null;

        // - Padding -
        private UnitNumericBox numLeftPadding = null;
        private UnitNumericBox numBottomPadding = null;

        // - Restrictions -
        private Label lblRestrictions = null;

        /// <summary>
        /// Drop-down of RestrictionItem entries; its checked items are what GetRestrictions reads,
        /// both for the enabled state of the position boxes and for the value ApplyChanges writes.
        /// </summary>
        private CheckedComboBox lstRestrictions = null;

        // - Name -
        private Label lblName = null;
        private TextBox txtName = null;

        //-- PUBLIC METHODS ---------------------------------------
        public ComponentEditor() : base()
        {
            this.InitializeComponent();
            this.BackColor = SnapHelper.PanelBackColor;
        }

        /// <summary>
        /// Fills every control from the component in a fixed order: the permission flags are
        /// captured while the boxes still show their earlier state, the list is rebuilt with item
        /// events suppressed, and only then are the enabled states recomputed against the new
        /// restrictions.
        /// </summary>
        public void LoadComponent(ReportComponentBase value)
        {
            // report component:
            this.reportComponent = value;
            this.txtName.Text = this.reportComponent.Name;
            // anchor:
            this.ApplyAnchor(this.reportComponent.Anchor);
            // dock:
            this.ApplyDock(this.reportComponent.Dock);
            // left:
            this.numLeft.Value = this.reportComponent.Left;
            // top:
            this.numTop.Value = this.reportComponent.Top;
            // width:
            this.numWidth.Value = this.reportComponent.Width;
            // height:
            this.numHeight.Value = this.reportComponent.Height;
            // allows:
            this.allowLeft = this.GetRestrictions().HasFlag(Restrictions.DontMove) ? this.allowLeft : this.numLeft.Enabled;
            // As with Left, GetRestrictions here still reads the list from the previous load (none
            // the first time); if that restriction disabled the box the stored permission is kept,
            // otherwise the box's current Enabled state becomes the permission, so a
            // restriction-caused disabled state is not taken as a denied permission.
            this.allowTop = this.GetRestrictions().HasFlag(Restrictions.DontMove) ? this.allowTop : this.numTop.Enabled;
            this.allowWidth = this.GetRestrictions().HasFlag(Restrictions.DontResize) ? this.allowWidth : this.numWidth.Enabled;
            this.allowHeight = this.GetRestrictions().HasFlag(Restrictions.DontResize) ? this.allowHeight : this.numHeight.Enabled;
            // visible:
            this.chkVisible.Checked = this.reportComponent.Visible;
            this.txtVisible.Text = this.reportComponent.VisibleExpression;
            // printable:
            this.chkPrintable.Checked = this.reportComponent.Printable;
            this.txtPrintable.Text = this.reportComponent.PrintableExpression;
            // exportable
            this.chkExportable.Checked = this.reportComponent.Exportable;
            this.txtExportable.Text = this.reportComponent.ExportableExpression;
            // other:
            this.txtOther.Text = this.reportComponent.Tag;
            // restrictions:
            this.loadingRestrictions = true;
            // The first non-null cast in the order text, barcode, picture decides which Padding
            // the group shows.
            TextObjectBase tob = this.reportComponent as TextObjectBase;
            BarcodeObject bob = this.reportComponent as BarcodeObject;
            PictureObject pob = this.reportComponent as PictureObject;
            try
            {
                try
                {                    
                    // Clearing first keeps repeated loads from stacking entries; each Add passes
                    // the item and whether its bit is set, e.g. DontMove combined with DontDelete
                    // checks the first and fifth entries.
                    this.lstRestrictions.GetList().Items.Clear();
                    this.lstRestrictions.GetList().Items.Add(new RestrictionItem(UiStrings.jO(), (int)FastReport.Restrictions.DontMove), (value.Restrictions & FastReport.Restrictions.DontMove) == FastReport.Restrictions.DontMove);
                    this.lstRestrictions.GetList().Items.Add(new RestrictionItem(UiStrings.jo(), (int)FastReport.Restrictions.DontResize), (value.Restrictions & FastReport.Restrictions.DontResize) == FastReport.Restrictions.DontResize);
                    this.lstRestrictions.GetList().Items.Add(new RestrictionItem(UiStrings.jP(), (int)FastReport.Restrictions.DontModify), (value.Restrictions & FastReport.Restrictions.DontModify) == FastReport.Restrictions.DontModify);
                    this.lstRestrictions.GetList().Items.Add(new RestrictionItem(UiStrings.jp(), (int)FastReport.Restrictions.DontEdit), (value.Restrictions & FastReport.Restrictions.DontEdit) == FastReport.Restrictions.DontEdit);
                    this.lstRestrictions.GetList().Items.Add(new RestrictionItem(UiStrings.jQ(), (int)FastReport.Restrictions.DontDelete), (value.Restrictions & FastReport.Restrictions.DontDelete) == FastReport.Restrictions.DontDelete);
                    this.lstRestrictions.GetList().Items.Add(new RestrictionItem(UiStrings.jq(), (int)FastReport.Restrictions.HideAllProperties), (value.Restrictions & FastReport.Restrictions.HideAllProperties) == FastReport.Restrictions.HideAllProperties);
                }
                catch (Exception ex)
                {
                    // An error while filling the list is shown and not rethrown, so the rest of
                    // the load still runs, possibly with a partial list.
                    SnapHelper.ShowError(ex);
                }
            }
            finally
            {
                // Reset in finally so a failure cannot leave item events suppressed for later
                // edits.
                this.loadingRestrictions = false;
            }
            // Recomputes the enabled states now that the list holds this component's restrictions;
            // each setter re-reads GetRestrictions.
            this.SetLeftEnabled(this.allowLeft);
            this.SetTopEnabled(this.allowTop);
            this.SetWidthEnabled(this.allowWidth);
            this.SetHeightEnabled(this.allowHeight);
            // padding:      
            if (tob != null)
            {
                // Text, barcode and picture objects each expose Padding, so the group is enabled
                // and fed from the matching cast.
                this.grpPadding.Enabled = true;
                this.numLeftPadding.Value = tob.Padding.Left;
                this.numTopPadding.Value = tob.Padding.Top;
                this.numRightPadding.Value = tob.Padding.Right;
                this.numBottomPadding.Value = tob.Padding.Bottom;
            }
            else if (bob != null)
            {
                this.grpPadding.Enabled = true;
                this.numLeftPadding.Value = bob.Padding.Left;
                this.numTopPadding.Value = bob.Padding.Top;
                this.numRightPadding.Value = bob.Padding.Right;
                this.numBottomPadding.Value = bob.Padding.Bottom;
            }
            else if (pob != null)
            {
                this.grpPadding.Enabled = true;
                this.numLeftPadding.Value = pob.Padding.Left;
                this.numTopPadding.Value = pob.Padding.Top;
                this.numRightPadding.Value = pob.Padding.Right;
                this.numBottomPadding.Value = pob.Padding.Bottom;
            }
            else
            {
                // Other types get no padding editing; the boxes keep their old values, which
                // HasChanges and ApplyChanges ignore because no cast matches.
                this.grpPadding.Enabled = false;
            }
            // Lays out the size group at once instead of waiting for a Resize event; the handler
            // uses neither argument, so null and a new EventArgs suffice.
            this.grpSize_Resize(null, new EventArgs());
        }

        /// <summary>
        /// Returns true at the first control that differs from the component and false only when
        /// all match. Position and size count only while their box is enabled and are compared
        /// through UnitNumericBox.MatchesValue; the strings use ordinary inequality, so a null
        /// value against an empty text box counts as a change.
        /// </summary>
        public bool HasChanges()
        {
            // name:
            if (this.txtName.Text != this.reportComponent.Name) return true;
            // anchor:
            if (this.reportComponent.Anchor != (AnchorStyles)this.btnAnchor.Tag) return true;
            // dock:
            if (this.reportComponent.Dock != (DockStyle)this.btnDock.Tag) return true;
            // left:
            if (this.numLeft.Enabled)
                if (!this.numLeft.MatchesValue(this.reportComponent.Left)) return true;
            // top:
            if (this.numTop.Enabled)
                if (!this.numTop.MatchesValue(this.reportComponent.Top)) return true;
            // width
            if (this.numWidth.Enabled)
                if (!this.numWidth.MatchesValue(this.reportComponent.Width)) return true;
            // height
            if (this.numHeight.Enabled)
                if (!this.numHeight.MatchesValue(this.reportComponent.Height)) return true;
            // visible:
            if (this.reportComponent.Visible != this.chkVisible.Checked) return true;
            if (this.reportComponent.VisibleExpression != this.txtVisible.Text) return true;
            // printable:
            if (this.reportComponent.Printable != this.chkPrintable.Checked) return true;
            if (this.reportComponent.PrintableExpression != this.txtPrintable.Text) return true;
            // exportable:
            if (this.reportComponent.Exportable != this.chkExportable.Checked) return true;
            if (this.reportComponent.ExportableExpression != this.txtExportable.Text) return true;
            // other:
            if (this.reportComponent.Tag != this.txtOther.Text) return true;
            // The combined checked bits must equal the component's restrictions exactly.
            if (this.GetRestrictions() != this.reportComponent.Restrictions) return true;
            // padding
            {
                TextObjectBase tob = this.reportComponent as TextObjectBase;
                BarcodeObject bob = this.reportComponent as BarcodeObject;
                PictureObject pob = this.reportComponent as PictureObject;
                // Padding sides are ints compared with the boxes' float values, so a box value of
                // 2.5 never equals a stored 2.
                if (tob != null)
                {
                    if (tob.Padding.Left != this.numLeftPadding.Value) return true;
                    if (tob.Padding.Top != this.numTopPadding.Value) return true;
                    if (tob.Padding.Right != this.numRightPadding.Value) return true;
                    if (tob.Padding.Bottom != this.numBottomPadding.Value) return true;
                }
                else if (bob != null)
                {
                    if (bob.Padding.Left != this.numLeftPadding.Value) return true;
                    if (bob.Padding.Top != this.numTopPadding.Value) return true;
                    if (bob.Padding.Right != this.numRightPadding.Value) return true;
                    if (bob.Padding.Bottom != this.numBottomPadding.Value) return true;
                }
                else if (pob != null)
                {
                    if (pob.Padding.Left != this.numLeftPadding.Value) return true;
                    if (pob.Padding.Top != this.numTopPadding.Value) return true;
                    if (pob.Padding.Right != this.numRightPadding.Value) return true;
                    if (pob.Padding.Bottom != this.numBottomPadding.Value) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the controls back to the component. The ref flag is only ever set to true, and
        /// only when the name changed; it is never reset to false. Anchor, dock, visibility,
        /// expressions, Tag and restrictions are assigned even when unchanged, while position and
        /// size are written only from enabled boxes.
        /// </summary>
        public void ApplyChanges(ref bool value)
        {
            // name:
            if (this.reportComponent.Name != this.txtName.Text)
            {
                this.reportComponent.Name = this.txtName.Text;
                value = true;
            }
            // anchor:
            this.reportComponent.Anchor = (AnchorStyles)this.btnAnchor.Tag;
            // dock:
            this.reportComponent.Dock = (DockStyle)this.btnDock.Tag;
            // left:
            if (this.numLeft.Enabled) this.reportComponent.Left = this.numLeft.Value;
            // top:
            if (this.numTop.Enabled) this.reportComponent.Top = this.numTop.Value;
            // width:
            if (this.numWidth.Enabled) this.reportComponent.Width = this.numWidth.Value;
            // height:
            if (this.numHeight.Enabled) this.reportComponent.Height = this.numHeight.Value;
            // visible:
            this.reportComponent.Visible = this.chkVisible.Checked;
            this.reportComponent.VisibleExpression = this.txtVisible.Text;
            // printable:
            this.reportComponent.Printable = this.chkPrintable.Checked;
            this.reportComponent.PrintableExpression = this.txtPrintable.Text;
            // exportable:
            this.reportComponent.Exportable = this.chkExportable.Checked;
            this.reportComponent.ExportableExpression = this.txtExportable.Text;
            // other:
            this.reportComponent.Tag = this.txtOther.Text;
            // restrictions:
            this.reportComponent.Restrictions = this.GetRestrictions();
            // padding:
            {
                TextObjectBase tob = this.reportComponent as TextObjectBase;
                BarcodeObject bob = this.reportComponent as BarcodeObject;
                PictureObject pob = this.reportComponent as PictureObject;
                // Padding values are cast to int, which truncates toward zero, e.g. 2.7 becomes 2
                // and -0.5 becomes 0; only the matching object type receives them.
                if (tob != null)
                {
                    tob.Padding = new Padding((int)this.numLeftPadding.Value, (int)this.numTopPadding.Value, (int)this.numRightPadding.Value, (int)this.numBottomPadding.Value);
                }
                else if (bob != null)
                {
                    bob.Padding = new Padding((int)this.numLeftPadding.Value, (int)this.numTopPadding.Value, (int)this.numRightPadding.Value, (int)this.numBottomPadding.Value);
                }
                else if (pob != null)
                {
                    pob.Padding = new Padding((int)this.numLeftPadding.Value, (int)this.numTopPadding.Value, (int)this.numRightPadding.Value, (int)this.numBottomPadding.Value);
                }
            }
        }

        /// <summary>
        /// ORs together the bits of the checked items; with nothing checked the result is 0,
        /// meaning no restrictions. Checking DontMove and DontResize sets both flags, which
        /// disables all four position boxes.
        /// </summary>
        private FastReport.Restrictions GetRestrictions()
        {
            FastReport.Restrictions r = 0;
            foreach (RestrictionItem item in this.lstRestrictions.GetCheckedItems())
            {
                r |= (FastReport.Restrictions)item.GetFlag();
            }
            return r;
        }

        /// <summary>
        /// Opens the anchor picker as a popup under the button; a picker that is still open is
        /// closed first so only one exists, and a disposed one is simply replaced.
        /// </summary>
        private void btnAnchor_Click(object sender, EventArgs e)
        {
            if (this.anchorPicker != null && !this.anchorPicker.IsDisposed)
            {
                this.anchorPicker.Close();
            }
            // Bounds.Location is in the parent's coordinates, so the parent converts it to screen
            // coordinates; adding the button height puts the popup just below the button.
            Point loc = this.btnAnchor.Parent.PointToScreen(this.btnAnchor.Bounds.Location);
            loc.Y += this.btnAnchor.Height;
            // The picker is as wide as the button and half as tall, e.g. 204 wide gives 204 by
            // 102; it starts from the current Tag value and gets SetAnchor as its selection
            // handler.
            this.anchorPicker = new AnchorPickerForm(loc, new Size(this.btnAnchor.Width, this.btnAnchor.Width / 2), (AnchorStyles)this.btnAnchor.Tag, new AnchorPickerForm.AnchorSelectedHandler(this.SetAnchor));
            this.anchorPicker.Show();
        }

        /// <summary>
        /// Same close-then-open and positioning steps as btnAnchor_Click, with SetDock as the
        /// selection handler.
        /// </summary>
        private void btnDock_Click(object sender, EventArgs e)
        {
            if (this.dockPicker != null && !this.dockPicker.IsDisposed)
            {
                this.dockPicker.Close();
            }
            Point loc = this.btnDock.Parent.PointToScreen(this.btnDock.Bounds.Location);
            loc.Y += this.btnDock.Height;
            // Unlike the anchor picker, its size is fixed at SnapHelper.Scale(250) by
            // SnapHelper.Scale(125) and does not depend on the button.
            this.dockPicker = new DockPickerForm(loc, new Size(SnapHelper.Scale(250), SnapHelper.Scale(125)), (DockStyle)this.btnDock.Tag, new DockPickerForm.DockSelectedHandler(this.SetDock));
            this.dockPicker.Show();
        }

        /// <summary>
        /// Public so it can serve as the picker's selection handler; it only updates the button,
        /// and the component changes only in ApplyChanges.
        /// </summary>
        public void SetAnchor(AnchorStyles value)
        {
            this.ApplyAnchor(value);
        }

        public void SetDock(DockStyle value)
        {
            this.ApplyDock(value);
        }

        /// <summary>
        /// The Tag holds the value HasChanges and ApplyChanges unbox, and the text shows the enum
        /// name, e.g. "Top, Left" for a combined anchor.
        /// </summary>
        private void ApplyAnchor(AnchorStyles value)
        {
            this.btnAnchor.Tag = value;
            this.btnAnchor.Text = value.ToString();
        }

        private void ApplyDock(DockStyle value)
        {
            this.btnDock.Tag = value;
            this.btnDock.Text = value.ToString();
        }

        /// <summary>
        /// Stores the permission even when the box stays disabled, so unchecking DontMove later
        /// enables it again through lstRestrictions_ItemChanged.
        /// </summary>
        public void SetLeftEnabled(bool value)
        {
            this.allowLeft = value;
            Restrictions restr = this.GetRestrictions();
            if (restr.HasFlag(Restrictions.DontMove))
            {
                this.numLeft.Enabled = false;
            }
            else this.numLeft.Enabled = this.allowLeft;
        }

        public void SetTopEnabled(bool value)
        {
            this.allowTop = value;
            Restrictions restr = this.GetRestrictions();
            if (restr.HasFlag(Restrictions.DontMove))
            {
                this.numTop.Enabled = false;
            }
            else this.numTop.Enabled = this.allowTop;
        }

        /// <summary>
        /// Width is gated by DontResize rather than DontMove.
        /// </summary>
        public void SetWidthEnabled(bool value)
        {
            this.allowWidth = value;
            Restrictions restr = this.GetRestrictions();
            if (restr.HasFlag(Restrictions.DontResize))
            {
                this.numWidth.Enabled = false;
            }
            else this.numWidth.Enabled = this.allowWidth;
        }

        public void SetHeightEnabled(bool value)
        {
            this.allowHeight = value;
            Restrictions restr = this.GetRestrictions();
            if (restr.HasFlag(Restrictions.DontResize))
            {
                this.numHeight.Enabled = false;
            }
            else this.numHeight.Enabled = this.allowHeight;
        }

        /// <summary>
        /// Reads the box, not the component, so it returns the user's edit before ApplyChanges.
        /// </summary>
        public float GetWidthValue()
        {
            return this.numWidth.Value;
        }

        /// <summary>
        /// Sets only the box; the component receives it in ApplyChanges if the box is enabled then.
        /// </summary>
        public void SetWidthValue(float value)
        {
            this.numWidth.Value = value;
        }

        public float GetHeightValue()
        {
            return this.numHeight.Value;
        }

        public void SetHeightValue(float value)
        {
            this.numHeight.Value = value;
        }

        //-- EVENTS -----------------------------------------------
        private void grpSize_Resize(object sender, EventArgs e)
        {
            // Two equal box columns: each label slot is 48 wide with a 4 gap, so actW = (client
            // width - 100) / 2. A client width of 369 gives actW 134, the Width and Height labels
            // at 186 and their boxes at 230, ending at 364.
            Int32 cellW = 4;
            Int32 btnW = cellW + 44;
            Int32 actW = (this.grpSize.ClientSize.Width - btnW * 2 - cellW) / 2;
            this.numLeft.Width = actW;
            this.numTop.Width = actW;
            this.numWidth.Width = actW;
            this.numHeight.Width = actW;
            this.lblWidth.Left = actW + btnW + cellW;
            this.lblHeight.Left = actW + btnW + cellW;
            this.numWidth.Left = actW + btnW * 2;
            this.numHeight.Left = actW + btnW * 2;
        }

        /// <summary>
        /// Re-runs the four setters with their stored permissions so checking or unchecking
        /// DontMove or DontResize updates the boxes at once; skipped during LoadComponent, which
        /// calls the setters itself after the rebuild.
        /// </summary>
        private void lstRestrictions_ItemChanged(object sender, EventArgs e)
        {
            if (this.loadingRestrictions) return;
            this.SetLeftEnabled(this.allowLeft);
            this.SetTopEnabled(this.allowTop);
            this.SetWidthEnabled(this.allowWidth);
            this.SetHeightEnabled(this.allowHeight);
        }

        //-- INTERNALS METHODS ------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires the handlers this class relies on: grpSize
        /// Resize, the two picker buttons' Click and the restriction list's item-changed handler;
        /// layout is suspended during setup so everything is arranged once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpPadding = new LegendGroupBox();
            this.numBottomPadding = new UnitNumericBox();
            this.lblLeftPadding = new System.Windows.Forms.Label();
            this.numLeftPadding = new UnitNumericBox();
            this.lblTopPadding = new System.Windows.Forms.Label();
            this.numTopPadding = new UnitNumericBox();
            this.lblRightPadding = new System.Windows.Forms.Label();
            this.numRightPadding = new UnitNumericBox();
            this.lblBottomPadding = new System.Windows.Forms.Label();
            this.chkExportable = new System.Windows.Forms.CheckBox();
            this.grpExportable = new LegendGroupBox();
            this.txtExportable = new StyledTextBox();
            this.lblExportable = new System.Windows.Forms.Label();
            this.chkPrintable = new System.Windows.Forms.CheckBox();
            this.grpPrintable = new LegendGroupBox();
            this.txtPrintable = new StyledTextBox();
            this.lblPrintableExp = new System.Windows.Forms.Label();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.grpVisible = new LegendGroupBox();
            this.txtVisible = new StyledTextBox();
            this.lblVisibleExp = new System.Windows.Forms.Label();
            this.grpSize = new LegendGroupBox();
            this.numHeight = new UnitNumericBox();
            this.lblLeft = new System.Windows.Forms.Label();
            this.numLeft = new UnitNumericBox();
            this.lblTop = new System.Windows.Forms.Label();
            this.numTop = new UnitNumericBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.numWidth = new UnitNumericBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblOther = new System.Windows.Forms.Label();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.btnDock = new System.Windows.Forms.Button();
            this.btnAnchor = new System.Windows.Forms.Button();
            this.lblDock = new System.Windows.Forms.Label();
            this.lblAnchor = new System.Windows.Forms.Label();
            this.lstRestrictions = new CheckedComboBox();
            this.lblRestrictions = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.grpPadding.SuspendLayout();
            this.grpExportable.SuspendLayout();
            this.grpPrintable.SuspendLayout();
            this.grpVisible.SuspendLayout();
            this.grpSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // _grpPadding
            // 
            this.grpPadding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPadding.BorderColor = System.Drawing.Color.Black;
            this.grpPadding.Controls.Add(this.numBottomPadding);
            this.grpPadding.Controls.Add(this.lblLeftPadding);
            this.grpPadding.Controls.Add(this.numLeftPadding);
            this.grpPadding.Controls.Add(this.lblTopPadding);
            this.grpPadding.Controls.Add(this.numTopPadding);
            this.grpPadding.Controls.Add(this.lblRightPadding);
            this.grpPadding.Controls.Add(this.numRightPadding);
            this.grpPadding.Controls.Add(this.lblBottomPadding);
            this.grpPadding.Location = new System.Drawing.Point(397, 34);
            this.grpPadding.Name = "_grpPadding";
            this.grpPadding.Size = new System.Drawing.Size(264, 78);
            this.grpPadding.TabIndex = 3;
            this.grpPadding.TabStop = false;
            this.grpPadding.Text = "Padding";
            // 
            // _idYBottomPadding
            // 
            this.numBottomPadding.Location = new System.Drawing.Point(189, 47);
            this.numBottomPadding.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.numBottomPadding.Name = "_idYBottomPadding";
            this.numBottomPadding.Size = new System.Drawing.Size(66, 23);
            this.numBottomPadding.TabIndex = 7;
            this.numBottomPadding.UsePixels = true;
            this.numBottomPadding.Value = 0F;
            // 
            // _lblLeftPadding
            // 
            this.lblLeftPadding.AutoSize = true;
            this.lblLeftPadding.Location = new System.Drawing.Point(6, 24);
            this.lblLeftPadding.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLeftPadding.Name = "_lblLeftPadding";
            this.lblLeftPadding.Size = new System.Drawing.Size(27, 15);
            this.lblLeftPadding.TabIndex = 0;
            this.lblLeftPadding.Text = "Left";
            // 
            // _idXLeftPadding
            // 
            this.numLeftPadding.Location = new System.Drawing.Point(52, 20);
            this.numLeftPadding.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.numLeftPadding.Name = "_idXLeftPadding";
            this.numLeftPadding.Size = new System.Drawing.Size(66, 23);
            this.numLeftPadding.TabIndex = 1;
            this.numLeftPadding.UsePixels = true;
            this.numLeftPadding.Value = 0F;
            // 
            // _lblTopPadding
            // 
            this.lblTopPadding.AutoSize = true;
            this.lblTopPadding.Location = new System.Drawing.Point(7, 51);
            this.lblTopPadding.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTopPadding.Name = "_lblTopPadding";
            this.lblTopPadding.Size = new System.Drawing.Size(27, 15);
            this.lblTopPadding.TabIndex = 2;
            this.lblTopPadding.Text = "Top";
            // 
            // _idYTopPadding
            // 
            this.numTopPadding.Location = new System.Drawing.Point(52, 47);
            this.numTopPadding.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.numTopPadding.Name = "_idYTopPadding";
            this.numTopPadding.Size = new System.Drawing.Size(66, 23);
            this.numTopPadding.TabIndex = 3;
            this.numTopPadding.UsePixels = true;
            this.numTopPadding.Value = 0F;
            // 
            // _lblRightPadding
            // 
            this.lblRightPadding.AutoSize = true;
            this.lblRightPadding.Location = new System.Drawing.Point(133, 24);
            this.lblRightPadding.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRightPadding.Name = "_lblRightPadding";
            this.lblRightPadding.Size = new System.Drawing.Size(35, 15);
            this.lblRightPadding.TabIndex = 4;
            this.lblRightPadding.Text = "Right";
            // 
            // _idXRightPadding
            // 
            this.numRightPadding.Location = new System.Drawing.Point(189, 20);
            this.numRightPadding.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.numRightPadding.Name = "_idXRightPadding";
            this.numRightPadding.Size = new System.Drawing.Size(66, 23);
            this.numRightPadding.TabIndex = 5;
            this.numRightPadding.UsePixels = true;
            this.numRightPadding.Value = 0F;
            // 
            // _lblBottomPadding
            // 
            this.lblBottomPadding.AutoSize = true;
            this.lblBottomPadding.Location = new System.Drawing.Point(133, 51);
            this.lblBottomPadding.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBottomPadding.Name = "_lblBottomPadding";
            this.lblBottomPadding.Size = new System.Drawing.Size(47, 15);
            this.lblBottomPadding.TabIndex = 6;
            this.lblBottomPadding.Text = "Bottom";
            // 
            // _visExportable
            // 
            this.chkExportable.AutoSize = true;
            this.chkExportable.Location = new System.Drawing.Point(361, 218);
            this.chkExportable.Name = "_visExportable";
            this.chkExportable.Size = new System.Drawing.Size(81, 19);
            this.chkExportable.TabIndex = 12;
            this.chkExportable.Text = "Exportable";
            this.chkExportable.UseVisualStyleBackColor = true;
            // 
            // expressionExportable
            // 
            this.grpExportable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpExportable.BorderColor = System.Drawing.Color.Transparent;
            this.grpExportable.Controls.Add(this.txtExportable);
            this.grpExportable.Controls.Add(this.lblExportable);
            this.grpExportable.Location = new System.Drawing.Point(355, 225);
            this.grpExportable.Name = "expressionExportable";
            this.grpExportable.Size = new System.Drawing.Size(311, 47);
            this.grpExportable.TabIndex = 13;
            this.grpExportable.TabStop = false;
            // 
            // syntaxEditorExportable
            // 
            this.txtExportable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExportable.SetDropDownWidth(0);
            this.txtExportable.SetTextAlign(StyledTextBox.HorizontalAlign.B);
            this.txtExportable.SetToolTipText(null);
            this.txtExportable.SetCornerRadius(0);
            this.txtExportable.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.txtExportable.SetHintText(UiStrings.d());
            this.txtExportable.SetPrefixText(UiStrings.d());
            this.txtExportable.SetFillColor(System.Drawing.Color.White);
            this.txtExportable.SetFocusColor(System.Drawing.Color.Violet);
            this.txtExportable.Location = new System.Drawing.Point(126, 15);
            this.txtExportable.Margin = new System.Windows.Forms.Padding(0);
            this.txtExportable.Name = "syntaxEditorExportable";
            this.txtExportable.Size = new System.Drawing.Size(180, 23);
            this.txtExportable.TabIndex = 1;
            this.txtExportable.SetButtonStyle(StyledTextBox.ButtonStyle.A);
            // 
            // lblExportable
            // 
            this.lblExportable.AutoSize = true;
            this.lblExportable.Location = new System.Drawing.Point(7, 19);
            this.lblExportable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblExportable.Name = "lblExportable";
            this.lblExportable.Size = new System.Drawing.Size(115, 15);
            this.lblExportable.TabIndex = 0;
            this.lblExportable.Text = "Exportable Expression";
            // 
            // _visPrintable
            // 
            this.chkPrintable.AutoSize = true;
            this.chkPrintable.Location = new System.Drawing.Point(19, 218);
            this.chkPrintable.Name = "_visPrintable";
            this.chkPrintable.Size = new System.Drawing.Size(73, 19);
            this.chkPrintable.TabIndex = 10;
            this.chkPrintable.Text = "Printable";
            this.chkPrintable.UseVisualStyleBackColor = true;
            // 
            // expressionPrintable
            // 
            this.grpPrintable.BorderColor = System.Drawing.Color.Transparent;
            this.grpPrintable.Controls.Add(this.txtPrintable);
            this.grpPrintable.Controls.Add(this.lblPrintableExp);
            this.grpPrintable.Location = new System.Drawing.Point(12, 225);
            this.grpPrintable.Name = "expressionPrintable";
            this.grpPrintable.Size = new System.Drawing.Size(336, 47);
            this.grpPrintable.TabIndex = 11;
            this.grpPrintable.TabStop = false;
            // 
            // syntaxEditorPrintable
            // 
            this.txtPrintable.SetDropDownWidth(0);
            this.txtPrintable.SetTextAlign(StyledTextBox.HorizontalAlign.B);
            this.txtPrintable.SetToolTipText(null);
            this.txtPrintable.SetCornerRadius(0);
            this.txtPrintable.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.txtPrintable.SetHintText(UiStrings.d());
            this.txtPrintable.SetPrefixText(UiStrings.d());
            this.txtPrintable.SetFillColor(System.Drawing.Color.White);
            this.txtPrintable.SetFocusColor(System.Drawing.Color.Violet);
            this.txtPrintable.Location = new System.Drawing.Point(132, 14);
            this.txtPrintable.Margin = new System.Windows.Forms.Padding(0);
            this.txtPrintable.Name = "syntaxEditorPrintable";
            this.txtPrintable.Size = new System.Drawing.Size(204, 23);
            this.txtPrintable.TabIndex = 1;
            this.txtPrintable.SetButtonStyle(StyledTextBox.ButtonStyle.A);
            // 
            // _lblPrintableExp
            // 
            this.lblPrintableExp.AutoSize = true;
            this.lblPrintableExp.Location = new System.Drawing.Point(15, 17);
            this.lblPrintableExp.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPrintableExp.Name = "_lblPrintableExp";
            this.lblPrintableExp.Size = new System.Drawing.Size(115, 15);
            this.lblPrintableExp.TabIndex = 0;
            this.lblPrintableExp.Text = "Printable Expression";
            // 
            // _visVisible
            // 
            this.chkVisible.AutoSize = true;
            this.chkVisible.Location = new System.Drawing.Point(22, 157);
            this.chkVisible.Name = "_visVisible";
            this.chkVisible.Size = new System.Drawing.Size(60, 19);
            this.chkVisible.TabIndex = 8;
            this.chkVisible.Text = "Visible";
            this.chkVisible.UseVisualStyleBackColor = true;
            // 
            // expressionVisible
            // 
            this.grpVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpVisible.BorderColor = System.Drawing.Color.Transparent;
            this.grpVisible.Controls.Add(this.txtVisible);
            this.grpVisible.Controls.Add(this.lblVisibleExp);
            this.grpVisible.Location = new System.Drawing.Point(15, 164);
            this.grpVisible.Name = "expressionVisible";
            this.grpVisible.Size = new System.Drawing.Size(651, 47);
            this.grpVisible.TabIndex = 9;
            this.grpVisible.TabStop = false;
            // 
            // syntaxEditorVisible
            // 
            this.txtVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVisible.SetDropDownWidth(0);
            this.txtVisible.SetTextAlign(StyledTextBox.HorizontalAlign.B);
            this.txtVisible.SetToolTipText(null);
            this.txtVisible.SetCornerRadius(0);
            this.txtVisible.SetHintFont(new Font(UiStrings.ay(), 12F));
            this.txtVisible.SetHintText(UiStrings.d());
            this.txtVisible.SetPrefixText(UiStrings.d());
            this.txtVisible.SetFillColor(System.Drawing.Color.White);
            this.txtVisible.SetFocusColor(System.Drawing.Color.Violet);
            this.txtVisible.Location = new System.Drawing.Point(129, 14);
            this.txtVisible.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtVisible.Name = "syntaxEditorVisible";
            this.txtVisible.Size = new System.Drawing.Size(519, 23);
            this.txtVisible.TabIndex = 1;
            this.txtVisible.SetButtonStyle(StyledTextBox.ButtonStyle.A);
            // 
            // _lblVisibleExp
            // 
            this.lblVisibleExp.AutoSize = true;
            this.lblVisibleExp.Location = new System.Drawing.Point(15, 17);
            this.lblVisibleExp.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVisibleExp.Name = "_lblVisibleExp";
            this.lblVisibleExp.Size = new System.Drawing.Size(102, 15);
            this.lblVisibleExp.TabIndex = 0;
            this.lblVisibleExp.Text = "Visible Expression";
            // 
            // _grpSize
            // 
            this.grpSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSize.BorderColor = System.Drawing.Color.Black;
            this.grpSize.Controls.Add(this.numHeight);
            this.grpSize.Controls.Add(this.lblLeft);
            this.grpSize.Controls.Add(this.numLeft);
            this.grpSize.Controls.Add(this.lblTop);
            this.grpSize.Controls.Add(this.numTop);
            this.grpSize.Controls.Add(this.lblWidth);
            this.grpSize.Controls.Add(this.numWidth);
            this.grpSize.Controls.Add(this.lblHeight);
            this.grpSize.Location = new System.Drawing.Point(15, 34);
            this.grpSize.Name = "_grpSize";
            this.grpSize.Size = new System.Drawing.Size(375, 78);
            this.grpSize.TabIndex = 2;
            this.grpSize.TabStop = false;
            this.grpSize.Text = "Size and Location";
            this.grpSize.Resize += new System.EventHandler(this.grpSize_Resize);
            // 
            // _idHeight
            // 
            this.numHeight.Location = new System.Drawing.Point(177, 48);
            this.numHeight.Margin = new System.Windows.Forms.Padding(0);
            this.numHeight.Name = "_idHeight";
            this.numHeight.Size = new System.Drawing.Size(95, 23);
            this.numHeight.TabIndex = 7;
            this.numHeight.UsePixels = false;
            this.numHeight.Value = 0F;
            // 
            // _lblLeft
            // 
            this.lblLeft.Location = new System.Drawing.Point(8, 24);
            this.lblLeft.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLeft.Name = "_lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(27, 15);
            this.lblLeft.TabIndex = 0;
            this.lblLeft.Text = "Left";
            // 
            // _idLeft
            // 
            this.numLeft.Location = new System.Drawing.Point(40, 20);
            this.numLeft.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.numLeft.Name = "_idLeft";
            this.numLeft.Size = new System.Drawing.Size(77, 23);
            this.numLeft.TabIndex = 1;
            this.numLeft.UsePixels = false;
            this.numLeft.Value = 0F;
            // 
            // _lblTop
            // 
            this.lblTop.Location = new System.Drawing.Point(8, 52);
            this.lblTop.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTop.Name = "_lblTop";
            this.lblTop.Size = new System.Drawing.Size(27, 15);
            this.lblTop.TabIndex = 2;
            this.lblTop.Text = "Top";
            // 
            // _idTop
            // 
            this.numTop.Location = new System.Drawing.Point(40, 48);
            this.numTop.Margin = new System.Windows.Forms.Padding(0);
            this.numTop.Name = "_idTop";
            this.numTop.Size = new System.Drawing.Size(77, 23);
            this.numTop.TabIndex = 3;
            this.numTop.UsePixels = false;
            this.numTop.Value = 0F;
            // 
            // _lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(130, 24);
            this.lblWidth.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblWidth.Name = "_lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(39, 15);
            this.lblWidth.TabIndex = 4;
            this.lblWidth.Text = "Width";
            // 
            // _idWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(177, 20);
            this.numWidth.Margin = new System.Windows.Forms.Padding(0);
            this.numWidth.Name = "_idWidth";
            this.numWidth.Size = new System.Drawing.Size(95, 23);
            this.numWidth.TabIndex = 5;
            this.numWidth.UsePixels = false;
            this.numWidth.Value = 0F;
            // 
            // _lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(130, 52);
            this.lblHeight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHeight.Name = "_lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(43, 15);
            this.lblHeight.TabIndex = 6;
            this.lblHeight.Text = "Height";
            // 
            // _lblOther
            // 
            this.lblOther.AutoSize = true;
            this.lblOther.Location = new System.Drawing.Point(361, 285);
            this.lblOther.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOther.Name = "_lblOther";
            this.lblOther.Size = new System.Drawing.Size(29, 15);
            this.lblOther.TabIndex = 16;
            this.lblOther.Text = "Other";
            // 
            // _idOther
            // 
            this.txtOther.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOther.Location = new System.Drawing.Point(409, 282);
            this.txtOther.Name = "_idOther";
            this.txtOther.Size = new System.Drawing.Size(252, 23);
            this.txtOther.TabIndex = 17;
            // 
            // _dock
            // 
            this.btnDock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDock.Location = new System.Drawing.Point(409, 123);
            this.btnDock.Name = "_dock";
            this.btnDock.Size = new System.Drawing.Size(253, 32);
            this.btnDock.TabIndex = 7;
            this.btnDock.Text = "Dock";
            this.btnDock.UseVisualStyleBackColor = true;
            this.btnDock.Click += new System.EventHandler(this.btnDock_Click);
            // 
            // _anchor
            // 
            this.btnAnchor.Location = new System.Drawing.Point(144, 123);
            this.btnAnchor.Name = "_anchor";
            this.btnAnchor.Size = new System.Drawing.Size(204, 32);
            this.btnAnchor.TabIndex = 5;
            this.btnAnchor.Text = UiStrings.jT();
            this.btnAnchor.UseVisualStyleBackColor = true;
            this.btnAnchor.Click += new System.EventHandler(this.btnAnchor_Click);
            // 
            // _lblDock
            // 
            this.lblDock.AutoSize = true;
            this.lblDock.Location = new System.Drawing.Point(361, 131);
            this.lblDock.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDock.Name = "_lblDock";
            this.lblDock.Size = new System.Drawing.Size(34, 15);
            this.lblDock.TabIndex = 6;
            this.lblDock.Text = "Dock";
            // 
            // _lblAnchor
            // 
            this.lblAnchor.AutoSize = true;
            this.lblAnchor.Location = new System.Drawing.Point(15, 131);
            this.lblAnchor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAnchor.Name = "_lblAnchor";
            this.lblAnchor.Size = new System.Drawing.Size(46, 15);
            this.lblAnchor.TabIndex = 4;
            this.lblAnchor.Text = "Anchor";
            // 
            // _lstRestrictions
            // 
            this.lstRestrictions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstRestrictions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstRestrictions.FormattingEnabled = true;
            this.lstRestrictions.Location = new System.Drawing.Point(145, 282);
            this.lstRestrictions.Name = "_lstRestrictions";
            this.lstRestrictions.Size = new System.Drawing.Size(203, 24);
            this.lstRestrictions.TabIndex = 15;
            this.lstRestrictions.AddItemChangedHandler(new System.EventHandler(this.lstRestrictions_ItemChanged));
            // 
            // _lblRestrictions
            // 
            this.lblRestrictions.AutoSize = true;
            this.lblRestrictions.Location = new System.Drawing.Point(19, 285);
            this.lblRestrictions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRestrictions.Name = "_lblRestrictions";
            this.lblRestrictions.Size = new System.Drawing.Size(71, 15);
            this.lblRestrictions.TabIndex = 14;
            this.lblRestrictions.Text = "Restrictions";
            // 
            // _lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 11);
            this.lblName.Name = "_lblName";
            this.lblName.Size = new System.Drawing.Size(39, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // _idName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(75, 7);
            this.txtName.Name = "_idName";
            this.txtName.Size = new System.Drawing.Size(586, 23);
            this.txtName.TabIndex = 1;
            // 
            // frmReportItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lstRestrictions);
            this.Controls.Add(this.lblRestrictions);
            this.Controls.Add(this.grpSize);
            this.Controls.Add(this.grpPadding);
            this.Controls.Add(this.chkExportable);
            this.Controls.Add(this.grpExportable);
            this.Controls.Add(this.chkPrintable);
            this.Controls.Add(this.grpPrintable);
            this.Controls.Add(this.chkVisible);
            this.Controls.Add(this.grpVisible);
            this.Controls.Add(this.lblOther);
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.btnDock);
            this.Controls.Add(this.btnAnchor);
            this.Controls.Add(this.lblDock);
            this.Controls.Add(this.lblAnchor);
            this.Name = "frmReportItem";
            this.Size = new System.Drawing.Size(676, 329);
            this.grpPadding.ResumeLayout(false);
            this.grpPadding.PerformLayout();
            this.grpExportable.ResumeLayout(false);
            this.grpExportable.PerformLayout();
            this.grpPrintable.ResumeLayout(false);
            this.grpPrintable.PerformLayout();
            this.grpVisible.ResumeLayout(false);
            this.grpVisible.PerformLayout();
            this.grpSize.ResumeLayout(false);
            this.grpSize.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
