// Stand-in for the Microsoft Jet OLE DB provider (not on this machine): a SQLite command that rewrites the few
// Jet-only forms of VMGold's SQL, outside 'string literals', and lets SQLite do the rest. CREATE PROCEDURE stores a
// saved parameter query in the table JetProcedure of the same database; EXECUTE runs it with positional arguments.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Jet.StandIn
{
	public class JetCommand : SqliteCommand
	{
		private static readonly Regex Literal = new Regex("('(?:[^']|'')*')");
		private static readonly Regex IsNull = new Regex(@"\bIsNull\s*\(([^()]*)\)", RegexOptions.IgnoreCase);
		private static readonly Regex DistinctRow = new Regex(@"\bDISTINCTROW\b", RegexOptions.IgnoreCase);
		private static readonly Regex DateLiteral = new Regex("#([^#]*)#");
		private static readonly Regex CreateProcedure = new Regex(@"^\s*CREATE\s+PROCEDURE\s+(\w+)\s*\((.*?)\)\s*AS\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex Execute = new Regex(@"^\s*EXECUTE\s+(\w+)(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		/// <summary>
		/// The getter returns the rewritten text rather than the text that was set, unlike
		/// OleDbCommand, whose CommandText reads back exactly as assigned.
		/// </summary>
		public override string CommandText
		{
			get { return base.CommandText; }
			set { base.CommandText = Translate(value); }
		}

		public override SqliteDataReader ExecuteReader(CommandBehavior behavior)
		{
			Match execute = Execute.Match(CommandText);
			if(execute.Success)
			{
				string[] names;
				string body;
				using(SqliteCommand find = new SqliteCommand("SELECT Parameters, Body FROM JetProcedure WHERE Name = $name", Connection))
				{
					find.Parameters.AddWithValue("$name", execute.Groups[1].Value);
					using(SqliteDataReader saved = find.ExecuteReader())
					{
						// A missing saved query raises SqliteException here, whereas the Jet
						// provider through OleDb raises OleDbException.
						if(!saved.Read())
							throw new SqliteException("The Microsoft Jet database engine cannot find the input table or query '" + execute.Groups[1].Value + "'.", 1);
						names = saved.GetString(0).Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
						body = saved.GetString(1);
					}
				}
				List<object> values = Arguments(execute.Groups[2].Value);
				if(values.Count < names.Length)
					throw new SqliteException("No value given for one or more required parameters.", 1);
				Parameters.Clear();
				for(int i = 0; i < names.Length; i++)
					Parameters.AddWithValue("@" + names[i], values[i]);
				base.CommandText = body;
			}
			return base.ExecuteReader(behavior);
		}

		private static string Translate(string text)
		{
			if(text == null || Execute.IsMatch(text))
				return text;
			StringBuilder result = new StringBuilder();
			// Several statements separated by ';' run as one batch here, whereas the Jet provider
			// rejects any text after the end of a single statement.
			foreach(string statement in Split(text, ';'))
			{
				if(statement.Trim() == "")
					continue;
				Match procedure = CreateProcedure.Match(statement);
				result.Append(procedure.Success ? SaveProcedure(procedure) : Rewrite(statement, null)).Append(';');
			}
			return result.ToString();
		}

		/// <summary>
		/// Jet's forms in their SQLite spelling, outside string literals; the parameters named get an @
		/// </summary>
		private static string Rewrite(string statement, Regex parameterNames)
		{
			string[] parts = Literal.Split(statement);
			for(int i = 0; i < parts.Length; i += 2)
			{
				// '&' becomes SQLite's '||', which yields NULL when either side is NULL, whereas
				// Jet's '&' treats NULL as empty text.
				string code = IsNull.Replace(parts[i], "($1 IS NULL)").Replace("&", "||");
				// DISTINCT compares only the selected columns, while Jet's DISTINCTROW compares
				// whole source rows.
				code = DistinctRow.Replace(code, "DISTINCT");
				code = DateLiteral.Replace(code, delegate(Match date) { return "'" + DateTime.Parse(date.Groups[1].Value, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd") + "'"; });
				parts[i] = parameterNames == null ? code : parameterNames.Replace(code, "@$1");
			}
			return string.Concat(parts);
		}

		private static string SaveProcedure(Match procedure)
		{
			List<string> names = new List<string>();
			foreach(string parameter in procedure.Groups[2].Value.Split(','))
			{
				if(parameter.Trim() != "")
					names.Add(parameter.Trim().Split(' ')[0]);
			}
			Regex parameterNames = names.Count == 0 ? null : new Regex(@"(?<![\w.@\[])(" + string.Join("|", names) + @")\b", RegexOptions.IgnoreCase);
			return "CREATE TABLE IF NOT EXISTS JetProcedure (Name TEXT PRIMARY KEY COLLATE NOCASE, Parameters TEXT, Body TEXT);"
				+ "INSERT INTO JetProcedure VALUES (" + Quote(procedure.Groups[1].Value) + ", " + Quote(string.Join(",", names)) + ", "
				+ Quote(Rewrite(procedure.Groups[3].Value, parameterNames)) + ")";
		}

		/// <summary>
		/// EXECUTE's arguments: 'quoted text' ('' inside; a date becomes yyyy-MM-dd), a number, or bare text
		/// </summary>
		private static List<object> Arguments(string text)
		{
			List<object> values = new List<object>();
			if(text.Trim() == "")
				return values;
			foreach(string part in Split(text, ','))
			{
				string argument = part.Trim();
				long whole;
				double number;
				DateTime date = DateTime.MinValue;
				if(argument.StartsWith("'"))
				{
					string value = argument.Substring(1, argument.Length - 2).Replace("''", "'");
					bool isDate = value.IndexOfAny(new char[] {'/', '-'}) > 0 && DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
					values.Add(isDate ? date.ToString("yyyy-MM-dd") : value);
				}
				else if(long.TryParse(argument, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
					values.Add(whole);
				else if(double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					values.Add(number);
				else
					values.Add(argument);
			}
			return values;
		}

		/// <summary>
		/// The text cut at each separator that stands outside string literals
		/// </summary>
		private static List<string> Split(string text, char separator)
		{
			List<string> pieces = new List<string>();
			StringBuilder current = new StringBuilder();
			string[] parts = Literal.Split(text);
			for(int i = 0; i < parts.Length; i++)
			{
				string[] cut = i % 2 == 0 ? parts[i].Split(separator) : new string[] {parts[i]};
				for(int j = 0; j < cut.Length; j++)
				{
					if(j > 0)
					{
						pieces.Add(current.ToString());
						current.Length = 0;
					}
					current.Append(cut[j]);
				}
			}
			pieces.Add(current.ToString());
			return pieces;
		}

		private static string Quote(string text)
		{
			return "'" + text.Replace("'", "''") + "'";
		}
	}
}
