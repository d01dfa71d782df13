/*
 * Wraps a report polygon object whose selection and drawing go through a PolyLineEditTool. That
 * tool's hit mask is reset whenever the shape changes: on wrapping an existing polygon, after
 * scaling, and after the points dialog closes with OK. Edit starts editing on the canvas, while a
 * second menu entry opens a dialog-based points editor. Scaling multiplies the polygon's center,
 * its points, its position and size, and its border widths by one factor, then recalculates its
 * bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Connections;
using App.Export;
using FastReport;
using Resources;

namespace App.Designer.Objects
{
  class PolygonDesignItem : DesignComponent
  {
    public PolygonDesignItem(IDesignObject designer)
      : base(designer)
    {
      this.component = new PolygonObject();
      // The true argument is passed the same way here and in the wrapping constructor.
      this.childPainter = new PolyLineEditTool(this, true);
      if (designer == null)
        return;
      ((Base) this.component).Parent = (Base) designer.GetComponent();
      ((Base) this.component).CreateUniqueName();
    }

    public PolygonDesignItem(IDesignObject designer, PolygonObject polygon)
      : base(designer)
    {
      this.component = polygon;
      this.childPainter = new PolyLineEditTool(this, true);
      // Only the wrapping constructor resets the hit mask at creation, because the polygon arrives
      // with points already set.
      this.ResetHitMask();
    }

    public override string GetDisplayName() => UiStrings.PolygonDisplayName();

    public void ResetHitMask() => ((PolyLineEditTool) this.childPainter).ResetHitMask();

    public override void SetRotation(float scale)
    {
      PolygonObject polyLineObject = this.component as PolygonObject;
      if (polyLineObject != null)
      {
        polyLineObject.CenterX *= scale;
        polyLineObject.CenterY *= scale;
        // Points are read from a clone while the scaled values are written back into the live
        // collection by index. For example, a scale of 2 turns a point at (10, 5) into (20, 10).
        PolyLineObject.PolyPointCollection polyPointCollection = polyLineObject.Points.Clone();
        for (int index = 0; index < polyLineObject.Points.Count; ++index)
        {
          PolyLineObject.PolyPoint polyPoint = polyPointCollection[index];
          polyPoint.ScaleX(scale);
          polyPoint.ScaleY(scale);
          polyLineObject.Points[index] = polyPoint;
        }
        ((ReportComponentBase) polyLineObject).Left *= scale;
        ((ReportComponentBase) polyLineObject).Top *= scale;
        ((ReportComponentBase) polyLineObject).Width *= scale;
        ((ReportComponentBase) polyLineObject).Height *= scale;
        ((ReportComponentBase) polyLineObject).Border.ShadowWidth *= scale;
        ((ReportComponentBase) polyLineObject).Border.TopLine.Width *= scale;
        ((ReportComponentBase) polyLineObject).Border.BottomLine.Width *= scale;
        ((ReportComponentBase) polyLineObject).Border.LeftLine.Width *= scale;
        ((ReportComponentBase) polyLineObject).Border.RightLine.Width *= scale;
        // Runs after the points and box are scaled, so the bounds reflect the new geometry.
        polyLineObject.RecalculateBounds();
      }
      // Runs even when the component is not a PolygonObject and nothing was scaled.
      this.ResetHitMask();
    }

    public override bool Edit()
    {
      // With DontEdit the method returns false; otherwise it returns true even if the canvas is
      // not a PolyLineEditTool and no editing starts.
      if (((Base) this.component).HasRestriction(Restrictions.DontEdit))
        return false;
      PolyLineEditTool editTool = this.GetCanvas() as PolyLineEditTool;
      if (editTool != null)
        editTool.StartEditing();
      return true;
    }

    private static void OnEditClick(object sender, EventArgs e)
    {
      if (!(sender is NestedToolStripMenuItem menuItem) || !(menuItem.FindOwnerHost() is ColumnMenu menu))
        return;
      DesignComponent item = menu.GetOwner() as DesignComponent;
      if (item == null)
        return;
      item.Edit();
    }

    private static void OnEditPointsClick(object sender, EventArgs e)
    {
      // All three casts must succeed; if any one fails, the handler does nothing.
      if (!(sender is NestedToolStripMenuItem menuItem) || !(menuItem.FindOwnerHost() is ColumnMenu menu) || !(menu.GetOwner() is DesignComponent item))
        return;
      using (PolygonEditorForm editor = new PolygonEditorForm((IReportComponent) item))
      {
        // Only an OK result resets the hit mask, using a direct cast of the item's canvas to
        // PolyLineEditTool.
        if (editor.ShowDialog(SnapHelper.GetMainWindow()) == DialogResult.OK)
          ((PolyLineEditTool) item.GetCanvas()).ResetHitMask();
      }
    }

    public override ColumnMenu GetContextMenu()
    {
      ColumnMenu toolStrip = base.GetContextMenu();
      if (this.GetBounds().GetSelectedObjects().Count > 1)
      {
        ToolStripItem[] it = toolStrip.Items.Find(UiStrings.MultiSelectItemName(), true);
        if (it != null && it.Length != 0)
        {
          it[0].Visible = false;
          return toolStrip;
        }
      }
      else
      {
        // Both entries are created at most once per menu and refreshed on later calls.
        ToolStripItem[] objArray1 = toolStrip.Items.Find(UiStrings.PolygonEditItemName(), true);
        if (objArray1 == null || objArray1.Length == 0)
        {
          NestedToolStripMenuItem editItem = new NestedToolStripMenuItem();
          editItem.Name = UiStrings.PolygonEditItemName();
          editItem.Text = UiStrings.EditItemText();
          editItem.Image = (Image) FastReport.Utils.Res.GetImage(UiStrings.EditItemImage());
          editItem.Click += new EventHandler(PolygonDesignItem.OnEditClick);
          editItem.Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          toolStrip.Items.Insert(0, editItem);
        }
        else
        {
          objArray1[0].Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          objArray1[0].Visible = true;
        }
        ToolStripItem[] objArray2 = toolStrip.Items.Find(UiStrings.PolygonPointsItemName(), true);
        if (objArray2 == null || objArray2.Length == 0)
        {
          NestedToolStripMenuItem pointsItem = new NestedToolStripMenuItem();
          pointsItem.Name = UiStrings.PolygonPointsItemName();
          pointsItem.Text = UiStrings.PolygonPointsItemText();
          pointsItem.Image = (Image) FastReport.Utils.Res.GetImage(UiStrings.PolygonPointsItemImage());
          pointsItem.Click += new EventHandler(PolygonDesignItem.OnEditPointsClick);
          pointsItem.Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          // Index 1 places the points entry right after the edit entry, which was inserted at
          // index 0.
          toolStrip.Items.Insert(1, pointsItem);
        }
        else
        {
          objArray2[0].Enabled = !((Base) this.component).HasRestriction(Restrictions.DontEdit);
          objArray2[0].Visible = true;
        }
      }
      return toolStrip;
    }
  }
}
