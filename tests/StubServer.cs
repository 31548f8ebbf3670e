using System;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UI.Validation.SYDAVEL;

namespace Kadastro3D.Tests
{
	/// <summary>
	/// Starts the server stand-in (stubs/ServerStub) once, in-process on a free loopback port, on a fresh SQLite file made
	/// from the program's schemas, the stand-in's own and tests/Data/Server/sample.sql; points the client classes at it.
	/// </summary>
	internal static class StubServer
	{
		/// <summary>
		/// Lazy builds the server once per process, and two threads asking at once still get a
		/// single instance. The GUID file keeps runs from sharing data.
		/// </summary>
		private static readonly Lazy<string> address = new Lazy<string>(() =>
		{
			string db = Path.Combine(Path.GetTempPath(), "stub-" + Guid.NewGuid() + ".sqlite");
			using (SQLiteConnection connection = new SQLiteConnection("Data Source = " + db + "; Version = 3"))
			{
				connection.Open();
				// The schemas run before the server's own tables and the sample rows that fill
				// them.
				foreach (string file in new[] { "Database/district.sql", "Database/parcel.sql", "server.sql", "Data/Server/sample.sql" })
					new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)), connection).ExecuteNonQuery();
			}
			// Port 0 makes the system pick a free port. The probe is stopped so the server can
			// bind that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			new ServerStub.Server(port, db).Start();
			return "http://127.0.0.1:" + port;
		});

		public static void Start()
		{
			// The URLs are set on every call, so a test never relies on another test having set
			// them.
			Constants.baseURL = address.Value;
			Constants.codeListURL = address.Value + "/codelists/";
		}
	}
}
