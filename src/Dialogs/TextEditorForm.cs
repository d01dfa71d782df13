/*
 * Shows a string in a multiline text box for editing, or only for reading in view mode. The
 * constructor stores the text and the mode, and Load puts the text into the box. Clicking OK
 * copies the box's contents back into the field. Value returns that field, so after Cancel or in
 * view mode it returns the text as it was passed in.
 */
using System;
using System.Windows.Forms;

namespace Dialogs
{
    /// <summary>
    /// Dialog for editing text and memo objects.
    /// </summary>
    internal partial class TextEditorForm : App.Designer.PersistentForm
    {
        string text;
        bool viewMode = false;

        /// <summary>
        /// Initializes a new instance of the TextEditorForm class.
        /// </summary>
        public TextEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the TextEditorForm class.
        /// </summary>
        /// <param name="f">Text to show.</param>
        /// <param name="g">false=normal mode, true=view mode.</param>
        public TextEditorForm(string f, bool g = false)
        {
            InitializeComponent();
            text = f;
            // Defaults to false, so a caller that gives only the text gets an editable dialog.
            viewMode = g;
        }

        /// <summary>
        /// Returns the modified text.
        /// </summary>
        public string Value()
        {
            // Read this after the dialog closes. It reflects the edits only if OK was clicked.
            return text;
        }

        /// <summary>
        /// Handles Click event.
        /// </summary>
        /// <param name="f">Event source.</param>
        /// <param name="g">Event data.</param>
        void OkButton_Click(object f, EventArgs g)
        {
            text = textBox.Text;
        }

        /// <summary>
        /// Handles Load event.
        /// </summary>
        /// <param name="f">Event source.</param>
        /// <param name="g">Event data.</param>
        void Form_Load(object f, EventArgs g)
        {
            textBox.Text = text;
            // Setting both the start and the length to 0 puts the caret at the beginning with
            // nothing selected.
            textBox.SelectionStart = 0;
            textBox.SelectionLength = 0;
            textBox.ReadOnly = viewMode;
            // Hiding OK means OkButton_Click cannot run, so text keeps its original value. Cancel
            // and Escape still close the dialog.
            if (viewMode) okButton.Visible = false;
        }
    }

    partial class TextEditorForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.Label textLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            textBox = new System.Windows.Forms.TextBox();
            textLabel = new System.Windows.Forms.Label();
            okButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // textBox
            // 
            textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            textBox.Location = new System.Drawing.Point(12, 26);
            textBox.Multiline = true;
            textBox.Name = Resources.UiStrings.TextBoxName();
            textBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            textBox.Size = new System.Drawing.Size(568, 335);
            textBox.TabIndex = 0;
            // 
            // textLabel
            // 
            textLabel.AutoSize = true;
            textLabel.Location = new System.Drawing.Point(12, 9);
            textLabel.Name = Resources.UiStrings.TextLabelName();
            textLabel.Size = new System.Drawing.Size(28, 13);
            textLabel.TabIndex = 1;
            textLabel.Text = Resources.UiStrings.TextLabelText();
            // 
            // okButton
            // 
            okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(416, 367);
            okButton.Name = Resources.UiStrings.OkButtonName();
            okButton.Size = new System.Drawing.Size(79, 26);
            okButton.TabIndex = 2;
            okButton.Text = Resources.UiStrings.OkButtonText();
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(OkButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(501, 367);
            cancelButton.Name = Resources.UiStrings.CancelButtonName();
            cancelButton.Size = new System.Drawing.Size(79, 26);
            cancelButton.TabIndex = 2;
            cancelButton.Text = Resources.UiStrings.CancelButtonText();
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // TextEditorForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(592, 399);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(textLabel);
            Controls.Add(textBox);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(300, 200);
            Name = Resources.UiStrings.TextEditorFormName();
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = Resources.UiStrings.TextEditorFormTitle();
            Load += new System.EventHandler(Form_Load);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
