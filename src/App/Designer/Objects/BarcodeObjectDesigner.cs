/*
 * Provides the designer for barcode objects: it creates or wraps a BarcodeObject and selects it
 * with a rectangle tool. Barcode types are sorted into two-dimensional and linear, and that
 * sorting, together with the rotation angle and AutoSize, decides whether width or height is
 * automatic, as reported through IsExportable and IsSelectable. The class adds a barcode options
 * item to the shared context menu, which opens the barcode editor through Edit. It extends the
 * base scaling so that the barcode font and zoom follow the geometry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;
using FastReport.Code;
using FastReport.Barcode;
using App.Connections;
using App.Designer;
using App.Export;
using Resources;

namespace App.Designer.Objects
{
    class BarcodeObjectDesigner : DesignComponent
    {
        #region Public Methods
        /// <summary> Constructor
        /// </summary>
        /// <param name="parent"></param>
        public BarcodeObjectDesigner(IDesignObject parent)
            : base(parent)
        {
            // A new barcode is attached to the parent's report object and given a unique name.
            // With a null parent it stays detached and unnamed.
            component = new BarcodeObject();
            childPainter = new RectangleSelectionTool(this);
            if (parent != null)
            {
                DesignSurface surface = parent.GetBounds();
                ((Base)component).Parent = (Base)parent.GetComponent();
                ((Base)component).CreateUniqueName();
            }
        }

        public BarcodeObjectDesigner(IDesignObject parent, BarcodeObject barcodeObject)
            : base(parent)
        {
            // Wraps an existing barcode, leaving its Parent and name as they are.
            component = barcodeObject;
            childPainter = new RectangleSelectionTool(this);
        }
        #endregion // Public Methods

        #region Public override Methods
        public override string GetDisplayName()
        {
            return UiStrings.BarcodeDisplayName();
        }
        #endregion // Public override Methods

        #region Internal members

        /// <returns>Return whether this barcode is 2-dimensional.</returns>
        public bool HasTwoDimensionalBarcode()
        {
            BarcodeBase barcode = ((BarcodeObject)component).Barcode;
            return IsTwoDimensionalBarcode(barcode);
        }

        /// <summary>
        /// This yields a static method to discover if the provided barcode is 2-dimensional.
        /// </summary>
        public static bool IsTwoDimensionalBarcode(BarcodeBase barcode)
        {
            // These six types count as two-dimensional. Any other type, and a null barcode, counts
            // as linear.
            if (barcode is BarcodeDatamatrix) return true;
            if (barcode is BarcodePDF417) return true;
            if (barcode is BarcodeQR) return true;
            if (barcode is BarcodeAztec) return true;
            if (barcode is BarcodeMaxiCode) return true;
            if (barcode is BarcodeGS1Datamatrix) return true;

            return false;
        }

        private static int NormalizeAngle(float angle)
        {
            // Folds any angle into 0–359 and rounds it down to a quarter turn. For example, -30
            // becomes 330 and then 270, 450 becomes 90, and 89 becomes 0.
            angle = (angle % 360 + 360) % 360;
            return (int)(System.Math.Floor(angle / 90) * 90);
        }

        /// <inheritdoc/>
        public override bool IsExportable()
        {
            // Returns true under DontResize; otherwise it reports whether the width is set
            // automatically.
            if (((Base)GetComponent()).HasRestriction(Restrictions.DontResize))
                return true;

            BarcodeObject barcodeObject = (BarcodeObject)component;
            return IsWidthAutoSizable(barcodeObject.Barcode, barcodeObject.Angle, barcodeObject.AutoSize);
        }

        /// <inheritdoc/>
        public override bool IsSelectable()
        {
            if (((Base)GetComponent()).HasRestriction(Restrictions.DontResize))
                return true;

            BarcodeObject barcodeObject = (BarcodeObject)component;
            return IsHeightAutoSizable(barcodeObject.Barcode, barcodeObject.Angle, barcodeObject.AutoSize);
        }

        /// <summary>
        /// Determine whether the width of the control is not editable.
        /// </summary>
        /// <param name="barcode">The barcode instance.</param>
        /// <param name="angle">The angle of the control on the design surface.</param>
        /// <param name="autoSize">Is the control auto sizing?</param>
        /// <returns>Return whether width is not editable.</returns>
        public static bool IsWidthAutoSizable(BarcodeBase barcode, int angle, bool autoSize)
        {
            // Two-dimensional codes resize on both axes whenever AutoSize is on, whatever the
            // angle. A linear code has an automatic width only when rounded to 0 or 180; for
            // example, 95 rounds to 90, so only its height is automatic.
            if (IsTwoDimensionalBarcode(barcode))
                return autoSize;

            int intAngle = NormalizeAngle(angle);
            return (intAngle == 0 || intAngle == 180) && autoSize;
        }

        /// <summary>
        /// Determine whether the height of the control is not editable.
        /// </summary>
        /// <param name="barcode">The barcode instance.</param>
        /// <param name="angle">The angle of the control on the design surface.</param>
        /// <param name="autoSize">Is the control auto sizing?</param>
        /// <returns>Return whether height is not editable.</returns>
        public static bool IsHeightAutoSizable(BarcodeBase barcode, int angle, bool autoSize)
        {
            if (IsTwoDimensionalBarcode(barcode))
                return autoSize;

            int intAngle = NormalizeAngle(angle);
            return (intAngle == 90 || intAngle == 270) && autoSize;
        }

        /// <inheritdoc/>
        public override bool IsClipped()
        {
            // Barcode drawing is reported as clipped, unlike the base default.
            return true;
        }

        /// <inheritdoc/>
        public override void SetName(string text)
        {
            ((BarcodeObject)component).Text = text;
        }

        /// <summary>
        /// Returns the Brackets value, whereas SetName writes Text.
        /// </summary>
        public override string GetText() => ((BarcodeObject)component).Brackets;

        /// <inheritdoc/>
        public override bool IsOutlined()
        {
            return true;
        }

        /// <inheritdoc/>
        public override float GetLeft()
        {
            // Both GetLeft and GetTop return 10, instead of the base value of 2.
            return 10;
        }

        /// <inheritdoc/>
        public override float GetTop()
        {
            return 10;
        }

        /// <inheritdoc/>
        public override void SetRotation(float scale)
        {
            // The base scales geometry and borders first; then the barcode font and Zoom are
            // scaled by the same factor.
            base.SetRotation(scale);
            BarcodeObject barcodeObject = this.component as BarcodeObject;
            if (barcodeObject != null)
            {
                // we must scale the font and zoom
                if (barcodeObject.Barcode != null)
                {
                    barcodeObject.Barcode.Font = ScaleFont(barcodeObject.Barcode.Font, scale);
                }
                // A scale of 0 leaves Zoom at 0, which Render raises to 0.01 before drawing.
                barcodeObject.Zoom *= scale;
            }
        }


        /// <inheritdoc/>
        public override bool Edit()
        {
            // The dialog is disposed after closing, and changes are applied only on OK. The method
            // returns true either way, to signal that an editor exists.
            using (BarcodeEditorDialog form = new BarcodeEditorDialog(this, false))
            {
                if (form.ShowDialog(SnapHelper.GetOwnerWindow()) == System.Windows.Forms.DialogResult.OK)
                {
                    GetBounds().ApplyChanges();
                }
            }
            return true;
        }

        /// <inheritdoc/>
        public override Font GetFont()
        {
            // Returns no font when no barcode is set; SetFont likewise ignores the call in that
            // case.
            if (((BarcodeObject)component).Barcode == null)
                return null;
            return ((BarcodeObject)component).Barcode.Font;
        }

        /// <inheritdoc/>
        public override void SetFont(Font font)
        {
            if (((BarcodeObject)component).Barcode == null)
                return;
            ((BarcodeObject)component).Barcode.Font = font;
        }

        /// <summary>
        /// Uses the same owner lookup as the base handlers. Edit is virtual, so the owner's own
        /// editor runs.
        /// </summary>
        private static void OnOptionsClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;
            if (item == null)
                return;
            ColumnMenu owner = item.FindOwnerHost();
            if (owner == null)
                return;
            DesignComponent designComponent = owner.GetOwner() as DesignComponent;
            if (designComponent == null)
                return;
            designComponent.Edit();
        }

        /// <inheritdoc/>
        public override ColumnMenu GetContextMenu()
        {
            // The base call resets the shared menu and hides the options item, because the base
            // does not know its name. The code below shows it again when appropriate.
            ColumnMenu toolStrip = base.GetContextMenu();
            // With several objects selected, the first separator is hidden and the options item
            // stays hidden from the base pass.
            if (this.GetBounds().GetSelectedObjects().Count > 1)
            {
                ToolStripItem[] items = toolStrip.Items.Find(UiStrings.FirstSeparatorName(), true);
                if (items != null && items.Length != 0)
                {
                    items[0].Visible = false;
                }
                return toolStrip;
            }
            // The options item is inserted at the top of the shared static menu only once. On
            // later calls it is found again, enabled according to DontEdit, and made visible.
            ToolStripItem[] tmp = toolStrip.Items.Find(UiStrings.BarcodeOptionsItemName(), true);
            if (tmp == null || tmp.Length == 0)
            {
                NestedToolStripMenuItem tsi = new NestedToolStripMenuItem();
                tsi.Name = UiStrings.BarcodeOptionsItemName();
                tsi.Text = UiStrings.BarcodeOptionsText();
                tsi.Image = Res.GetImage(UiStrings.BarcodeOptionsImage());
                tsi.Click += new EventHandler(OnOptionsClick);
                tsi.Enabled = !((Base)component).HasRestriction(Restrictions.DontEdit);
                toolStrip.Items.Insert(0, tsi);
            }
            else
            {
                tmp[0].Enabled = !((Base)component).HasRestriction(Restrictions.DontEdit);
                tmp[0].Visible = true;
            }
            return toolStrip;
        }
        #endregion // Public Methods
    }
}
