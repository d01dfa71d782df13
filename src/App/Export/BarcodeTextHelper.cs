using FastReport.Barcode;

namespace App.Export
{
    /// <summary>
    /// Sample text for the thumbnails of the barcode kinds.
    /// </summary>
    static class BarcodeTextHelper
    {
        public static string GetSampleText(BarcodeBase barcode) => "12345678";

    }
}
