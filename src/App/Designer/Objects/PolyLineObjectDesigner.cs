/*
 * Connects a polyline report object to the designer canvas. It gives the object a display name, a
 * scaling routine, an edit mode and a context menu. Each instance owns one component, either
 * created new or wrapped from an existing object, and a PolyLineEditTool as its child painter.
 * Context-menu handlers are static: they walk from the clicked item to its owning menu and from
 * there to the DesignComponent. Any change to geometry or points is followed by ResetHitMask, so
 * hit testing matches what is drawn.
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
    internal class PolyLineObjectDesigner : DesignComponent
    {
        #region Public Methods
        public override string GetDisplayName()
        {
            return UiStrings.PolyLineTitle();
        }
        /// <summary>
        /// Casts the child painter to PolyLineEditTool. Both constructors assign one, so the cast
        /// holds unless childPainter is replaced later.
        /// </summary>
        public void ResetHitMask()
        {
            ((PolyLineEditTool)childPainter).ResetHitMask();
        }

        /// <summary>
        /// Multiplies the centre, every point, the position, the size and all border and shadow
        /// widths by the same factor dx. With dx = 2, a point at (10, 5) moves to (20, 10) and a
        /// 1-unit border becomes 2 units.
        /// </summary>
        public override void SetRotation(float dx)
        {
            if (component is PolyLineObject poly)
            {
                poly.CenterX *= dx;
                poly.CenterY *= dx;
                // Points are read from the clone, scaled, and written back into the live
                // collection at the same index, so the loop's reads never see values already
                // rewritten in that pass.
                PolyLineObject.PolyPointCollection arr = poly.Points.Clone();
                for (int i = 0; i < poly.Points.Count; i++)
                {
                    PolyLineObject.PolyPoint p = arr[i];
                    p.ScaleX(dx);
                    p.ScaleY(dx);
                    poly.Points[i] = p;
                }
                poly.Left *= dx;
                poly.Top *= dx;
                poly.Width *= dx;
                poly.Height *= dx;
                poly.Border.ShadowWidth *= dx;
                poly.Border.TopLine.Width *= dx;
                poly.Border.BottomLine.Width *= dx;
                poly.Border.LeftLine.Width *= dx;
                poly.Border.RightLine.Width *= dx;
                // Bounds are recalculated after the points and frame are scaled, so they come from
                // the new coordinates.
                poly.RecalculateBounds();
            }
            // Runs even when the component is not a PolyLineObject, so the hit mask is rebuilt
            // after every call.
            ResetHitMask();
        }

        /// <summary>
        /// Returns false only when the DontEdit restriction is set. It returns true even when the
        /// canvas is not a PolyLineEditTool and no editing starts.
        /// </summary>
        public override bool Edit()
        {
            if (((Base)component).HasRestriction(Restrictions.DontEdit))
                return false;
            PolyLineEditTool control = GetCanvas() as PolyLineEditTool;
            if (control != null)
            {
                control.StartEditing();
            }
            return true;
        }

        /// <summary>
        /// Reached from the context-menu edit item. Each failed lookup (sender, owning menu,
        /// component) ends the handler silently, and success routes to the target's Edit.
        /// </summary>
        private static void DrawAsPolygon_Click(object sender, EventArgs e)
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

        private static void EditPoints_Click(object sender, EventArgs e)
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

            using PolyLineBorderForm form = new PolyLineBorderForm(plugin);
            // The hit mask is reset only when the dialog is confirmed. A cancelled dialog leaves
            // it unchanged.
            if (form.ShowDialog(SnapHelper.GetOwnerWindow()) == DialogResult.OK)
            {
                ((PolyLineEditTool)plugin.GetCanvas()).ResetHitMask();
            }
        }

        public override ColumnMenu GetContextMenu()
        {
            ColumnMenu menu = base.GetContextMenu();
            // With several objects selected, only the Align entry is hidden, and none of the
            // polyline-specific entries are added or shown.
            if (GetBounds().GetSelectedObjects().Count > 1)
            {
                ToolStripItem[] items = menu.Items.Find(UiStrings.AlignMenuName(), true);
                if (items != null && items.Length != 0)
                {
                    items[0].Visible = false;
                }
                return menu;
            }

            // The generic edit entry is hidden so that only the polyline edit entry below appears
            // for this object.
            ToolStripItem[] itemHidden = menu.Items.Find(UiStrings.EditMenuName(), true);
            if (itemHidden != null && itemHidden.Length != 0)
            {
                itemHidden[0].Visible = false;
            }

            ToolStripItem[] itemdap = menu.Items.Find(UiStrings.PolyLineEditMenuName(), true);
            // Items are looked up by name, children included. A menu that already holds the entry
            // has it re-enabled and shown rather than duplicated. When both entries are new, they
            // end up at positions 0 and 1.
            if (itemdap == null || itemdap.Length == 0)
            {
                NestedToolStripMenuItem item = new NestedToolStripMenuItem();
                item.Name = UiStrings.PolyLineEditMenuName();
                item.Text = UiStrings.EditMenuText();
                item.Image = (System.Drawing.Image)FastReport.Utils.Res.GetImage(UiStrings.EditMenuImage());
                item.Click += new EventHandler(DrawAsPolygon_Click);
                item.Enabled = !((Base)component).HasRestriction(Restrictions.DontEdit);
                menu.Items.Insert(0, item);
            }
            else
            {
                itemdap[0].Enabled = !((Base)component).HasRestriction(Restrictions.DontEdit);
                itemdap[0].Visible = true;
            }

            ToolStripItem[] itemEP = menu.Items.Find(UiStrings.EditPointsMenuName(), true);
            if (itemEP == null || itemEP.Length == 0)
            {
                NestedToolStripMenuItem item = new NestedToolStripMenuItem();
                item.Name = UiStrings.EditPointsMenuName();
                item.Text = UiStrings.PropertiesMenuText();
                item.Image = (System.Drawing.Image)FastReport.Utils.Res.GetImage(UiStrings.PropertiesMenuImage());
                item.Click += new EventHandler(EditPoints_Click);
                item.Enabled = !((Base)component).HasRestriction(Restrictions.DontEdit);
                menu.Items.Insert(1, item);
            }
            else
            {
                itemEP[0].Enabled = !((Base)component).HasRestriction(Restrictions.DontEdit);
                itemEP[0].Visible = true;
            }

            return menu;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a fresh PolyLineObject with a PolyLineEditTool painter that is not in edit mode.
        /// </summary>
        public PolyLineObjectDesigner(IDesignObject newDesignerPlugin)
            :
            base(newDesignerPlugin)
        {
            component = new PolyLineObject();
            childPainter = new PolyLineEditTool(this, false);
            // With a null plugin, the new object keeps no parent and no generated unique name.
            if (newDesignerPlugin != null)
            {
                ((Base)component).Parent = (Base)newDesignerPlugin.GetComponent();
                ((Base)component).CreateUniqueName();
            }
        }

        /// <summary>
        /// Wraps an existing polyline and builds its hit mask at once, so hit testing works before
        /// any edit.
        /// </summary>
        public PolyLineObjectDesigner(IDesignObject newDesignerPlugin, PolyLineObject newPolyLine)
            : base(newDesignerPlugin)
        {
            component = newPolyLine;
            childPainter = new PolyLineEditTool(this, false);
            ResetHitMask();
        }
        #endregion
    }

}
