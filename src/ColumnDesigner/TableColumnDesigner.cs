/*
 * Gives one table column its design-time behaviour: it draws a translucent highlight over the
 * column when selected, scales the column's width, opens an editor dialog, and builds the column's
 * right-click menu. GetContextMenu starts from the base menu, hides eight general entries, and
 * adds edit, insert, delete and autosize entries through AddMenuItems and AddMenuItemAt. Each
 * entry is reused by name when it is already present. The click handlers are static, so they find
 * the column designer again by walking from the clicked item to its ColumnMenu and that menu's
 * owner. They then act through the owning TableDesigner or the design surface.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FastReport.Table;
using FastReport;
using FastReport.Utils;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using App.Designer;
using App.Designer.Objects;
using App.Export;
using App.Connections;
using Resources;

namespace ColumnDesigner
{
    internal class TableColumnDesigner : DesignComponent
    {
        /// <summary>
        /// Surface taken from the owner once, at construction.
        /// </summary>
        private DesignSurface surface;

        /// <summary>
        /// Stores the column as the designed component, attaches a ChildSelectionTool bound to this
        /// designer, and caches the owner's surface.
        /// </summary>
        public TableColumnDesigner(IDesignObject owner, FastReport.Table.TableColumn column)
          : base(owner)
        {
            this.component = column;
            childPainter = new ChildSelectionTool(this);
            this.surface = owner.GetBounds();
        }

        /// <summary>
        /// Columns are excluded from printing, so this always returns false.
        /// </summary>
        public override bool IsPrintable()
        {
            return false;
        }


        /// <summary>
        /// Paints the selection highlight only when this column is the single selected object or is
        /// part of a multi-selection; otherwise nothing is drawn.
        /// </summary>
        public override void Render(Matrix matrix, Graphics graphics)
        {
            DesignSurface designSurface = this.GetBounds();
            TableDesigner table = this.GetParent() as TableDesigner;
            float left = component.Left;
            float top = component.Top;
            float width = component.Width;
            // The height comes from the parent table rather than the column, so the highlight
            // covers the column's whole vertical extent in the table.
            float height = (float)(table.GetComponent().Height);
            System.Drawing.PointF[] points = new System.Drawing.PointF[]
            {
                new System.Drawing.PointF(left, top),
                new System.Drawing.PointF(left + 1, top + 1)
            };
            // Two points one unit apart are transformed so that their difference gives the
            // matrix's per-unit scale with translation cancelled out. For example, with a uniform
            // scale of 2, scaleX and scaleY are both 2.
            matrix.TransformPoints(points);
            float scaleX = (points[1].X - points[0].X);
            float scaleY = (points[1].Y - points[0].Y);
            System.Collections.ObjectModel.ReadOnlyCollection<IReportComponent> selection = designSurface.GetSelectedObjects();
            if ((designSurface.GetSelectedObject() == this) || (selection.Contains(this)))
            {
                System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(128, 0, 0, 128));
                // The fill is navy at alpha 128, so the cells stay visible underneath. Coordinates
                // are scaled and then truncated to int; a column 50 wide at scale 2 fills 100
                // pixels.
                graphics.FillRectangle(brush, (int)(left * scaleX), (int)(top * scaleY), (int)(width * scaleX), (int)(height * scaleY));
            }
        }

        public override string GetDisplayName()
        {
            return UiStrings.aDO();
        }

        /// <summary>
        /// Scales only the column's width; height and position are unchanged. Width 40 with scale
        /// 1.5 becomes 60. Components that are not a TableColumn are ignored.
        /// </summary>
        public override void SetRotation(float scale)
        {
            TableColumn column = component as TableColumn;
            if (column != null) column.Width = column.Width * scale;
        }

        /// <summary>
        /// Each handler returns silently if any step of the item to menu to owner chain fails a
        /// cast. This makes a click on an item outside a ColumnMenu a no-op.
        /// </summary>
        private static void OnInsertBeforeClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;
            if (item == null) return;
            ColumnMenu menu = item.FindOwnerHost() as ColumnMenu;
            if (menu == null) return;
            DesignComponent designComponent = menu.GetOwner() as DesignComponent;
            if (designComponent == null) return;
            TableDesigner table = TableDesigner.FromChild(designComponent as IReportComponent);
            if (table != null)
            {
                // The surface is relaid out, redrawn and marked modified only when InsertColumn
                // returns true.
                if (table.InsertColumn(designComponent as IReportComponent, false))
                {
                    table.GetSurface().UpdateLayout();
                    table.GetSurface().Redraw();
                    table.GetSurface().SetModified(UiStrings.aDo());
                }
            }
        }

        /// <summary>
        /// Differs from OnInsertBeforeClick only in passing true to InsertColumn and in the string
        /// given to SetModified.
        /// </summary>
        private static void OnInsertAfterClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;
            if (item == null) return;
            ColumnMenu menu = item.FindOwnerHost() as ColumnMenu;
            if (menu == null) return;
            DesignComponent designComponent = menu.GetOwner() as DesignComponent;
            if (designComponent == null) return;
            TableDesigner table = TableDesigner.FromChild(designComponent as IReportComponent);
            if (table != null)
            {
                if (table.InsertColumn(designComponent as IReportComponent, true))
                {
                    table.GetSurface().UpdateLayout();
                    table.GetSurface().Redraw();
                    table.GetSurface().SetModified(UiStrings.acp());
                }
            }
        }

        private static void OnDeleteClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;
            if (item == null) return;
            ColumnMenu menu = item.FindOwnerHost() as ColumnMenu;
            if (menu == null) return;
            DesignComponent designComponent = menu.GetOwner() as DesignComponent;
            if (designComponent == null) return;
            // Acts on the surface's current selection rather than on this column alone, so every
            // selected object is affected.
            designComponent.GetBounds().DeleteSelection();
        }

        private static void OnAutoSizeClick(object sender, System.EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;
            if (item == null) return;
            ColumnMenu menu = item.FindOwnerHost() as ColumnMenu;
            if (menu == null) return;
            DesignComponent designComponent = menu.GetOwner() as DesignComponent;
            if (designComponent == null) return;
            // Passes the opposite of the item's Checked state. GetContextMenu sets Checked from
            // the column's AutoSize, so a click flips the current setting.
            designComponent.GetBounds().SetAutoSize(!((NestedToolStripMenuItem)sender).Checked);
        }

        /// <summary>
        /// Shows the editor modally, owned by the active form, and returns true whatever the dialog
        /// result is.
        /// </summary>
        public override bool Edit()
        {
            using (TableColumnEditorForm form = new TableColumnEditorForm(this))
                form.ShowDialog(SnapHelper.GetActiveForm());
            return true;
        }

        private static void OnEditClick(object sender, EventArgs e)
        {
            NestedToolStripMenuItem item = sender as NestedToolStripMenuItem;
            if (item == null) return;
            ColumnMenu menu = item.FindOwnerHost() as ColumnMenu;
            if (menu == null) return;
            DesignComponent designComponent = menu.GetOwner() as DesignComponent;
            if (designComponent == null) return;
            designComponent.Edit();
        }

        public void AddMenuItems(System.Windows.Forms.ToolStripItemCollection items, string prefix)
        {
            TableDesigner table = this.GetParent() as TableDesigner;

            // Find-or-create: the search does not descend into submenus. An existing item is
            // re-enabled and shown again, so a reused menu never gets a duplicate entry.
            ToolStripItem[] beforeItems = items.Find(prefix + UiStrings.aDP(), false);
            if (beforeItems == null || beforeItems.Length == 0)
            {
                NestedToolStripMenuItem beforeItem = new NestedToolStripMenuItem();
                beforeItem.Name = prefix + UiStrings.aDP();
                beforeItem.Text = UiStrings.aDp();
                beforeItem.Image = Res.GetImage(UiStrings.acO());
                beforeItem.Click += new EventHandler(OnInsertBeforeClick);
                // Both insert entries are disabled when the parent table has DontModify; the
                // column's own restrictions are not checked here.
                beforeItem.Enabled = !table.GetComponent().HasRestriction(Restrictions.DontModify);
                items.Insert(0, beforeItem);
            }
            else
            {
                beforeItems[0].Enabled = !table.GetComponent().HasRestriction(Restrictions.DontModify);
                beforeItems[0].Visible = true;
            }

            ToolStripItem[] afterItems = items.Find(prefix + UiStrings.aDQ(), false);
            if (afterItems == null || afterItems.Length == 0)
            {
                NestedToolStripMenuItem afterItem = new NestedToolStripMenuItem();
                afterItem.Name = prefix + UiStrings.aDQ();
                afterItem.Text = UiStrings.aDq();
                afterItem.Image = Res.GetImage(UiStrings.acO());
                afterItem.Click += new EventHandler(OnInsertAfterClick);
                afterItem.Enabled = !table.GetComponent().HasRestriction(Restrictions.DontModify);
                // Inserted at position 1, right after the before entry that was placed at 0.
                items.Insert(1, afterItem);
            }
            else
            {
                afterItems[0].Enabled = !table.GetComponent().HasRestriction(Restrictions.DontModify);
                afterItems[0].Visible = true;
            }
        }

        public void AddMenuItemAt(System.Windows.Forms.ToolStripItemCollection items, string prefix, int index)
        {
            TableDesigner table = this.GetParent() as TableDesigner;

            ToolStripItem[] found = items.Find(prefix + UiStrings.aDR(), false);
            if (found == null || found.Length == 0)
            {
                NestedToolStripMenuItem item = new NestedToolStripMenuItem();
                item.Name = prefix + UiStrings.aDR();
                item.Text = UiStrings.aDr();
                item.Image = Res.GetImage(UiStrings.Bo());
                item.Click += new EventHandler(TableColumnDesigner.OnDeleteClick);
                // Delete is disabled when either the table or the column has DontDelete. For
                // example, an unrestricted table with a DontDelete column still disables it.
                item.Enabled = !(table.GetComponent().HasRestriction(Restrictions.DontDelete) || component.HasRestriction(Restrictions.DontDelete));
                items.Insert(index, item);
            }
            else
            {
                found[0].Enabled = !(table.GetComponent().HasRestriction(Restrictions.DontDelete) || component.HasRestriction(Restrictions.DontDelete));
                found[0].Visible = true;
            }
        }

        public override ColumnMenu GetContextMenu()
        {
            ColumnMenu menu = base.GetContextMenu();

            // With more than one object selected, one entry is hidden (searched through submenus
            // too) and the base menu is returned without any column entries.
            if (this.GetBounds().GetSelectedObjects().Count > 1)
            {
                ToolStripItem[] found = menu.Items.Find(UiStrings.wi(), true);
                if (found != null && found.Length != 0)
                {
                    found[0].Visible = false;
                }
                return menu;
            }

            int index = 0;
            int insertIndex = 0;
            foreach (ToolStripItem item in menu.Items)
            {
                // Hidden items stay in the collection, so the counter keeps matching their
                // positions.
                if (item.Name == UiStrings.wj() || item.Name == UiStrings.wH() || item.Name == UiStrings.wk() || item.Name == UiStrings.wM() ||
                  item.Name == UiStrings.cf() || item.Name == UiStrings.wn() || item.Name == UiStrings.wO() || item.Name == UiStrings.wP())
                {
                    item.Visible = false;
                    // insertIndex records where the cf() item sits in the base menu, before any
                    // column entries are inserted at the front. If that item is absent, it stays
                    // 0.
                    if (item.Name == UiStrings.cf()) insertIndex = index;
                }
                index++;
            }

            // The edit entry depends only on the column's DontEdit restriction, not on the
            // table's.
            ToolStripItem[] editItems = menu.Items.Find(UiStrings.aDS(), true);
            if (editItems == null || editItems.Length == 0)
            {
                NestedToolStripMenuItem editItem = new NestedToolStripMenuItem();
                editItem.Name = UiStrings.aDS();
                editItem.Text = UiStrings.cE();
                editItem.Image = Res.GetImage(UiStrings.Bn());
                editItem.Click += new EventHandler(OnEditClick);
                editItem.Enabled = !component.HasRestriction(Restrictions.DontEdit);
                menu.Items.Insert(0, editItem);
            }
            else
            {
                editItems[0].Enabled = !component.HasRestriction(Restrictions.DontEdit);
                editItems[0].Visible = true;
            }

            // Both calls use the same name prefix, so the entries they look up match the ones they
            // created on an earlier showing.
            AddMenuItems(menu.Items, UiStrings.d());
            // Because three entries may already have been inserted at the front, the delete entry
            // lands at insertIndex counted in the current collection, not beside the hidden cf()
            // item.
            AddMenuItemAt(menu.Items, UiStrings.d(), insertIndex);

            ToolStripItem[] autoSizeItems = menu.Items.Find(UiStrings.aDs(), true);
            if (autoSizeItems == null || autoSizeItems.Length == 0)
            {
                // add 'autosize' menu item
                NestedToolStripMenuItem autoSizeItem = new NestedToolStripMenuItem();
                autoSizeItem.Name = UiStrings.aDs();
                autoSizeItem.Text = UiStrings.aDT();
                autoSizeItem.Click += new EventHandler(TableColumnDesigner.OnAutoSizeClick);
                autoSizeItem.Enabled = !component.HasRestriction(Restrictions.DontModify);
                // Position 2 is counted after the earlier front inserts; a newly created item
                // starts unchecked.
                menu.Items.Insert(2, autoSizeItem);
            }
            else
            {
                autoSizeItems[0].Enabled = !component.HasRestriction(Restrictions.DontModify);
                autoSizeItems[0].Visible = true;
                // Only a reused item has its check state synchronised with the column's AutoSize.
                TableColumn column = (TableColumn)this.GetComponent();
                ((NestedToolStripMenuItem)autoSizeItems[0]).Checked = column.AutoSize;
            }

            return menu;
        }
    }
}
