using System;
using System.Drawing;
using System.Windows.Forms;
using App.Designer;
using FastReport;
using FastReport.Utils;

namespace App.Connections
{
    /// <summary>
    /// Edits a copy of highlight conditions: the list with Add and Remove, the selected condition's
    /// expression and look in a property grid, its fills in FillEditorDialog. Read the result from
    /// GetConditions after OK.
    /// </summary>
    internal class ConditionsEditorDialog : PersistentForm
    {
        private readonly ConditionCollection conditions = new ConditionCollection();

        private readonly ListBox list = new ListBox();

        private readonly PropertyGrid grid = new PropertyGrid();

        private readonly FlowLayoutPanel buttons;

        public ConditionsEditorDialog(ConditionCollection source)
        {
            // The dialog works on its own collection, and source is only read here.
            conditions.Assign(source);
            Text = Res.Get("ConditionsEditorDialog,ConditionsEditor");
            ClientSize = new Size(560, 400);
            list.Dock = DockStyle.Left;
            list.Width = 200;
            list.IntegralHeight = false;
            list.DisplayMember = nameof(HighlightCondition.Expression);
            list.SelectedIndexChanged += (s, e) => grid.SelectedObject = list.SelectedItem;
            grid.Dock = DockStyle.Fill;
            // The list is rebuilt after each grid edit so a changed Expression shows in its row,
            // with the same condition kept selected.
            grid.PropertyValueChanged += (s, e) => ShowList(list.SelectedItem);
            // The Fill grid is added before the Left list, so docking lays it out last and it
            // takes only the space the list leaves.
            Controls.Add(grid);
            Controls.Add(list);
            buttons = ObjectEditorDialog.AddOkCancel(this);
            AddButton("TextFill", (s, e) => EditFill(true));
            AddButton("Fill", (s, e) => EditFill(false));
            AddButton("Remove", OnRemoveClick);
            AddButton("Add", OnAddClick);
            ShowList(conditions.Count > 0 ? conditions[0] : null);
        }

        public ConditionCollection GetConditions() => conditions;

        private void AddButton(string key, EventHandler click)
        {
            Button button = new Button { Text = Res.Get("ConditionsEditorDialog," + key), AutoSize = true };
            button.Click += click;
            buttons.Controls.Add(button);
        }

        private void ShowList(object selected)
        {
            list.Items.Clear();
            foreach (HighlightCondition condition in conditions)
                list.Items.Add(condition);
            list.SelectedItem = selected;
            // The grid follows the list, not the argument, so a condition missing from the list
            // leaves the grid empty.
            grid.SelectedObject = list.SelectedItem;
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            HighlightCondition condition = new HighlightCondition();
            conditions.Add(condition);
            ShowList(condition);
        }

        private void OnRemoveClick(object sender, EventArgs e)
        {
            if (list.SelectedItem != null)
                conditions.Remove((HighlightCondition)list.SelectedItem);
            // After a removal the first condition is selected, not a neighbour. With nothing
            // selected, Remove only rebuilds the list.
            ShowList(conditions.Count > 0 ? conditions[0] : null);
        }

        private void EditFill(bool textFill)
        {
            HighlightCondition condition = list.SelectedItem as HighlightCondition;
            if (condition == null)
                return;
            // FillEditorDialog clones the fill, so Cancel leaves the condition's fill untouched.
            using (FillEditorDialog dialog = new FillEditorDialog(textFill ? condition.TextFill : condition.Fill))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                if (textFill)
                    condition.TextFill = dialog.GetFill();
                else
                    condition.Fill = dialog.GetFill();
                grid.Refresh();
            }
        }
    }
}
