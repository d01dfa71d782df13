/*
 * A toolbar button that carries one extra object through get and set methods, kept separate from
 * the inherited Tag property.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace App.Designer
{
    class TaggedToolStripButton : ToolStripButton
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object value;

        public object GetTagValue()
        {
            return value;
        }

        public void SetTagValue(object value)
        {
            this.value = value;
        }
    }
}
