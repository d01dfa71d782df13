/*
 * Pairs a data connection with its display text; ToString returns that text so a list shows it as
 * the item's label.
 */
using FastReport.Data;

namespace App.Connections
{
	partial class ConnectionEditor
	{
		private class ConnectionListItem
		{
			public string Text;

			public DataConnectionBase ItemConnection;

			public ConnectionListItem(string text, DataConnectionBase value)
			{
				Text = text;
				ItemConnection = value;
			}

			public override string ToString()
			{
				return Text;
			}
		}
	}
}
