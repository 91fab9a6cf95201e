using System.Data;

namespace Bralerio.Shared.DataAccess
{
	/// <summary>
	/// Runs command texts on a database connection
	/// </summary>
	public class DataLib
	{
		#region "Variables"

		private IDbConnection connection = null;

		#endregion

		/// <summary>
		/// Contructor
		/// </summary>
		public DataLib(IDbConnection connection)
		{
			this.connection = connection;
		}

		/// <summary>
		/// Runs the command text and returns its rows, one column of type object per result column
		/// </summary>
		public DataTable GetDataTable(string commandText)
		{
			DataTable dataTable = new DataTable();
			bool wasClosed = connection.State == ConnectionState.Closed;
			if(wasClosed)
				connection.Open();
			try
			{
				using(IDbCommand command = connection.CreateCommand())
				{
					command.CommandText = commandText;
					using(IDataReader reader = command.ExecuteReader())
					{
						for(int i = 0; i < reader.FieldCount; i++)
							dataTable.Columns.Add(reader.GetName(i), typeof(object));
						object[] values = new object[reader.FieldCount];
						while(reader.Read())
						{
							reader.GetValues(values);
							dataTable.Rows.Add(values);
						}
					}
				}
			}
			finally
			{
				if(wasClosed)
					connection.Close();
			}
			return dataTable;
		}
	}
}
