using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Export;
using Resources;

namespace App.Designer
{
    /// <summary>
    /// Keeps a copy of each property of an object before a property grid first touches it, so
    /// Restore can put back what was changed. Properties are copied with their Clone method when
    /// they have one.
    /// </summary>
    internal class PropertySnapshot
    {
        private readonly object target;

        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        private readonly HashSet<string> changed = new HashSet<string>();

        public PropertySnapshot(PropertyGrid grid, object target)
        {
            this.target = target;
            grid.SelectedGridItemChanged += (s, e) => Save(GetTopProperty(e.NewSelection));
            grid.PropertyValueChanged += (s, e) =>
            {
                PropertyDescriptor property = GetTopProperty(e.ChangedItem);
                if (property != null)
                    changed.Add(property.Name);
            };
            grid.SelectedObject = target;
        }

        public bool Changed => changed.Count > 0;

        /// <summary>
        /// Saves a property that code, not the grid, is about to change.
        /// </summary>
        public void Remember(string name)
        {
            Save(TypeDescriptor.GetProperties(target)[name]);
            changed.Add(name);
        }

        public void Restore()
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(target);
            foreach (string name in changed)
            {
                if (saved.TryGetValue(name, out object value))
                    properties[name].SetValue(target, value);
            }
            changed.Clear();
        }

        private void Save(PropertyDescriptor property)
        {
            if (property == null || property.IsReadOnly || saved.ContainsKey(property.Name))
                return;
            object value = property.GetValue(target);
            MethodInfo clone = value == null || value is string ? null
                : value.GetType().GetMethods().FirstOrDefault(m => m.Name == "Clone" && m.GetParameters().Length == 0);
            saved[property.Name] = clone == null ? value : clone.Invoke(value, null);
        }

        /// <summary>
        /// The property of the edited object that holds the given grid item.
        /// </summary>
        private static PropertyDescriptor GetTopProperty(GridItem item)
        {
            while (item != null && item.Parent != null && item.Parent.GridItemType == GridItemType.Property)
                item = item.Parent;
            return item?.PropertyDescriptor;
        }
    }

    /// <summary>
    /// OK/Cancel dialog that edits one object in a property grid. Cancel puts back what was
    /// changed; OK calls Apply when something was changed.
    /// </summary>
    internal class ObjectEditorDialog : PersistentForm
    {
        protected readonly PropertyGrid grid = new PropertyGrid();

        protected readonly PropertySnapshot snapshot;

        protected readonly FlowLayoutPanel buttons;

        private readonly IReportComponent component;

        public ObjectEditorDialog(object edited, string caption)
        {
            Text = caption;
            ClientSize = new Size(420, 480);
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
            buttons = AddOkCancel(this);
            snapshot = new PropertySnapshot(grid, edited);
        }

        /// <summary>
        /// Edits the report object of a design item and records the change in its designer.
        /// </summary>
        public ObjectEditorDialog(IReportComponent component, string caption) : this(component.GetComponent(), caption)
        {
            this.component = component;
        }

        /// <summary>
        /// Adds OK and Cancel at the bottom right of a dialog and makes them its accept and cancel buttons.
        /// </summary>
        public static FlowLayoutPanel AddOkCancel(Form form)
        {
            Button ok = new Button { Text = UiStrings.OkButtonText(), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = UiStrings.CancelButtonText(), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            panel.Controls.Add(cancel);
            panel.Controls.Add(ok);
            form.Controls.Add(panel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            return panel;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                snapshot.Restore();
            else if (snapshot.Changed)
                Apply();
            base.OnFormClosed(e);
        }

        protected virtual void Apply()
        {
            component?.GetDesigner().SetModified(Text);
        }
    }
}
