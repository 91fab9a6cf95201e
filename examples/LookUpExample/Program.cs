/*
 * Runs one lookup from the command line: args[0] is the database file, args[1] an MILookUpType
 * name, and any later Name=Value arguments become DBParameters in the order given. When the file
 * does not exist yet, opening the JetConnection creates it and VMGold.sql from the program's
 * directory builds the schema. A LookUp holding a DataLib on that connection runs the lookup, and
 * the rows print tab-separated under a header of column names.
 */
using System;
using System.Data;
using System.IO;
using Bralerio.AppServices.DataAccess.AccessDAL.VMGold.MI;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MI;
using Jet.StandIn;
using Microsoft.Data.Sqlite;

namespace LookUpExample
{
	/// <summary>
	/// Runs one lookup the way the calling program does, on the Jet stand-in
	/// </summary>
	public class Program
	{
		public static int Main(string[] args)
		{
			if(args.Length < 2)
			{
				Console.Error.WriteLine("usage: LookUpExample <database file> <MILookUpType> [Name=Value ...]");
				return 2;
			}
			JetConnection connection = new JetConnection("Data Source=" + args[0]);
			if(!File.Exists(args[0]))
			{
				connection.Open();
				using(SqliteCommand command = connection.CreateCommand())
				{
					command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VMGold.sql"));
					command.ExecuteNonQuery();
				}
				connection.Close();
			}

			DBParameters parameters = null;
			for(int i = 2; i < args.Length; i++)
			{
				// With only two arguments no DBParameters is created, so the lookup gets null; a
				// value keeps everything after the first '=', so "A=b=c" gives A the value "b=c".
				if(parameters == null)
					parameters = new DBParameters();
				int equals = args[i].IndexOf('=');
				parameters.Add(new DBParameter(args[i].Substring(0, equals), args[i].Substring(equals + 1)));
			}

			LookUp lookUp = new LookUp();
			lookUp.DataLibrary = new DataLib(connection);
			DataTable rows = lookUp.LookUpData((MILookUpType) Enum.Parse(typeof(MILookUpType), args[1]), parameters);

			string[] names = new string[rows.Columns.Count];
			for(int i = 0; i < names.Length; i++)
				names[i] = rows.Columns[i].ColumnName;
			Console.WriteLine(string.Join("\t", names));
			foreach(DataRow row in rows.Rows)
				Console.WriteLine(string.Join("\t", row.ItemArray));
			return 0;
		}
	}
}
