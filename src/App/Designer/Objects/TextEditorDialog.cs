/*
 * Dialog that edits a text object's text in a multi-line box above a font settings panel. On OK it
 * writes back only what differs and, if anything did, marks the designer as modified.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Export;
using FastReport;
using FastReport.Utils;

namespace App.Designer.Objects
{
    /// <summary>
    /// Edits the text and the font settings of a text object; OK records the change for undo.
    /// </summary>
    internal class TextEditorDialog : PersistentForm
    {
        private readonly IReportComponent component;

        private readonly TextObject textObject;

        private readonly TextBox textBox = new TextBox();

        private readonly FontSettingsControl fontSettings = new FontSettingsControl();

        public TextEditorDialog(IReportComponent component)
        {
            this.component = component;
            textObject = (TextObject)component.GetComponent();
            Text = Res.Get("TextEditorDialog,TextEditor");
            ClientSize = new Size(676, 493);
            fontSettings.Dock = DockStyle.Fill;
            textBox.Dock = DockStyle.Top;
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.Height = 80;
            textBox.Text = textObject.Text;
            // The fill panel is added before the top-docked box, so the box claims its strip first
            // and the panel takes the rest.
            Controls.Add(fontSettings);
            Controls.Add(textBox);
            ObjectEditorDialog.AddOkCancel(this);
            ((Button)AcceptButton).Click += OnOkClick;
            fontSettings.LoadComponent(textObject);
            fontSettings.Locked = false;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Font settings are applied only when the panel reports changes. The text is compared
            // separately, and SetModified runs once, with the dialog title, if either changed.
            bool changed = fontSettings.HasChanges();
            if (changed)
                fontSettings.ApplyToComponent();
            if (textBox.Text != textObject.Text)
            {
                textObject.Text = textBox.Text;
                changed = true;
            }
            if (changed)
                component.GetDesigner().SetModified(Text);
        }
    }
}
