/*
 * Connects a shape report object to the designer canvas, with a ShapeSelectionTool as its child
 * painter. Editing opens a modal ShapeEditorDialog, and confirming it rebuilds the hit mask. The
 * context menu adds or re-enables a single shape edit entry, unless several objects are selected.
 * The static click handler finds the target component through the menu that owns the clicked item.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using FastReport;
using FastReport.Utils;
using App.Connections;
using App.Designer;
using App.Export;
using Resources;

namespace App.Designer.Objects
{
    internal class ShapeObjectDesigner : DesignComponent
    {
        #region Public Methods

        public override string GetDisplayName()
        {
            return UiStrings.ShapeTitle();
        }

        public void ResetHitMask()
        {
            ((ShapeSelectionTool)childPainter).ResetHitMask();
        }

        /// <summary>
        /// Returns true whether the dialog was confirmed or cancelled. The hit mask is rebuilt only
        /// on OK, since only then may the shape have changed.
        /// </summary>
        public override bool Edit()
        {
            using ShapeEditorDialog form = new ShapeEditorDialog(this);
            if (form.ShowDialog(SnapHelper.GetOwnerWindow()) == DialogResult.OK)
            {
                ResetHitMask();
            }
            return true;
        }

        /// <summary>
        /// Each failed lookup from item to menu to component ends the handler without action.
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

        public override ColumnMenu GetContextMenu()
        {
            ColumnMenu menu = base.GetContextMenu();
            // With several objects selected, only Align is hidden, and the shape edit entry is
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

            ToolStripItem[] itemEdit = menu.Items.Find(UiStrings.ShapeEditMenuName(), true);
            // An existing entry with this name is reused, with its Enabled flag refreshed from the
            // DontEdit restriction. Otherwise a new entry is inserted at the top of the menu.
            if (itemEdit == null || itemEdit.Length == 0)
            {
                NestedToolStripMenuItem item = new NestedToolStripMenuItem();
                item.Name = UiStrings.ShapeEditMenuName();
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

            return menu;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// With a null plugin, the new ShapeObject gets no parent and no unique name.
        /// </summary>
        public ShapeObjectDesigner(IDesignObject newDesignerPlugin)
            :
            base(newDesignerPlugin)
        {
            component = new ShapeObject();
            childPainter = new ShapeSelectionTool(this);
            if (newDesignerPlugin != null)
            {
                ((Base)component).Parent = (Base)newDesignerPlugin.GetComponent();
                ((Base)component).CreateUniqueName();
            }
        }

        /// <summary>
        /// The hit mask is built immediately so the wrapped shape can be hit-tested right away.
        /// </summary>
        public ShapeObjectDesigner(IDesignObject newDesignerPlugin, ShapeObject newShape)
            : base(newDesignerPlugin)
        {
            component = newShape;
            childPainter = new ShapeSelectionTool(this);
            ResetHitMask();
        }
        #endregion
    }
}
