/*
 * A history menu item that stores a connection type name and connection string, filled on load and
 * passed back to AddConnection when clicked.
 */
using System.Windows.Forms;

namespace App.Connections
{
	partial class ConnectionEditor
	{
		private class ConnectionMenuItem : ToolStripMenuItem
		{
			private string connectionName;

			private string connectionString;

			public string GetConnectionName()
			{
				return connectionName;
			}

			/// <summary>
			/// Holds the connection type name, not the connection's own name.
			/// </summary>
			public void SetConnectionName(string value)
			{
				connectionName = value;
			}

			public string GetConnectionString()
			{
				return connectionString;
			}

			public void SetConnectionString(string value)
			{
				connectionString = value;
			}
		}
	}
}
