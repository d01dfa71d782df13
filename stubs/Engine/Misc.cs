// Stand-in for the report engine (designer clipboard, export settings, type editors, descriptions), written from the designer's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace FastReport.Design
{
    /// Present so that the imported namespace exists.
    public static class DesignInfo
    {
    }
}

namespace FastReport.Designer
{
    /// Clipboard helpers: images, and the designer's own copies of report objects.
    public static class DesignerOperations
    {
        /// Clipboard format of copied report objects (their XML).
        public const string ClipboardFormat = "ReportEngineObjects";

        public static bool CanPaste()
        {
            try
            {
                return Clipboard.ContainsData(ClipboardFormat);
            }
            catch
            {
                return false;
            }
        }

        public static Image GetImageFromClipboard()
        {
            try
            {
                return Clipboard.ContainsImage() ? Clipboard.GetImage() : null;
            }
            catch
            {
                return null;
            }
        }

        /// Puts copies of the objects on the clipboard.
        public static void CopyToClipboard(IEnumerable<Base> objects)
        {
            Clipboard.SetData(ClipboardFormat, Serializer.WriteObjects(objects));
        }

        /// New objects made from the clipboard (not parented), or an empty list.
        public static List<Base> PasteFromClipboard()
        {
            try
            {
                string xml = Clipboard.GetData(ClipboardFormat) as string;
                if (!string.IsNullOrEmpty(xml))
                    return Serializer.ReadObjects(xml);
            }
            catch
            {
            }
            return new List<Base>();
        }
    }
}

namespace FastReport.Export.Html
{
    public enum HTMLExportFormat
    {
        HTML,
        MessageHTML
    }

    public enum HtmlSizeUnits
    {
        Pixel,
        Percent
    }

    public enum ImageFormat
    {
        Bmp,
        Png,
        Jpeg,
        Gif
    }

    /// The HTML export (only its mode enum is used; exporting is not done).
    public class HTMLExport
    {
        public enum ExportType
        {
            Export,
            WebPreview,
            WebPrint
        }
    }
}

namespace FastReport.Export.Image
{
    public enum ImageExportFormat
    {
        Bmp,
        Png,
        Jpeg,
        Gif,
        Tiff,
        Metafile
    }
}

namespace FastReport.TypeEditors
{
    /// Editor of event properties: values are edited as plain text.
    public class EventEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.None;
        }
    }
}

namespace FastReport.TypeConverters
{
    /// Converter of event properties (handler names as strings).
    public class EventConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
                return value;
            return base.ConvertFrom(context, culture, value);
        }
    }
}

namespace Editor.Syntax.Parsers
{
    public class ReflectionRepository
    {
        public static class DescriptionHelper
        {
            /// The property's DescriptionAttribute text, or "".
            public static string GetDescription(PropertyInfo property)
            {
                DescriptionAttribute a = (DescriptionAttribute)Attribute.GetCustomAttribute(property, typeof(DescriptionAttribute));
                return a != null ? a.Description : "";
            }
        }
    }
}
