/*
 * A base user control with virtual hooks for a design name and a data connection, neither of which
 * supplies a value at this level. It also holds a nested class that pairs text with an encoding.
 * The designer-style setup creates the component container, and Dispose releases it later.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace App.Designer
{
    class DesignerUserControl : UserControl
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string designName;

        public virtual string GetDesignName() { return designName; }

        private IContainer components = null;
        
        public DesignerUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null here; an override may supply a connection instead.
        /// </summary>
        public virtual FastReport.Data.DataConnectionBase GetConnection()
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, because during finalization
            // other managed objects may already be gone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Pairs a string with its encoding. ToString returns only the text, so a list control
        /// holding these items shows the text alone.
        /// </summary>
        protected class TextWithEncoding
        {
            public TextWithEncoding()
            {
            }

            public TextWithEncoding(string text, Encoding encoding)
            {
                SetText(text);
                SetEncoding(encoding);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string text;

            public string GetText() { return text; }

            public void SetText(string value) { text = value; }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private Encoding encoding;

            public Encoding GetEncoding() { return encoding; }

            public void SetEncoding(Encoding value) { encoding = value; }

            public override string ToString()
            {
                return GetText();
            }
        }
    }
}
