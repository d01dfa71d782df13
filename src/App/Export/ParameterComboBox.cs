/*
 * An owner-drawn drop-down listing a report's dictionary parameters after a placeholder item, the
 * integer 0. Each parameter is drawn as an icon chosen from its DataType, followed by its name.
 * Setting CurrentReport rebuilds the items, and SelectParameterByName picks one by name, falling
 * back to the placeholder. OnDrawItem maps each item to an icon through GetImageIndex and the
 * static indexes set in the constructor. It then draws through DrawImageAndText, which insets the
 * icon and text by DPI-scaled margins and mirrors the layout for right-to-left.
 */
using FastReport;
using FastReport.Data;
using FastReport.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace App.Export
{
    internal class ParameterComboBox : ComboBox
    {
        private FastReport.Report report;
        private ImageList images;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These static indexes point into images by the constructor's add order and are shared by
        /// all instances; they stay 0 until a constructor runs outside design mode.
        /// </summary>
        private static int stringImageIndex;
        private static int integerImageIndex;
        private static int floatImageIndex;
        private static int decimalImageIndex;
        private static int variantImageIndex;
        private static int dateTimeImageIndex;
        private static int binaryImageIndex;
        private static int boolImageIndex;
        private static int nullImageIndex;

        /// <summary>
        /// Types are compared for exact equality, so any type not listed, including nullable forms
        /// such as int?, falls through to the string icon.
        /// </summary>
        private static int GetImageIndex(Type s)
        {
            // char and every built-in integral type share the integer icon.
            if (s == typeof(int) || s == typeof(long) || s == typeof(char) || s == typeof(byte) || s == typeof(sbyte) || s == typeof(short) || s == typeof(ushort) || s == typeof(uint) || s == typeof(ulong))
            {
                return integerImageIndex;
            }
            if (s == typeof(float) || s == typeof(double))
            {
                return floatImageIndex;
            }
            if (s == typeof(decimal))
            {
                return decimalImageIndex;
            }
            // Date, date-with-offset and time-span values share one icon.
            if (s == typeof(DateTime) || s == typeof(DateTimeOffset) || s == typeof(TimeSpan))
            {
                return dateTimeImageIndex;
            }
            if (s == typeof(Variant) || s == typeof(JsonBase))
            {
                return variantImageIndex;
            }
            if (s == typeof(byte[]))
            {
                return binaryImageIndex;
            }
            if (s == typeof(bool))
            {
                return boolImageIndex;
            }
            if (s == typeof(DBNull))
            {
                return nullImageIndex;
            }
            return stringImageIndex;
        }


        public ParameterComboBox()
        {
            this.InitializeComponent();
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            FormattingEnabled = true;
            if (!DesignMode)
            {
                images.Images.Add(Res.GetImage(Resources.UiStrings.Mc()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.KZ()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.MD()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.Md()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.ME()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.Me()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.MF()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.Mf()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.aW()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.MG()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.Mg()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.aX()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.MH()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.ck()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.Cj()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.Kz()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.kA()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.Mh()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.MI()));
                images.Images.Add(Res.GetImage(Resources.UiStrings.ck()));

                // Each number is a position in the add order above. For example, 2 is the third
                // image added and 17 the eighteenth. Reordering or inserting Add calls would shift
                // the icon every type gets.
                stringImageIndex = 2;
                integerImageIndex = 3;
                floatImageIndex = 4;
                decimalImageIndex = 5;
                variantImageIndex = 6;
                dateTimeImageIndex = 7;
                binaryImageIndex = 17;
                boolImageIndex = 18;
                nullImageIndex = 19;
            }
        }
        /// <summary>
        /// Looks up a property whose name comes from a resource string, on the control's form or on
        /// the control itself when there is no form. If the property exists, its value is returned
        /// as an int. A missing property or any exception gives DrawUtils.ScreenDpi instead.
        /// </summary>
        private int GetDpi(Control control)
        {
            try
            {
                Form form = control.FindForm();
                if (form != null)
                {
                    control = form;
                }
                PropertyInfo property = control.GetType().GetProperty(Resources.UiStrings.Mb());
                if (property != null)
                {
                    // The unboxing cast throws if the value is not an int, and the catch below
                    // turns that into the fallback.
                    return (int)property.GetValue(control, null);
                }
            }
            catch
            {
            }
            return DrawUtils.ScreenDpi;
        }
        private float GetDpiScale(Control control)
        {
            // 96 DPI is scale 1; for example, 144 DPI gives 1.5.
            return (float)GetDpi(control) / 96f;
        }
        private int ScaleValue(Control control, int width)
        {
            // The result is truncated toward zero. At scale 1.5, 4 becomes 6 and 8 becomes 12.
            return (int)((double)width * (double)GetDpiScale(control));
        }

        private void DrawImageAndText(Control control, DrawItemEventArgs e, Image image, string text)
        {
            Graphics graphics = e.Graphics;
            // num is the text's leading inset; it stays 2 px when there is no image.
            int num = 2;

            if (image != null)
            {
                // The icon sits 4 scaled px from the leading edge, which is the right edge in
                // right-to-left, and is centred vertically.
                Rectangle rectangle = new Rectangle(
                    (control.RightToLeft == RightToLeft.Yes)
                        ? e.Bounds.Right - image.Width - ScaleValue(control, 4)
                        : e.Bounds.X + ScaleValue(control, 4),
                    e.Bounds.Y + (e.Bounds.Height - image.Height) / 2,
                    image.Width,
                    image.Height
                );
                graphics.DrawImage(image, rectangle);
                // The text inset is the icon width plus 8 scaled px. For example, a 16 px icon at
                // 144 DPI gives 16 + 12 = 28.
                num = image.Width + ScaleValue(control, 8);
            }

            // In right-to-left the text keeps the left edge and only its width shrinks, so the
            // inset is taken from the right side, where the icon is.
            Rectangle textBounds = new Rectangle(
                (control.RightToLeft == RightToLeft.Yes) ? e.Bounds.X : e.Bounds.X + num,
                e.Bounds.Y,
                e.Bounds.Width - num,
                e.Bounds.Height
            );

            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;

            if (control.RightToLeft == RightToLeft.Yes)
            {
                flags |= TextFormatFlags.RightToLeft | TextFormatFlags.Right;
            }

            TextRenderer.DrawText(graphics, text, e.Font, textBounds, e.ForeColor, flags);
        }
        public void SetCurrentReport(Report value) => CurrentReport = value;

        public Report CurrentReport
        {
            get
            {
                return report;
            }
            set
            {
                report = value;
                base.Items.Clear();
                // The placeholder is always first, even when report is null.
                base.Items.Add(0);
                if (report == null)
                {
                    return;
                }
                foreach (Parameter param in value.Dictionary.Parameters)
                {
                    base.Items.Add(param);
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
            {
                return;
            }
            // The placeholder is drawn with the null-type icon and a resource caption.
            int num = nullImageIndex;
            Parameter parameter = base.Items[e.Index] as Parameter;
            string text;
            if (parameter == null)
            {
                text = Res.Get(Resources.UiStrings.Ky());
            }
            else
            {
                text = parameter.Name;
                // The icon follows the parameter's DataType through GetImageIndex.
                num = GetImageIndex(parameter.DataType);
            }
            Image image = images.Images[num];
            DrawImageAndText(this, e, image, text);
        }

        public void SelectParameterByName(string s)
        {
            for (int i = 0; i < base.Items.Count; i++)
            {
                Parameter parameter = base.Items[i] as Parameter;
                if (parameter != null && parameter.Name == s)
                {
                    this.SelectedIndex = i;
                    return;
                }
            }
            // When no name matches, the placeholder is selected.
            SelectedIndex = 0;
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            images = new System.Windows.Forms.ImageList(components);
            SuspendLayout();
            images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            images.ImageSize = new System.Drawing.Size(16, 16);
            images.TransparentColor = System.Drawing.Color.Transparent;
            ResumeLayout(false);

        }
    }
}
