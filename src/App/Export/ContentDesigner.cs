using System;
using System.Windows.Forms;
using App.Designer;
using FastReport;

namespace App.Export
{
    /// <summary>
    /// Content page of the object dialogs: all properties of the object in a property grid. Edits
    /// apply at once; if the dialog closes without OK they are put back. No report style is
    /// chosen here, so GetStyle returns null.
    /// </summary>
    internal class ContentDesigner : UserControl
    {
        private readonly PropertyGrid grid = new PropertyGrid();

        private PropertySnapshot snapshot;

        public ContentDesigner()
        {
            grid.Dock = DockStyle.Fill;
            Controls.Add(grid);
        }

        public bool ShowTextSettings { get; set; }

        public bool ShowBorderSettings { get; set; }

        public void LoadComponent(ReportComponentBase component)
        {
            snapshot = new PropertySnapshot(grid, component);
            Form form = FindForm();
            if (form != null)
                form.FormClosed += (s, e) =>
                {
                    if (form.DialogResult != DialogResult.OK)
                        snapshot.Restore();
                };
        }

        public bool HasChanges() => snapshot != null && snapshot.Changed;

        public bool IsModified() => HasChanges();

        /// <summary>
        /// The grid has already written the edits to the object.
        /// </summary>
        public void ApplyChanges()
        {
        }

        public void Save() => ApplyChanges();

        public Style GetStyle() => null;

        public Style GetSelectedStyle() => GetStyle();

        public void SetToolbarVisible(bool value) => grid.ToolbarVisible = value;

        public void SetHeaderVisible(bool value)
        {
        }

        public void SetEditEnabled(bool value) => grid.Enabled = value;

        public void SetSelectEnabled(bool value)
        {
        }

        public void SetLeftEnabled(bool value)
        {
        }

        public void SetTopEnabled(bool value)
        {
        }

        public void SetConditionsEnabled(bool value)
        {
        }

        public void SetStylesEnabled(bool value)
        {
        }

        public void SetShowGrid(bool value)
        {
        }

        public void SetSnapToGrid(bool value)
        {
        }

        public void SetStyleChangedHandler(EventHandler handler)
        {
        }
    }
}
