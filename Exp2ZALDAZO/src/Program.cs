/*
 * Reads the server, the database and an optional user and password from the command line into
 * DataInterface's static settings. It then builds an OLE DB connection string from them and opens
 * the main window with it.
 */
using System;
using System.Windows.Forms;

namespace Exp2ZALDAZO
{
	public static class Program
	{
		/// <summary>
		/// Exp2ZALDAZO.exe SERWER BAZA [UŻYTKOWNIK HASŁO]: bez użytkownika logowanie Windows,
		/// z użytkownikiem logowanie SQL Servera.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			DataInterface.Server = args[0];
			DataInterface.Baza = args[1];
			// A third argument switches to SQL Server login. With only two arguments, the string
			// ends in Integrated Security=SSPI;.
			DataInterface.AutentykacjaMieszana = args.Length > 2;
			if (DataInterface.AutentykacjaMieszana)
			{
				DataInterface.User = args[2];
				DataInterface.Password = (args.Length > 3) ? args[3] : "";
			}

			string strPolaczenie = "Provider=SQLOLEDB;Data Source=" + DataInterface.Server
				+ ";Initial Catalog=" + DataInterface.Baza + ";";
			if (DataInterface.AutentykacjaMieszana)
				strPolaczenie += "User ID=" + DataInterface.User + ";Password=" + DataInterface.Password + ";";
			else
				strPolaczenie += "Integrated Security=SSPI;";

			ADODB.Connection con = new ADODB.Connection();
			con.ConnectionString = strPolaczenie;
			Application.EnableVisualStyles();
			Application.Run(new frmMain(con));
		}
	}
}
