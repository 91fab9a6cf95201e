/*
 * Base class of the lookup tests: each test instance gets its own in-memory SQLite database, built
 * from VMGold.sql and the Rows seed, and runs lookups through LookUp and DataLib as the calling
 * program does. The keeper connection opens in the constructor and stays open until Dispose,
 * because a shared-cache in-memory database is dropped once its last connection closes. Every
 * lookup gets a new closed connection to that database from NewConnection, so DataLib opens and
 * closes it itself. Values flattens the results to strings, and Sorted orders them where ties
 * leave the order open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using Bralerio.AppServices.DataAccess.AccessDAL.VMGold.MI;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MI;
using Jet.StandIn;
using Microsoft.Data.Sqlite;

namespace Bralerio.AppServices.DataAccess.Tests
{
	/// <summary>
	/// A fresh database from the shipped VMGold.sql with a few rows, and lookups run on it as the calling program runs them
	/// </summary>
	public abstract class LookUpDatabase : IDisposable
	{
		/// <summary>
		/// The INSERTs name no columns, so each tuple must follow the column order of its table in
		/// VMGold.sql; the expected strings of every test are derived from these rows, so changing
		/// one row can change several tests.
		/// </summary>
		private const string Rows = @"
INSERT INTO UXInsuMast VALUES (1,'ICICI Prudential Life','ICICI','www.icici.com'),(2,'LIC of India','LIC','www.licindia.in'),(3,'HDFC Life','HDFC','www.hdfc.com');
INSERT INTO UXInsuDefaSeleSett VALUES (1),(2);
INSERT INTO UXInsuDefaFiltSett VALUES (1,1),(1,0),(2,3);
INSERT INTO Agmast VALUES ('*','Third party','TP'),('A1','Agency One','AG1');
INSERT INTO UCGrouMast VALUES (1,'G1','Group One'),(2,'G2','Group Two');
INSERT INTO UCGrouDeta VALUES (1,10),(2,11);
INSERT INTO UCMembMast VALUES (10,'Ravi','Ravi Kumar'),(11,'Sita','Sita Devi');
INSERT INTO UCMembBankAcco VALUES (10,'SBI','123','Pune',True),(10,'HDFC','456','Pune',False);
INSERT INTO UCBranMast VALUES (1,'Pune Branch','PUN'),(2,'Mumbai Branch','MUM');
INSERT INTO UXBranDefaFiltSett VALUES (1,2);
INSERT INTO UCSaleChanMast VALUES (1,'C1','DIR','Direct','D'),(2,'C2','BRK','Broker','B');
INSERT INTO UXSaleChanDefaFiltSett VALUES (1,2);
INSERT INTO UCRatiMast VALUES (1,'A','Good');
INSERT INTO UXAgenMast VALUES (1,1,'Agent One','AG1',True),(2,0,'Agent All','AGA',False),(3,3,'Agent Three','AG3',False);
INSERT INTO UXProdMast VALUES (100,1,'12','ICICI Wealth','IW','U',True,5,20),(101,1,'7A','ICICI Term','IT','T',False,10,30),(102,3,'x','HDFC Click','HC','U',True,5,25);
INSERT INTO UXProdMapp VALUES (101,100);
INSERT INTO UXULIPProd VALUES (100),(102);
INSERT INTO SXProdGrouMast VALUES (1,'Life',2),(6,'Health',1);
INSERT INTO UXProdGrouNameMapp VALUES (100,1),(101,1),(102,6),(102,1);
INSERT INTO SXProdCritMast VALUES (1,'Returns',2),(2,'Cover',1);
INSERT INTO UXProdGrouCriaMapp VALUES (1,1);
INSERT INTO UXProdPremPaymMode VALUES (100,'Monthly'),(100,'Yearly');
INSERT INTO UXProdAddiInfo VALUES (100,'Lock-in','5 years');
INSERT INTO UXProdFormMapp VALUES (100,1,'Form A');
INSERT INTO UXProdApplFormMapp VALUES (100,1,'App A');
INSERT INTO UXProdBrochMapp VALUES (100,6,'Wealth','w.pdf'),(101,7,'Term','t.pdf');
INSERT INTO UXProdCashFlowMast VALUES (100);
INSERT INTO SXProdCashFlowMast VALUES (1,100,'Rule One');
INSERT INTO UXRideMast VALUES (1,1,'Accident'),(2,3,'Critical');
INSERT INTO SXCombMast VALUES (97,'Fund Category'),(3,'Investment Periods');
INSERT INTO SXCombDeta VALUES (97,'EQ','Equity',1),(97,'DB','Debt',2),(3,'1','1 Year',1);
INSERT INTO UXFundMast VALUES (1,1,'ICICI Equity Fund','IEF','EQ'),(2,1,'ICICI Debt Fund','IDF','DB'),(3,3,'HDFC Equity','HEF','EQ');
INSERT INTO UXProdFundMapp VALUES (100,1),(100,2),(102,3);
INSERT INTO UXFundBenc VALUES (1,'Nifty',12.5);
INSERT INTO UXNAVHist VALUES (1,'2026-01-01',10),(1,'2026-02-01',11),(1,'2026-03-01',12),(2,'2026-01-15',20);
INSERT INTO UXPolicy VALUES (1000,'P-1',10,1,100,1,1,'2025-01-01','2026-01-01',20,10,'Yearly','Yearly',100000,5000,0,100,5100),
	(1001,'P-2',11,1,101,NULL,NULL,'2025-06-01','2026-06-01',30,30,'Monthly','Monthly',200000,1000,0,0,1000);
INSERT INTO vwLICPolicyDetails VALUES ('L-1','L-1','G1','Ravi','Ravi Kumar',0,'LIC','JA',True,'2020-01-01',15,15,50000,3000,'Yearly');
INSERT INTO UXPoliECSDeta VALUES (1000,'999','SBI','Pune');
INSERT INTO UXPremDepo VALUES (500,1000,'2025-01-01','PP'),(501,1000,'2026-01-01','PP');
INSERT INTO UXULIPPremDepo VALUES (500,1000,1,'2025-01-01',100,1000),(501,1000,1,'2026-01-01',50,600),(501,1000,2,'2026-01-01',10,200);
INSERT INTO UXCommBillMast VALUES (1,1,'B1','2026-01-01','2026-01-31'),(2,3,'B2','2026-02-01','2026-02-28');
INSERT INTO UXCommReceivable VALUES (1,500,'2025-01-01',5000,1,250,False,'r1'),(2,501,'2026-01-01',5000,2,200,False,'r2');
INSERT INTO UXCommReceived VALUES (1,1,1,NULL,240,'Short',10),(2,2,1,5,200,NULL,0);
INSERT INTO UXCommTolerance VALUES (1,20,True,False);
INSERT INTO UXVMProUploadASPT VALUES ('NAV','Date',2),('NAV','Code',1),('TXN','Amount',1);
INSERT INTO UXInsuBranMast VALUES (1,1,'ICICI Pune'),(2,3,'HDFC Delhi')";

		/// <summary>
		/// Kept open so that the shared in-memory database lives as long as the test
		/// </summary>
		private readonly JetConnection keeper = new JetConnection("Data Source=" + Guid.NewGuid() + ";Mode=Memory;Cache=Shared");

		protected LookUpDatabase()
		{
			// Opened first, so the schema and rows are written through keeper and the database
			// already exists when later connections attach to it.
			keeper.Open();
			Run(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "VMGold.sql")));
			// Schema before data, as Rows inserts into tables that VMGold.sql creates.
			Run(Rows);
		}

		protected void Run(string sql)
		{
			using(SqliteCommand command = keeper.CreateCommand())
			{
				command.CommandText = sql;
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// A connection of its own, closed, as the calling program hands it to DataLib
		/// </summary>
		protected JetConnection NewConnection()
		{
			// The same connection string (Guid name, Mode=Memory, Cache=Shared) reaches the same
			// in-memory database, and the Guid keeps one test's data apart from another's.
			return new JetConnection(keeper.ConnectionString);
		}

		/// <summary>
		/// The lookup through LookUp and DataLib; parameters as name, value pairs, none for a null DBParameters
		/// </summary>
		protected DataTable LookUpData(MILookUpType lookUpType, params object[] namesAndValues)
		{
			DBParameters parameters = null;
			// Arguments are read two at a time: ("InsuID", 1, "Mode", "Add") gives two
			// DBParameters in that order; with no arguments parameters stays null, as in the
			// calling program.
			for(int i = 0; i < namesAndValues.Length; i += 2)
			{
				if(parameters == null)
					parameters = new DBParameters();
				// Each even-position item must be a string name; the value keeps its own type,
				// such as DBNull.Value, bool, DateTime, an enum or a DataView.
				parameters.Add(new DBParameter((string) namesAndValues[i], namesAndValues[i + 1]));
			}
			LookUp lookUp = new LookUp { DataLibrary = new DataLib(NewConnection()) };
			return lookUp.LookUpData(lookUpType, parameters);
		}

		/// <summary>
		/// The values of the columns named, | between columns and ; between rows
		/// </summary>
		protected static string Values(DataTable table, params string[] columns)
		{
			List<string> rows = new List<string>();
			foreach(DataRow row in table.Rows)
			{
				string[] values = new string[columns.Length];
				for(int i = 0; i < columns.Length; i++)
					values[i] = Convert.ToString(row[columns[i]], CultureInfo.InvariantCulture);
				rows.Add(string.Join("|", values));
			}
			return string.Join(";", rows);
		}

		/// <summary>
		/// The rows of Values in ordinal order, for lookups that leave ties unordered
		/// </summary>
		protected static string Sorted(string values)
		{
			// Ordinal order puts '*' before digits and digits before letters, so "*|.." sorts
			// ahead of "1|.." and "1|.." ahead of "A1|..".
			string[] rows = values.Split(';');
			Array.Sort(rows, StringComparer.Ordinal);
			return string.Join(";", rows);
		}

		public void Dispose()
		{
			// keeper is what held the in-memory database alive, so disposing it drops the data
			// before the next test.
			keeper.Dispose();
		}
	}
}
