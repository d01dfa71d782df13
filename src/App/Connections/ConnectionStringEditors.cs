using FastReport.Data;

namespace App.Connections
{
    // The chooser names four more connection pages; the files give them no connection type of
    // their own, so each is the plain connection-string page.

    internal class X : Dialogs.ConnectionEditorOne
    {
        public X(DataConnectionBase connection) : base(connection) { }
    }

    internal class w : Dialogs.ConnectionEditorOne
    {
        public w(DataConnectionBase connection) : base(connection) { }
    }

    internal class W : Dialogs.ConnectionEditorOne
    {
        public W(DataConnectionBase connection) : base(connection) { }
    }

    internal class u : Dialogs.ConnectionEditorOne
    {
        public u(DataConnectionBase connection) : base(connection) { }
    }
}
