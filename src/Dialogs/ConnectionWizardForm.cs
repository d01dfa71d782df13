/*
 * Runs a two-page wizard that sets up a connection and then its data sources on a design surface's
 * report, wrapped in the surface's undo history. The constructor records the undo positions before
 * and after a recorded step. Page one is a connection editor, and page two is a data-source tree
 * built from the connection page one returns. Finishing keeps the changes and marks the surface
 * modified, while any other close rolls the surface back to the stored positions and redraws it.
 * Back and Next swap the page shown in panelContent, and the first page is kept alive so Back can
 * return to it.
 */
namespace Dialogs
{
    internal class ConnectionWizardForm : App.Designer.PersistentForm
    {
        private App.Designer.DesignSurface designSurface = null;
        /// <summary>
        /// Holds the connection editor page while the tree page is shown, so Back can restore it
        /// with its state intact.
        /// </summary>
        private App.Export.ObservableUserControl previousControl = null;
        private App.Export.ObservableUserControl currentControl = null;
        private FastReport.Report report = null;
        /// <summary>
        /// oldTop and curTop hold the undo positions read before and after RecordStep; OnNextClick
        /// drops the steps after curTop, and OnFormClosed rolls back between the two.
        /// </summary>
        private long oldTop = 0L;
        private long curTop = 0L;
        private FastReport.Data.DataConnectionBase connection = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonBack;
        private App.Designer.ThemedPanel panelContent;
        /// <summary>
        /// Null until Next leaves page one, unless the second constructor found a connection with
        /// the same name in the report.
        /// </summary>
        public FastReport.Data.DataConnectionBase SelectedConnection
        {
            get { return connection; }
        }
        public ConnectionWizardForm(App.Designer.DesignSurface dform)
        {
            InitializeComponent();
            designSurface = dform;
            report = designSurface.GetReport();
            // The surface is locked only while the undo positions are read and the step is
            // recorded. finally unlocks it even when recording throws, and the error is shown
            // rather than stopping the wizard from opening.
            try
            {
                designSurface.SetLocked(true);
                oldTop = designSurface.GetUndoPosition();
                designSurface.RecordStep(Resources.UiStrings.RT(), !designSurface.IsModified());
                curTop = designSurface.GetUndoPosition();
            }
            catch (System.Exception e)
            {
                App.Designer.SnapHelper.ShowError(e);
            }
            finally
            {
                designSurface.SetLocked(false);
            }
        }
        public ConnectionWizardForm(App.Designer.DesignSurface dform, FastReport.Data.DataConnectionBase conn)
        {
            InitializeComponent();
            designSurface = dform;
            report = designSurface.GetReport();
            try
            {
                designSurface.SetLocked(true);
                oldTop = designSurface.GetUndoPosition();
                designSurface.RecordStep(Resources.UiStrings.RT(), !designSurface.IsModified());
                curTop = designSurface.GetUndoPosition();
            }
            catch (System.Exception e)
            {
                App.Designer.SnapHelper.ShowError(e);
            }
            finally
            {
                designSurface.SetLocked(false);
            }
            // The passed connection is matched by Name against the report's dictionary, so OnLoad
            // hands the report's own instance to the editor; with no match, connection stays null.
            connection = null;
            foreach (FastReport.Data.DataConnectionBase c in (System.Collections.CollectionBase)report.Dictionary.Connections)
            {
                if (((FastReport.Base)c).Name == ((FastReport.Base)conn).Name)
                {
                    connection = c;
                    break;
                }
            }
        }
        private void OnLoad(object sender, System.EventArgs e)
        {
            ((System.Windows.Forms.Control)buttonBack).Enabled = false;
            ((System.Windows.Forms.Control)buttonNext).Enabled = false;
            // Back and Next were just disabled; Next is enabled through OnEditorChanged once the
            // editor yields a connection. The page fills panelContent and is anchored on all four
            // sides so it resizes with the form.
            currentControl = new App.Connections.ConnectionEditor(report, connection);
            currentControl.AddChanged(new System.EventHandler(this.OnEditorChanged));
            ((System.Windows.Forms.Control)panelContent).Controls.Add((System.Windows.Forms.Control)currentControl);
            ((System.Windows.Forms.Control)currentControl).Left = 0;
            ((System.Windows.Forms.Control)currentControl).Top = 0;
            ((System.Windows.Forms.Control)currentControl).Width = ((System.Windows.Forms.Control)panelContent).Width;
            ((System.Windows.Forms.Control)currentControl).Height = ((System.Windows.Forms.Control)panelContent).Height;
            ((System.Windows.Forms.Control)currentControl).Visible = true;
            ((System.Windows.Forms.Control)currentControl).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        }
        private void OnEditorChanged(object sender, System.EventArgs e)
        {
            // Only the connection page drives Next, which is enabled exactly when OnChanged
            // returns a connection; events from the tree page leave Next as it is.
            if (currentControl is App.Connections.ConnectionEditor)
            {
                App.Connections.ConnectionEditor control = currentControl as App.Connections.ConnectionEditor;
                ((System.Windows.Forms.Control)buttonNext).Enabled = control.OnChanged() != null;
            }
        }
        private void OnNextClick(object sender, System.EventArgs e)
        {
            if (currentControl is App.Connections.ConnectionEditor)
            {
                App.Connections.ConnectionEditor control = currentControl as App.Connections.ConnectionEditor;
                // A page that yields no connection shows an error and stays on page one. Otherwise
                // the result is kept in connection and passed to a new tree page, and the editor
                // is hidden rather than removed.
                if (control.OnChanged() == null)
                {
                    App.Designer.SnapHelper.ShowError(Resources.UiStrings.Rt());
                    return;
                }
                connection = control.OnChanged();
                ((System.Windows.Forms.Control)currentControl).Visible = false;
                previousControl = currentControl;
                currentControl = new App.Connections.DataSourceTreeForm(control.OnChanged());
                currentControl.AddChanged(new System.EventHandler(this.OnEditorChanged));
                ((System.Windows.Forms.Control)panelContent).Controls.Add((System.Windows.Forms.Control)currentControl);
                ((System.Windows.Forms.Control)currentControl).Left = 0;
                ((System.Windows.Forms.Control)currentControl).Top = 0;
                ((System.Windows.Forms.Control)currentControl).Width = ((System.Windows.Forms.Control)panelContent).Width;
                ((System.Windows.Forms.Control)currentControl).Height = ((System.Windows.Forms.Control)panelContent).Height;
                ((System.Windows.Forms.Control)currentControl).Visible = true;
                ((System.Windows.Forms.Control)currentControl).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                    | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                ((System.Windows.Forms.Control)buttonBack).Enabled = true;
                ((System.Windows.Forms.Control)buttonNext).Text = Resources.UiStrings.pj();
            }
            else if (currentControl is App.Connections.DataSourceTreeForm)
            {
                // With nothing checked, the user must answer Yes to continue; any other answer
                // keeps the tree page open.
                if (((App.Connections.DataSourceTreeForm)currentControl).GetCheckedItemCount() == 0)
                {
                    if (System.Windows.Forms.MessageBox.Show(Resources.UiStrings.RU(), Resources.UiStrings.Ru(),
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Exclamation) !=
                        System.Windows.Forms.DialogResult.Yes) return;
                }
                ((App.Connections.DataSourceTreeForm)currentControl).RefreshTree();
                // A failure in CreateRelations is shown but does not stop the wizard from
                // finishing.
                try
                {
                    connection.CreateRelations();
                }
                catch (System.Exception exp)
                {
                    App.Designer.SnapHelper.ShowError(exp);
                }
                // The undo steps after curTop are dropped and the surface is marked modified
                // before DialogResult becomes OK, which OnFormClosed checks to skip the rollback.
                designSurface.DropStepsAfter(curTop);
                designSurface.SetModified(Resources.UiStrings.RV());
                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }
        private void OnCancelClick(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        private void OnBackClick(object sender, System.EventArgs e)
        {
            if (currentControl is App.Connections.DataSourceTreeForm)
            {
                // The tree page is discarded rather than hidden, so the next click on Next builds
                // a fresh one from the connection page's current result.
                currentControl.RemoveChanged(new System.EventHandler(this.OnEditorChanged));
                ((System.Windows.Forms.Control)panelContent).Controls.Remove((System.Windows.Forms.Control)currentControl);
                currentControl = previousControl;
                ((System.Windows.Forms.Control)currentControl).Visible = true;
                ((System.Windows.Forms.Control)buttonBack).Enabled = false;
                ((System.Windows.Forms.Control)buttonNext).Text = Resources.UiStrings.pJ();
            }
        }
        private void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Every close other than OK, including Cancel, Escape and the window's close box,
            // rolls back from curTop to oldTop. It then refreshes layout, objects and drawing
            // before calling NotifyStateChanged.
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                designSurface.RollBack(curTop, oldTop);
                designSurface.UpdateLayout();
                designSurface.RefreshObjects();
                designSurface.Redraw();
                designSurface.NotifyStateChanged();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// buttonCancel both sets a Cancel result and is the form's CancelButton, so Escape closes
        /// the wizard with Cancel. MinimumSize limits how small the resizable wizard can get.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonNext =
                new System.Windows.Forms.Button();
            this.buttonCancel =
                new System.Windows.Forms.Button();
            this.buttonBack =
                new System.Windows.Forms.Button();
            this.panelContent =
                new App.Designer.ThemedPanel();
            SuspendLayout();
            buttonNext.Anchor =
                (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            buttonNext.Location =
                new System.Drawing.Point(491, 409);
            buttonNext.Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonNext.Name =
                Resources.UiStrings.pM();
            buttonNext.Size =
                new System.Drawing.Size(92, 30);
            buttonNext.TabIndex =
                5;
            buttonNext.Text =
                Resources.UiStrings.pJ();
            buttonNext.UseVisualStyleBackColor =
                true;
            buttonNext.Click +=
                new System.EventHandler(this.OnNextClick);
            buttonCancel.Anchor =
                (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            buttonCancel.DialogResult =
                System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location =
                new System.Drawing.Point(591, 409);
            buttonCancel.Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonCancel.Name =
                Resources.UiStrings.mf();
            buttonCancel.Size =
                new System.Drawing.Size(92, 30);
            buttonCancel.TabIndex =
                6;
            buttonCancel.Text =
                Resources.UiStrings.mG();
            buttonCancel.UseVisualStyleBackColor =
                true;
            buttonCancel.Click +=
                new System.EventHandler(this.OnCancelClick);
            buttonBack.Anchor =
                (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            buttonBack.Location =
                new System.Drawing.Point(391, 409);
            buttonBack.Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            buttonBack.Name =
                Resources.UiStrings.pL();
            buttonBack.Size =
                new System.Drawing.Size(92, 30);
            buttonBack.TabIndex =
                5;
            buttonBack.Text =
                Resources.UiStrings.pl();
            buttonBack.UseVisualStyleBackColor =
                true;
            buttonBack.Click +=
                new System.EventHandler(this.OnBackClick);
            panelContent.Anchor =
                ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            panelContent.BackColor =
                System.Drawing.SystemColors.Control;
            panelContent.Location =
                new System.Drawing.Point(14, 14);
            panelContent.Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            panelContent.Name =
                Resources.UiStrings.Rv();
            panelContent.Size =
                new System.Drawing.Size(669, 389);
            panelContent.TabIndex =
                7;
            AutoScaleDimensions =
                new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode =
                System.Windows.Forms.AutoScaleMode.Font;
            CancelButton =
                buttonCancel;
            ClientSize =
                new System.Drawing.Size(696, 451);
            Controls.Add(buttonCancel);
            Controls.Add(buttonBack);
            Controls.Add(buttonNext);
            Controls.Add(panelContent);
            Margin =
                new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox =
                false;
            MinimizeBox =
                false;
            MinimumSize =
                new System.Drawing.Size(557, 398);
            Name =
                Resources.UiStrings.RW();
            ShowInTaskbar =
                false;
            StartPosition =
                System.Windows.Forms.FormStartPosition.CenterParent;
            Text =
                Resources.UiStrings.Rw();
            FormClosed +=
                new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            Load +=
                new System.EventHandler(this.OnLoad);
            ResumeLayout(false);
        }
    }
}
