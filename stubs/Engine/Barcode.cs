// Stand-in for the report engine (barcode object and barcode kinds), written from the designer's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FastReport.Utils;

namespace FastReport.Barcode
{
    /// A barcode kind; the stand-in draws no bars.
    public abstract class BarcodeBase
    {
        private Font font = new Font("Arial", 8);

        protected BarcodeBase()
        {
            Color = Color.Black;
        }

        public Color Color { get; set; }

        public Font Font
        {
            get { return font; }
            set { font = value ?? new Font("Arial", 8); }
        }

        public BarcodeBase Clone()
        {
            return (BarcodeBase)Serializer.CloneValue(this);
        }
    }

    public class BarcodeDatamatrix : BarcodeBase
    {
    }

    public class BarcodeGS1Datamatrix : BarcodeBase
    {
    }

    public class BarcodePDF417 : BarcodeBase
    {
    }

    public class BarcodeQR : BarcodeBase
    {
    }

    public class BarcodeAztec : BarcodeBase
    {
    }

    public class BarcodeMaxiCode : BarcodeBase
    {
    }

    /// The registered barcode kinds, each with a category.
    public static class Barcodes
    {
        /// Category keys of the registered kinds.
        public static class Categories
        {
            public const string TwoD = nameof(TwoD);
            public const string GS1 = nameof(GS1);
        }

        public class BarcodeItem
        {
            public string barcodeName;
            public string category;
            public Type objType;

            public BarcodeItem(Type type, string category)
            {
                objType = type;
                barcodeName = type.Name;
                this.category = category;
            }
        }

        /// <summary>
        /// Only these six 2D and GS1 kinds are registered here, while the library's list also holds
        /// its linear kinds and more categories.
        /// </summary>
        private static readonly List<BarcodeItem> items = new List<BarcodeItem>
        {
            new BarcodeItem(typeof(BarcodeDatamatrix), Categories.TwoD),
            new BarcodeItem(typeof(BarcodePDF417), Categories.TwoD),
            new BarcodeItem(typeof(BarcodeQR), Categories.TwoD),
            new BarcodeItem(typeof(BarcodeAztec), Categories.TwoD),
            new BarcodeItem(typeof(BarcodeMaxiCode), Categories.TwoD),
            new BarcodeItem(typeof(BarcodeGS1Datamatrix), Categories.GS1)
        };

        public static List<BarcodeItem> Items
        {
            get { return items; }
        }
    }

    public class BarcodeObject : ReportComponentBase
    {
        public BarcodeObject()
        {
            // A new object starts with a QR kind here, while the library's barcode object starts
            // with the linear Code 39 kind.
            Barcode = new BarcodeQR();
            Text = "";
            Brackets = "[,]";
            ShowText = true;
            AutoSize = true;
            Zoom = 1;
            Border.Lines = BorderLines.None;
        }

        public BarcodeBase Barcode { get; set; }

        public string Text { get; set; }

        public string Brackets { get; set; }

        public string DataColumn { get; set; }

        public bool ShowText { get; set; }

        public bool AutoSize { get; set; }

        public int Angle { get; set; }

        public float Zoom { get; set; }

        public Padding Padding { get; set; }

        /// Text shown in the designer instead of Text, when not empty.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TextForDesigner { get; set; }

        /// A frame with the text (no bars are drawn).
        public override void Draw(FRPaintEventArgs e)
        {
            DrawBackground(e);
            // Angle, Zoom and Padding are not applied in this drawing, while the library rotates
            // the barcode by Angle and scales it by Zoom.
            RectangleF rect = GetScaledBounds(e);
            Color color = Barcode != null ? Barcode.Color : Color.Black;
            using (Pen pen = new Pen(color, 1))
                e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            if (ShowText && !string.IsNullOrEmpty(Text))
            {
                Font font = Barcode != null ? Barcode.Font : SystemFonts.DefaultFont;
                using (Font f = new Font(font.FontFamily, Math.Max(1, font.Size * e.ScaleY), font.Style, font.Unit))
                using (Brush b = new SolidBrush(color))
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Far;
                    e.Graphics.DrawString(Text, f, b, rect, sf);
                }
            }
            DrawBorder(e);
        }
    }
}
