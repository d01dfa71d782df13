using System;
using System.Windows.Forms;

namespace App.Designer
{
    /// <summary>
    /// Base of the designer's dialogs: on open the values stored under the form's id are replayed
    /// through ApplyProperty; on close StoreWindowState writes them.
    /// </summary>
    public class PersistentForm : Form
    {
        protected string storedFormId;

        public PersistentForm()
        {
            storedFormId = GetType().FullName;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                foreach (EditorContext.KeyMessage message in SnapHelper.GetEditorContext().GetValues(storedFormId)) ApplyProperty(message);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (!DesignMode) StoreWindowState(SnapHelper.GetEditorContext());
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Applies one stored value; true when it was used.
        /// </summary>
        protected virtual bool ApplyProperty(EditorContext.KeyMessage message)
        {
            return false;
        }

        protected virtual void StoreWindowState(EditorContext context)
        {
        }
    }
}
