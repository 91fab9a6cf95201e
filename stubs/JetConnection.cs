// Stand-in for the Microsoft Jet OLE DB provider (not on this machine): a SQLite connection (Microsoft.Data.Sqlite)
// that the program's DataLib is handed in place of an OleDbConnection. Its commands are JetCommands.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Jet.StandIn
{
	public class JetConnection : SqliteConnection
	{
		private static readonly Regex LeadingNumber = new Regex(@"^[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");

		public JetConnection(string connectionString) : base(connectionString)
		{
			CreateFunction("Val", delegate(string text) { return Val(text); });
			CreateFunction("CStr", delegate(object value) { return value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture); });
		}

		public override SqliteCommand CreateCommand()
		{
			JetCommand command = new JetCommand();
			command.Connection = this;
			command.CommandTimeout = DefaultTimeout;
			return command;
		}

		/// <summary>
		/// Jet's Val: the number that the text starts with, blanks left out; 0 when there is none
		/// </summary>
		private static double Val(string text)
		{
			if(text == null)
				return 0;
			Match number = LeadingNumber.Match(Regex.Replace(text, @"\s", ""));
			return number.Success ? double.Parse(number.Value, CultureInfo.InvariantCulture) : 0;
		}
	}
}
