// Stand-in for the SQL library of the handheld runtime, over Mono.Data.Sqlite (Debian's
// libmono-sqlite4.0-cil): the database file is SQLite.
using System;
using System.Data;
using Mono.Data.Sqlite;
namespace B4PSQL
{
	public class Connection
	{
		private SqliteConnection connection = new SqliteConnection();
		public object Value {get{return connection;}}
		/// <summary>
		/// The program names its files with backslashes, as on the device; native SQLite needs the
		/// separator of this system.
		/// </summary>
		public void Open(string connectionString)
		{
			connection.ConnectionString = connectionString.Replace('\\', System.IO.Path.DirectorySeparatorChar);
			connection.Open();
		}
		public void Close()
		{
			connection.Close();
		}
	}
	public class Command
	{
		private SqliteCommand command;
		public Command(string text, object connection)
		{
			command = new SqliteCommand(text, (SqliteConnection)connection);
		}
		public string CommandText {get{return command.CommandText;} set{command.CommandText = value;}}
		public object ExecuteReader()
		{
			return command.ExecuteReader();
		}
		/// <summary>
		/// Gives the grid a new table of the query's rows, at most maxRows of them (0: all).
		/// </summary>
		public void ExecuteTable(System.Windows.Forms.DataGrid grid, int maxRows)
		{
			DataTable table = new DataTable();
			using (SqliteDataReader reader = command.ExecuteReader()) {
				for (int i = 0; i < reader.FieldCount; i++)
					table.Columns.Add(reader.GetName(i));
				object[] row = new object[reader.FieldCount];
				while ((maxRows == 0 || table.Rows.Count < maxRows) && reader.Read()) {
					reader.GetValues(row);
					table.Rows.Add(row);
				}
			}
			grid.DataSource = table;
		}
	}
	public class DataReader
	{
		private SqliteDataReader reader;
		private bool onRow;
		public object Value {get{return reader;} set{reader = (SqliteDataReader)value; onRow = false;}}
		public bool ReadNextRow()
		{
			return onRow = reader.Read();
		}
		/// <summary>
		/// A value of the row that ReadNextRow read; before it there is none.
		/// </summary>
		public string GetValue(int index)
		{
			if (!onRow)
				throw new InvalidOperationException("No current row");
			return Convert.ToString(reader.GetValue(index), System.Globalization.CultureInfo.InvariantCulture);
		}
		public void Close()
		{
			if (reader != null)
				reader.Close();
		}
	}
}
