/*
 * Registers a tool that creates a container object by dragging on the current band. The
 * constructor adds a checkable toolbar button and a Tools menu entry. Both select this instance
 * through SnapHelper.SelectTool. When the drag ends, the base class passes the normalized
 * rectangle to TryCreate.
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
    internal class ContainerTool : DrawingToolBase
    {
        public ContainerTool()
        {
            TaggedToolStripButton button = new TaggedToolStripButton();
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            button.Image = (Image)Res.GetImage(UiStrings.adG());
            button.ImageScaling = ToolStripItemImageScaling.None;
            // The button's Name is a UiStrings prefix followed by the help text, which is also
            // used as its Text.
            button.Name = UiStrings.BV() + this.GetHelpText();
            button.Size = new Size(34, 36);
            button.Text = this.GetHelpText();
            button.Click += new System.EventHandler(this.OnToolClick);
            button.CheckOnClick = true;
            // The tag links the toolbar button back to this tool instance.
            button.SetTagValue((object)this);
            button.Checked = false;
            SnapHelper.GetToolStrip().Items.Add((ToolStripItem)button);
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Name = UiStrings.wW() + this.GetHelpText();
            menuItem.Image = (Image)Res.GetImage(UiStrings.adg());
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
            // The item is parented to the current band, which must exist for a drag to have
            // started.
            ContainerDesignItem item = new ContainerDesignItem((IDesignObject)band);
            ContainerObject component = (ContainerObject)item.GetComponent();
            // The minimum size is applied first, so the component gets the adjusted width and
            // height.
            this.ApplyMinimumSize((IReportComponent)item, ref left, ref top, ref width, ref height);
            component.Left = left;
            component.Top = top;
            component.Width = width;
            component.Height = height;
            band.AddObject((IReportComponent)item, false, true);
            surface.SetModified(UiStrings.adH());
            // NotifyChanged runs here, and the true result makes EndInteraction call it a second
            // time after the same drag.
            SnapHelper.NotifyChanged();
            // No angle is set, so the container keeps its default orientation.
            return true;
        }

        public override string GetHelpText()
        {
            return UiStrings.adh();
        }
    }
}
