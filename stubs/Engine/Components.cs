// Stand-in for the report engine (components, borders, fills, hyperlinks, enums), written from the designer's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FastReport.Utils;

namespace FastReport
{
    public enum HorzAlign
    {
        Left,
        Center,
        Right,
        Justify
    }

    public enum VertAlign
    {
        Top,
        Center,
        Bottom
    }

    public enum AutoShrinkMode
    {
        None,
        FontSize,
        FontWidth
    }

    public enum ImageAlign
    {
        None,
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        Center,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public enum ShapeKind
    {
        Rectangle,
        RoundRectangle,
        Ellipse,
        Triangle,
        Diamond
    }

    public enum SortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum PageRange
    {
        All,
        Current,
        PageNumbers
    }

    public enum LineStyle
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        Double
    }

    [Flags]
    public enum BorderLines
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        All = 15
    }

    public enum HyperlinkKind
    {
        URL,
        PageNumber,
        Bookmark,
        DetailReport,
        DetailPage,
        Custom
    }

    /// A value of any type (only its type is named by the designer).
    public struct Variant
    {
        /// <summary>
        /// Only the value is held here, while the library's Variant also converts implicitly to and
        /// from common value types.
        /// </summary>
        public object Value;

        public Variant(object value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }

    /// Cache of drawing objects handed to Draw.
    public class GraphicCache : IDisposable
    {
        /// <summary>
        /// Nothing is cached here, so Dispose has nothing to free, while the library's cache keeps
        /// pens, brushes and fonts and disposes them.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class BorderLine
    {
        public BorderLine()
        {
            Color = Color.Black;
            Width = 1;
        }

        public Color Color { get; set; }

        public float Width { get; set; }

        public LineStyle Style { get; set; }

        internal Pen CreatePen(float scale)
        {
            Pen pen = new Pen(Color, Math.Max(1, Width * scale));
            pen.DashStyle = DrawUtils.GetDashStyle(Style);
            return pen;
        }
    }

    /// Shown in property grids with its own properties, so a line's width, colour and style can be set there.
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Border
    {
        private readonly BorderLine leftLine = new BorderLine();
        private readonly BorderLine topLine = new BorderLine();
        private readonly BorderLine rightLine = new BorderLine();
        private readonly BorderLine bottomLine = new BorderLine();

        public Border()
        {
            ShadowWidth = 4;
            ShadowColor = Color.Black;
        }

        public BorderLines Lines { get; set; }

        public bool Shadow { get; set; }

        public float ShadowWidth { get; set; }

        public Color ShadowColor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color Color
        {
            get { return topLine.Color; }
            set { leftLine.Color = topLine.Color = rightLine.Color = bottomLine.Color = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float Width
        {
            get { return topLine.Width; }
            set { leftLine.Width = topLine.Width = rightLine.Width = bottomLine.Width = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LineStyle Style
        {
            get { return topLine.Style; }
            set { leftLine.Style = topLine.Style = rightLine.Style = bottomLine.Style = value; }
        }

        public BorderLine LeftLine
        {
            get { return leftLine; }
        }

        public BorderLine TopLine
        {
            get { return topLine; }
        }

        public BorderLine RightLine
        {
            get { return rightLine; }
        }

        public BorderLine BottomLine
        {
            get { return bottomLine; }
        }

        public Border Clone()
        {
            return (Border)Serializer.CloneValue(this);
        }

        public void Assign(Border source)
        {
            Serializer.CopyProperties(source, this);
        }

        /// Draws the shadow and the chosen lines around a rectangle already scaled.
        public void Draw(FRPaintEventArgs e, RectangleF rect)
        {
            Graphics g = e.Graphics;
            if (Shadow)
            {
                float sw = ShadowWidth * e.ScaleX;
                using (Brush b = new SolidBrush(ShadowColor))
                {
                    g.FillRectangle(b, rect.Left + sw, rect.Bottom, rect.Width, sw);
                    g.FillRectangle(b, rect.Right, rect.Top + sw, sw, rect.Height);
                }
            }
            if ((Lines & BorderLines.Left) != 0)
                DrawLine(g, leftLine, e.ScaleX, rect.Left, rect.Top, rect.Left, rect.Bottom);
            if ((Lines & BorderLines.Right) != 0)
                DrawLine(g, rightLine, e.ScaleX, rect.Right, rect.Top, rect.Right, rect.Bottom);
            if ((Lines & BorderLines.Top) != 0)
                DrawLine(g, topLine, e.ScaleY, rect.Left, rect.Top, rect.Right, rect.Top);
            if ((Lines & BorderLines.Bottom) != 0)
                DrawLine(g, bottomLine, e.ScaleY, rect.Left, rect.Bottom, rect.Right, rect.Bottom);
        }

        private static void DrawLine(Graphics g, BorderLine line, float scale, float x1, float y1, float x2, float y2)
        {
            using (Pen pen = line.CreatePen(scale))
                g.DrawLine(pen, x1, y1, x2, y2);
        }
    }

    public abstract class FillBase
    {
        public FillBase Clone()
        {
            return (FillBase)Serializer.CloneValue(this);
        }

        public abstract Brush CreateBrush(RectangleF rect);

        public virtual void Draw(FRPaintEventArgs e, RectangleF rect)
        {
            using (Brush b = CreateBrush(rect))
                e.Graphics.FillRectangle(b, rect);
        }
    }

    public class SolidFill : FillBase
    {
        public SolidFill()
        {
            Color = Color.Transparent;
        }

        public SolidFill(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public override Brush CreateBrush(RectangleF rect)
        {
            return new SolidBrush(Color);
        }

        public override void Draw(FRPaintEventArgs e, RectangleF rect)
        {
            if (Color.A != 0)
                base.Draw(e, rect);
        }
    }

    public class Hyperlink
    {
        public Hyperlink()
        {
            Value = "";
            Expression = "";
            DetailPageName = "";
            DetailReportName = "";
            ReportParameter = "";
        }

        public HyperlinkKind Kind { get; set; }

        public string Value { get; set; }

        public string Expression { get; set; }

        public bool OpenLinkInNewTab { get; set; }

        public string DetailPageName { get; set; }

        public string DetailReportName { get; set; }

        public string ReportParameter { get; set; }

        public void Assign(Hyperlink source)
        {
            Serializer.CopyProperties(source, this);
        }
    }

    /// A highlight condition of a text object.
    public class HighlightCondition
    {
        public HighlightCondition()
        {
            Expression = "";
            ApplyTextFill = true;
            TextFill = new SolidFill(Color.Red);
            Fill = new SolidFill();
        }

        public string Expression { get; set; }

        public bool ApplyFill { get; set; }

        public FillBase Fill { get; set; }

        public bool ApplyTextFill { get; set; }

        public FillBase TextFill { get; set; }
    }

    public class ConditionCollection : IEnumerable<HighlightCondition>
    {
        private readonly List<HighlightCondition> list = new List<HighlightCondition>();

        public int Count
        {
            get { return list.Count; }
        }

        public HighlightCondition this[int index]
        {
            get { return list[index]; }
        }

        public void Add(HighlightCondition value)
        {
            list.Add(value);
        }

        public void Remove(HighlightCondition value)
        {
            list.Remove(value);
        }

        public void Clear()
        {
            list.Clear();
        }

        /// Makes this collection a copy of another one.
        public void Assign(ConditionCollection source)
        {
            list.Clear();
            if (source == null)
                return;
            foreach (HighlightCondition c in source)
                list.Add((HighlightCondition)Serializer.CloneValue(c));
        }

        public IEnumerator<HighlightCondition> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// A named set of visual properties (only whether it applies a fill is read).
    public class Style
    {
        public bool ApplyFill { get; set; }
    }

    public class ComponentBase : Base
    {
        public virtual float Left { get; set; }

        public virtual float Top { get; set; }

        public virtual float Width { get; set; }

        public virtual float Height { get; set; }

        [Browsable(false)]
        public virtual float AbsLeft
        {
            get
            {
                ComponentBase p = Parent as ComponentBase;
                return (p != null ? p.AbsLeft : 0) + Left;
            }
        }

        [Browsable(false)]
        public virtual float AbsTop
        {
            get
            {
                ComponentBase p = Parent as ComponentBase;
                return (p != null ? p.AbsTop : 0) + Top;
            }
        }

        [Browsable(false)]
        public PageBase Page
        {
            get
            {
                for (Base b = Parent; b != null; b = b.Parent)
                {
                    if (b is PageBase)
                        return (PageBase)b;
                }
                return null;
            }
        }

        /// The absolute bounds multiplied by the scale of the paint arguments.
        protected RectangleF GetScaledBounds(FRPaintEventArgs e)
        {
            return new RectangleF(AbsLeft * e.ScaleX, AbsTop * e.ScaleY, Width * e.ScaleX, Height * e.ScaleY);
        }

        public void Assign(ComponentBase source)
        {
            base.Assign(source);
        }

        public virtual void Draw(FRPaintEventArgs e)
        {
        }
    }

    public class ReportComponentBase : ComponentBase
    {
        private Border border = new Border();
        private FillBase fill = new SolidFill();
        private readonly Hyperlink hyperlink = new Hyperlink();

        public ReportComponentBase()
        {
            Visible = true;
            Printable = true;
            Exportable = true;
            VisibleExpression = "";
            PrintableExpression = "";
            ExportableExpression = "";
            Tag = "";
            Anchor = AnchorStyles.Left | AnchorStyles.Top;
        }

        public Border Border
        {
            get { return border; }
            set { border = value ?? new Border(); }
        }

        public FillBase Fill
        {
            get { return fill; }
            set { fill = value ?? new SolidFill(); }
        }

        public Hyperlink Hyperlink
        {
            get { return hyperlink; }
        }

        public bool Visible { get; set; }

        public string VisibleExpression { get; set; }

        public bool Printable { get; set; }

        public string PrintableExpression { get; set; }

        public bool Exportable { get; set; }

        public string ExportableExpression { get; set; }

        public string Tag { get; set; }

        public AnchorStyles Anchor { get; set; }

        public DockStyle Dock { get; set; }

        /// A docked object takes the side of its parent it docks to (all of it for Fill); its own
        /// position and size count only where the dock leaves them free.
        public override float Left
        {
            get { return DockParent == null ? base.Left : Dock == DockStyle.Right ? DockParent.Width - Width : 0; }
            set { base.Left = value; }
        }

        public override float Top
        {
            get { return DockParent == null ? base.Top : Dock == DockStyle.Bottom ? DockParent.Height - Height : 0; }
            set { base.Top = value; }
        }

        public override float Width
        {
            get { return DockParent != null && Dock != DockStyle.Left && Dock != DockStyle.Right ? DockParent.Width : base.Width; }
            set { base.Width = value; }
        }

        public override float Height
        {
            get { return DockParent != null && Dock != DockStyle.Top && Dock != DockStyle.Bottom ? DockParent.Height : base.Height; }
            set { base.Height = value; }
        }

        private ComponentBase DockParent
        {
            get { return Dock == DockStyle.None ? null : Parent as ComponentBase; }
        }

        public bool CanGrow { get; set; }

        public bool CanShrink { get; set; }

        public bool GrowToBottom { get; set; }

        /// Position in the parent's object list: 0 is the back, a large value the front.
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ZOrder
        {
            get
            {
                ObjectCollection list = ParentObjects;
                return list != null ? list.IndexOf(this) : 0;
            }
            set
            {
                ObjectCollection list = ParentObjects;
                if (list != null)
                    list.MoveInternal(this, value);
            }
        }

        private ObjectCollection ParentObjects
        {
            get
            {
                if (Parent is BandBase)
                    return ((BandBase)Parent).Objects;
                if (Parent is ContainerObject)
                    return ((ContainerObject)Parent).Objects;
                return null;
            }
        }

        public void DrawBackground(FRPaintEventArgs e)
        {
            fill.Draw(e, GetScaledBounds(e));
        }

        public void DrawBorder(FRPaintEventArgs e)
        {
            border.Draw(e, GetScaledBounds(e));
        }

        public override void Draw(FRPaintEventArgs e)
        {
            DrawBackground(e);
            DrawBorder(e);
        }
    }

    public class BreakableComponent : ReportComponentBase
    {
        public bool CanBreak { get; set; }
    }
}
