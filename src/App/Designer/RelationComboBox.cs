/*
 * Combo box listing the report's relations behind a leading text item that means no relation.
 * Selection is set and read as Relation objects, with null standing for that first item.
 */
using System.Drawing;
using System.Windows.Forms;
using FastReport;
using FastReport.Data;
using FastReport.Utils;

namespace App.Designer
{
    /// <summary>
    /// Picks one of the report's relations; the first item stands for no relation.
    /// </summary>
    internal class RelationComboBox : ComboBox
    {
        public void LoadRelations(Report report)
        {
            Items.Clear();
            Items.Add(Res.Get("RelationComboBox,None"));
            foreach (Relation relation in report.Dictionary.Relations)
                Items.Add(relation);
        }

        public void SetRelation(Relation relation)
        {
            // A null or unlisted relation selects the leading item, or nothing when the list is
            // empty.
            if (relation != null && Items.Contains(relation))
                SelectedItem = relation;
            else
                SelectedIndex = Items.Count > 0 ? 0 : -1;
        }

        public Relation GetRelation()
        {
            return SelectedItem as Relation;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
                return;
            Relation relation = Items[e.Index] as Relation;
            // Relations are drawn by their Alias and the leading item by its text, vertically
            // centred.
            string text = relation != null ? relation.Alias : Items[e.Index].ToString();
            TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
        }
    }
}
