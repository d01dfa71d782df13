/*
 * Registers a tool that creates a cellular text object by dragging on the current band. The
 * constructor adds a checkable toolbar button and a Tools menu entry. Both of them select this
 * instance through SnapHelper.SelectTool. The base class's drag handling then calls TryCreate with
 * the normalized rectangle.
 */
using App.Connections;
using App.Designer;
using App.Designer.Objects;
using App.Export;
using FastReport;
using FastReport.Utils;
using Resources;
using System.Drawing;
using System.Windows.Forms;

namespace ColumnDesigner
{
    internal class CellularTextTool : DrawingToolBase
    {
        public CellularTextTool()
        {
            TaggedToolStripButton button = new TaggedToolStripButton();
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            button.Image = (Image)Res.GetImage(UiStrings.aAF());
            button.ImageScaling = ToolStripItemImageScaling.None;
            // Name and Text come from GetHelpText, so the toolbar button and menu item are told
            // apart from other tools' entries only by their help text.
            button.Name = UiStrings.BV() + this.GetHelpText();
            button.Size = new Size(34, 36);
            button.Text = this.GetHelpText();
            button.Click += new System.EventHandler(this.OnToolClick);
            button.CheckOnClick = true;
            // The tag holds this tool instance, linking the button back to it.
            button.SetTagValue((object)this);
            button.Checked = false;
            SnapHelper.GetToolStrip().Items.Add((ToolStripItem)button);
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Name = UiStrings.wW() + this.GetHelpText();
            menuItem.Image = (Image)Res.GetImage(UiStrings.adD());
            menuItem.Text = this.GetHelpText();
            menuItem.Click += new System.EventHandler(this.OnToolClick);
            ((ToolStripDropDownItem)SnapHelper.GetToolsMenuItem()).DropDownItems.Add((ToolStripItem)menuItem);
        }

        private void OnToolClick(object sender, System.EventArgs args)
        {
            SnapHelper.SelectTool(this);
        }

        protected override bool TryCreate(float left, float top, float width, float height)
        {
            DesignSurface surface = SnapHelper.GetActiveSurface();
            if (surface == null)
                return false;
            BandNode band = surface.GetCurrentBand();
            // The design item is built with the current band as its parent; BeginInteraction
            // already required that band to exist.
            CellularTextDesignItem item = new CellularTextDesignItem((IDesignObject)band);
            CellularTextObject component = (CellularTextObject)item.GetComponent();
            // The minimum size is applied before the bounds are copied, so the component receives
            // the possibly enlarged width and height.
            this.ApplyMinimumSize((IReportComponent)item, ref left, ref top, ref width, ref height);
            component.Left = left;
            component.Top = top;
            component.Width = width;
            component.Height = height;
            // The angle follows the surface rotation through GetAngle.
            component.Angle = DrawingToolBase.GetAngle();
            // Adds the item to the band and marks the surface modified; once a surface exists the
            // result is always true.
            band.AddObject((IReportComponent)item, false, true);
            surface.SetModified(UiStrings.@add());
            return true;
        }

        public override string GetHelpText()
        {
            return UiStrings.adE();
        }
    }
}
