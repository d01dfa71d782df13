using System.Windows.Forms;
using App.Connections;

namespace App.Designer
{
    /// <summary>
    /// Context menu that remembers the object it was opened for (a design component or a band).
    /// </summary>
    class ColumnMenu : ContextMenuStrip
    {
        private object owner;

        public void SetOwner(object owner) => this.owner = owner;

        public object GetOwner() => owner;

        public object GetComponent() => GetOwner();
    }

    /// <summary>
    /// Drop-down menu of the document window (pages, units, rulers).
    /// </summary>
    class PopupToolStrip : ColumnMenu
    {
        public void SetContext(object context) => SetOwner(context);
    }
}
