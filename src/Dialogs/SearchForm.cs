/*
 * Runs Find Next against the designer's active surface and keeps the search position between
 * clicks. The position and the surface it belongs to are stored in fields. The position is reset
 * whenever a different surface becomes active. Escape closes the dialog. The form also saves its
 * Left and Top with the base window state and applies them again by key name, so the saved keys
 * and the names checked on restore must stay the same.
 */
using System;
using System.Windows.Forms;

namespace Dialogs
{
    /// <summary>
    /// Dialog implementing Find function.
    /// </summary>
    internal partial class SearchForm : App.Designer.PersistentForm
    {
        int startPosition = 0;
        /// <summary>
        /// Passed by ref to FindText, which moves it forward, so each click continues from the
        /// previous match on the same surface.
        /// </summary>
        int position = 0;
        /// <summary>
        /// Compared by reference to detect a switch to another surface.
        /// </summary>
        App.Designer.DesignSurface lastSurface = null;

        /// <summary>
        /// Initializes a new instance of the SearchForm class.
        /// </summary>
        public SearchForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles Click event.
        /// </summary>
        /// <param name="g">Event source.</param>
        /// <param name="h">Event data.</param>
        void FindNextButton_Click(object g, EventArgs h)
        {
            App.Designer.DesignSurface aw = App.Designer.SnapHelper.GetActiveSurface();
            // With no active surface the click does nothing and the position is kept.
            if (aw == null) return;
            // Example: a search on surface A leaves position at 40; switching to B and clicking
            // resets it to 0 so B is searched from its start.
            if (lastSurface == null || !ReferenceEquals(lastSurface, aw))
            {
                lastSurface = aw;
                startPosition = 0;
                position = 0;
            }

            // The not-found message is the resource text followed directly by the search string.
            if (!aw.FindText(searchTextBox.Text, matchCaseCheckBox.Checked, wholeWordCheckBox.Checked, ref position))
                App.Designer.SnapHelper.ShowMessage(Resources.UiStrings.TextNotFoundMessage() + searchTextBox.Text);
        }

        /// <summary>
        /// No CancelButton is assigned on this form, so Escape is handled here to close it; all
        /// other keys go to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if(keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        protected override void StoreWindowState(App.Designer.EditorContext g)
        {
            base.StoreWindowState(g);
            // Left and Top are written under the same resource keys that ApplyProperty matches
            // when restoring.
            g.StoreValue(storedFormId, Resources.UiStrings.LeftKey(), (long)Left, Resources.UiStrings.DefaultSection(), 0d, 2001);
            g.StoreValue(storedFormId, Resources.UiStrings.TopKey(), (long)Top, Resources.UiStrings.DefaultSection(), 0d, 2002);
        }

        /// <summary>
        /// Returns true when Left or Top was applied here; any other name is passed to the base so
        /// its own properties still restore.
        /// </summary>
        protected override bool ApplyProperty(App.Designer.EditorContext.KeyMessage g)
        {
            if(g.GetName() == Resources.UiStrings.LeftKey())
            {
                Left = (int)g.GetValue();
                return true;
            }
            else if(g.GetName() == Resources.UiStrings.TopKey())
            {
                Top = (int)g.GetValue();
                return true;
            }
            else
                return base.ApplyProperty(g);
        }
    }

    partial class SearchForm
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

        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.Label searchLabel;
        private System.Windows.Forms.CheckBox matchCaseCheckBox;
        private System.Windows.Forms.CheckBox wholeWordCheckBox;
        private System.Windows.Forms.Button findNextButton;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            searchTextBox = new System.Windows.Forms.TextBox();
            searchLabel = new System.Windows.Forms.Label();
            matchCaseCheckBox = new System.Windows.Forms.CheckBox();
            wholeWordCheckBox = new System.Windows.Forms.CheckBox();
            findNextButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // searchTextBox
            // 
            searchTextBox.Location = new System.Drawing.Point(73, 17);
            searchTextBox.Name = Resources.UiStrings.SearchTextBoxName();
            searchTextBox.Size = new System.Drawing.Size(318, 23);
            searchTextBox.TabIndex = 1;
            // 
            // searchLabel
            // 
            searchLabel.AutoSize = true;
            searchLabel.Location = new System.Drawing.Point(12, 20);
            searchLabel.Name = Resources.UiStrings.SearchLabelName();
            searchLabel.Size = new System.Drawing.Size(31, 15);
            searchLabel.TabIndex = 0;
            searchLabel.Text = Resources.UiStrings.SearchLabelText();
            // 
            // matchCaseCheckBox
            // 
            matchCaseCheckBox.AutoSize = true;
            matchCaseCheckBox.Location = new System.Drawing.Point(73, 52);
            matchCaseCheckBox.Name = Resources.UiStrings.MatchCaseCheckBoxName();
            matchCaseCheckBox.Size = new System.Drawing.Size(86, 19);
            matchCaseCheckBox.TabIndex = 2;
            matchCaseCheckBox.Text = Resources.UiStrings.MatchCaseCheckBoxText();
            matchCaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // wholeWordCheckBox
            // 
            wholeWordCheckBox.AutoSize = true;
            wholeWordCheckBox.Location = new System.Drawing.Point(73, 77);
            wholeWordCheckBox.Name = Resources.UiStrings.WholeWordCheckBoxName();
            wholeWordCheckBox.Size = new System.Drawing.Size(125, 19);
            wholeWordCheckBox.TabIndex = 3;
            wholeWordCheckBox.Text = Resources.UiStrings.WholeWordCheckBoxText();
            wholeWordCheckBox.UseVisualStyleBackColor = true;
            // 
            // findNextButton
            // 
            findNextButton.Location = new System.Drawing.Point(270, 105);
            findNextButton.Name = Resources.UiStrings.FindNextButtonName();
            findNextButton.Size = new System.Drawing.Size(125, 29);
            findNextButton.TabIndex = 4;
            findNextButton.Text = Resources.UiStrings.FindNextButtonText();
            findNextButton.UseVisualStyleBackColor = true;
            findNextButton.Click += new System.EventHandler(FindNextButton_Click);
            // 
            // SearchForm
            // 
            AcceptButton = findNextButton;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(407, 146);
            Controls.Add(findNextButton);
            Controls.Add(wholeWordCheckBox);
            Controls.Add(matchCaseCheckBox);
            Controls.Add(searchLabel);
            Controls.Add(searchTextBox);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = Resources.UiStrings.SearchFormName();
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = Resources.UiStrings.SearchFormTitle();
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
