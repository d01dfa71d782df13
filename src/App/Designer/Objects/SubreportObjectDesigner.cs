/*
 * Connects a subreport object to the designer canvas, with a plain rectangle selection tool as its
 * painter. Editing does not open a dialog. It searches the parent's page adapters for the one that
 * wraps the subreport's page and makes it the current page. A properties entry opens a
 * SubreportEditorForm instead. The context menu hides the generic edit entry and adds or
 * re-enables these two entries, unless several objects are selected.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;
using App.Connections;
using App.Designer;
using App.Export;
using Resources;

namespace App.Designer.Objects
{
    internal class SubreportObjectDesigner : DesignComponent
    {
        #region Public Methods

        public override string GetDisplayName()
        {
            return UiStrings.SubreportTitle();
        }
        /// <summary>
        /// Returns false if the component is not a SubreportObject or if no adapter's component is
        /// the subreport's ReportPage. It returns true as soon as the first matching adapter
        /// becomes the current page.
        /// </summary>
        public override bool Edit()
        {
            if (!(component is SubreportObject sub)) return false;
            // Compares by reference against each page adapter of the parent's bounds, in their
            // enumeration order.
            foreach (ReportPageAdapter item in GetParent().GetBounds().GetPageAdapters())
            {
                if (item.GetComponent() == sub.ReportPage)
                {
                    GetParent().GetBounds().SetCurrentPage(item);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each failed lookup from item to menu to component ends the handler silently, and success
        /// switches to the subreport's page via Edit.
        /// </summary>
        private static void Edit_Click(object sender, EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;
            if (item == null)
                return;
            ColumnMenu menu = item.FindOwnerHost();
            if (menu == null)
                return;
            DesignComponent plugin = menu.GetComponent() as DesignComponent;
            if (plugin == null)
                return;
            plugin.Edit();
        }

        /// <summary>
        /// Uses the same item, menu and component lookup as the edit handler, then shows the
        /// properties form modally. The dialog result is not used afterwards.
        /// </summary>
        private static void Properties_Click(object sender, EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;
            if (item == null)
                return;
            ColumnMenu menu = item.FindOwnerHost();
            if (menu == null)
                return;
            DesignComponent plugin = menu.GetComponent() as DesignComponent;
            if (plugin == null)
                return;

            using SubreportEditorForm form = new SubreportEditorForm(plugin);
            form.ShowDialog(SnapHelper.GetOwnerWindow());
        }

        public override ColumnMenu GetContextMenu()
        {
            ColumnMenu menu = base.GetContextMenu();
            // With several objects selected, only Align is hidden, and the subreport entries are
            // neither added nor shown.
            if (GetBounds().GetSelectedObjects().Count > 1)
            {
                ToolStripItem[] items = menu.Items.Find(UiStrings.AlignMenuName(), true);
                if (items != null && items.Length != 0)
                {
                    items[0].Visible = false;
                }
                return menu;
            }

            // The generic edit entry is hidden so that the subreport edit entry takes its place.
            ToolStripItem[] itemHidden = menu.Items.Find(UiStrings.EditMenuName(), true);
            if (itemHidden != null && itemHidden.Length != 0)
            {
                itemHidden[0].Visible = false;
            }

            ToolStripItem[] itemEdit = menu.Items.Find(UiStrings.SubreportEditMenuName(), true);
            // Entries are matched by name, children included. Found entries are re-enabled and
            // shown. New ones go to positions 0 and 1, so when both are new, Edit comes before
            // Properties.
            if (itemEdit == null || itemEdit.Length == 0)
            {
                NestedToolStripMenuItem item = new NestedToolStripMenuItem();
                item.Name = UiStrings.SubreportEditMenuName();
                item.Text = UiStrings.EditMenuText();
                item.Image = (System.Drawing.Image)FastReport.Utils.Res.GetImage(UiStrings.EditMenuImage());
                item.Click += new EventHandler(Edit_Click);
                item.Enabled = !((Base)component).HasRestriction(Restrictions.DontEdit);
                menu.Items.Insert(0, item);
            }
            else
            {
                itemEdit[0].Enabled = !((Base)component).HasRestriction(Restrictions.DontEdit);
                itemEdit[0].Visible = true;
            }

            ToolStripItem[] itemProps = menu.Items.Find(UiStrings.SubreportPropertiesMenuName(), true);
            if (itemProps == null || itemProps.Length == 0)
            {
                NestedToolStripMenuItem item = new NestedToolStripMenuItem();
                item.Name = UiStrings.SubreportPropertiesMenuName();
                item.Text = UiStrings.PropertiesMenuText();
                item.Image = (System.Drawing.Image)FastReport.Utils.Res.GetImage(UiStrings.PropertiesMenuImage());
                item.Click += new EventHandler(Properties_Click);
                item.Enabled = !((Base)component).HasRestriction(Restrictions.DontEdit);
                menu.Items.Insert(1, item);
            }
            else
            {
                itemProps[0].Enabled = !((Base)component).HasRestriction(Restrictions.DontEdit);
                itemProps[0].Visible = true;
            }

            return menu;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// With a null plugin, the new SubreportObject gets no parent and no unique name.
        /// </summary>
        public SubreportObjectDesigner(IDesignObject newDesignerPlugin)
            :
            base(newDesignerPlugin)
        {
            component = new SubreportObject();
            childPainter = new RectangleSelectionTool(this);
            if (newDesignerPlugin != null)
            {
                ((Base)component).Parent = (Base)newDesignerPlugin.GetComponent();
                ((Base)component).CreateUniqueName();
            }
        }

        /// <summary>
        /// Wraps an existing subreport. The rectangle selection tool gets no hit-mask reset here.
        /// </summary>
        public SubreportObjectDesigner(IDesignObject newDesignerPlugin, SubreportObject newSubReport)
            : base(newDesignerPlugin)
        {
            component = newSubReport;
            childPainter = new RectangleSelectionTool(this);
        }
        #endregion
    }
}
