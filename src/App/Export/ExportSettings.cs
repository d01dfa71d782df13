/*
 * Holds default option sets for image, PDF and HTML export as plain property bags in three nested
 * classes. Each set starts with all pages, PageNumbers taken from UiStrings.DefaultText, and
 * shifting of non-exportable objects off. The image and HTML sets add their own format options on
 * top of that shared page selection.
 */
using FastReport;
using FastReport.Export.Html;
using FastReport.Export.Image;
using Resources;

namespace App.Export
{
  internal class ExportSettings
  {
    /// <summary>
    /// Image defaults are separate JPEG files at 96 by 96 dpi with quality 100; CCITT4 compression
    /// is preset for monochrome TIFF, which is off.
    /// </summary>
    internal class ImageInfoJson
    {
      public PageRange PageRange { get; set; } = PageRange.All;
      public string PageNumbers { get; set; } = UiStrings.DefaultText();
      public bool ShiftNonExportable { get; set; } = false;
      public ImageExportFormat ImageFormat { get; set; } = ImageExportFormat.Jpeg;
      public bool SeparateFiles { get; set; } = true;
      public int ResolutionX { get; set; } = 96;
      public int ResolutionY { get; set; } = 96;
      public int JpegQuality { get; set; } = 100;
      public System.Drawing.Imaging.EncoderValue MonochromeTiffCompression { get; set; } = System.Drawing.Imaging.EncoderValue.CompressionCCITT4;
      public bool MonochromeTiff { get; set; } = false;
    }

    /// <summary>
    /// The PDF set carries only the page selection shared by all three sets.
    /// </summary>
    internal class PDFInfoJson
    {
      public PageRange PageRange { get; set; } = PageRange.All;
      public string PageNumbers { get; set; } = UiStrings.DefaultText();
      public bool ShiftNonExportable { get; set; } = false;
    }

    internal class HTMLInfoJson
    {
      public PageRange PageRange { get; set; } = PageRange.All;
      public string PageNumbers { get; set; } = UiStrings.DefaultText();
      public bool ShiftNonExportable { get; set; } = false;
      /// <summary>
      /// Defaults are zoom 1, pixel units for width and height, PNG pictures without embedding,
      /// layered output with page breaks, a navigator and a subfolder, and a single page off.
      /// </summary>
      public float Zoom { get; set; } = 1f;
      public string ReportID { get; set; } = string.Empty;
      public string OnClickTemplate { get; set; } = string.Empty;
      public bool Layers { get; set; } = true;
      public string StylePrefix { get; set; } = string.Empty;
      public string WebImagePrefix { get; set; } = string.Empty;
      public string WebImageSuffix { get; set; } = string.Empty;
      public bool Print { get; set; } = false;
      public bool HighQualitySVG { get; set; } = false;
      public bool Preview { get; set; } = false;
      public bool PageBreaks { get; set; } = true;
      public HTMLExportFormat Format { get; set; } = HTMLExportFormat.HTML;
      public HtmlSizeUnits WidthUnits { get; set; } = HtmlSizeUnits.Pixel;
      public HtmlSizeUnits HeightUnits { get; set; } = HtmlSizeUnits.Pixel;
      public FastReport.Export.Html.ImageFormat ImageFormat { get; set; } = FastReport.Export.Html.ImageFormat.Png;
      public bool Pictures { get; set; } = true;
      public bool EmbedPictures { get; set; } = false;
      public HTMLExport.ExportType ExportMode { get; set; } = HTMLExport.ExportType.Export;
      public bool SinglePage { get; set; } = false;
      public bool Navigator { get; set; } = true;
      public bool SubFolder { get; set; } = true;
      public bool Wysiwyg { get; set; } = true;
      public bool EnableMargins { get; set; } = false;
      public bool NotRotateLandscapePage { get; set; } = false;
    }
  }
}
