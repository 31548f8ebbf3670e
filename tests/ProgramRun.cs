using System;
using System.Data.SQLite;
using System.IO;

namespace Kadastro3D.Tests
{
	/// <summary>
	/// Runs the program's start (UI.Program.Main) as a user would, with the server stand-in and the district.sqlite and
	/// parcel.sqlite that the test settings name, made fresh from the program's schemas and the given test data.
	/// </summary>
	internal static class ProgramRun
	{
		private static readonly object running = new object();

		public static int Run(string districtData, string parcelData, out string output, params string[] args)
		{
			// Console.Out, the database files and the static URLs are process-wide, so concurrent
			// tests must run Main one at a time.
			lock (running)
			{
				StubServer.Start();
				MakeDatabase("district", districtData);
				MakeDatabase("parcel", parcelData);

				TextWriter console = Console.Out;
				StringWriter writer = new StringWriter();
				Console.SetOut(writer);
				// The console is restored and the output captured even when Main throws.
				try
				{
					return UI.Program.Main(args);
				}
				finally
				{
					Console.SetOut(console);
					output = writer.ToString();
				}
			}
		}

		public static string Data(string relativePath)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", relativePath);
		}

		private static void MakeDatabase(string name, string data)
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".sqlite");
			// Pooled connections from an earlier run hold the file open, so the pools are cleared
			// before deleting. File.Delete does nothing when the file is missing.
			SQLiteConnection.ClearAllPools();
			File.Delete(path);
			using (SQLiteConnection connection = new SQLiteConnection("Data Source = " + path + "; Version = 3"))
			{
				connection.Open();
				// The schema runs first. With null data the tables stay empty.
				new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", name + ".sql")), connection).ExecuteNonQuery();
				if (data != null)
					new SQLiteCommand(File.ReadAllText(Data(data)), connection).ExecuteNonQuery();
			}
		}
	}
}
