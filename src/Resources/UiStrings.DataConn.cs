/*
 * Each property fetches its text through UiStrings.Get on every read, keyed by form section and
 * control name.
 */
#pragma warning disable 1591

namespace Resources
{
    internal partial class UiStrings
    {
        public partial class FrmData
        {
            public static string btnAddAll => UiStrings.Get("FrmDataConn,btnAddAll");
            public static string btnQuery => UiStrings.Get("FrmDataConn,btnQuery");
            public static string btnQueryEdit => UiStrings.Get("FrmDataConn,btnQueryEdit");
        }
    }
}
#pragma warning restore 1591
