using System;
using System.Windows.Forms;
using App.Export;
using FastReport.Barcode;
using FastReport.Utils;

namespace App.Designer.Objects
{
    /// <summary>
    /// Edits a barcode object in a property grid; the type button chooses another barcode kind in
    /// BarcodeSelectDialog. The caller applies the change after OK.
    /// </summary>
    internal class BarcodeEditorDialog : ObjectEditorDialog
    {
        private readonly BarcodeObject barcode;

        public BarcodeEditorDialog(BarcodeObjectDesigner designer, bool unused) : base(designer.GetComponent(), Res.Get("BarcodeEditorDialog,BarcodeEditor"))
        {
            barcode = (BarcodeObject)designer.GetComponent();
            Button typeButton = new Button { Text = Res.Get("BarcodeEditorDialog,Type"), AutoSize = true };
            typeButton.Click += OnTypeClick;
            buttons.Controls.Add(typeButton);
        }

        private void OnTypeClick(object sender, EventArgs e)
        {
            using (BarcodeSelectDialog dialog = new BarcodeSelectDialog(barcode.Barcode))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK || dialog.GetSelectedBarcode() == null)
                    return;
                snapshot.Remember(nameof(BarcodeObject.Barcode));
                // The dialog's barcodes are shared by all its instances, so the object gets a copy.
                barcode.Barcode = dialog.GetSelectedBarcode().Clone();
                grid.Refresh();
            }
        }
    }
}
