using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Xunit;

// Windows Forms under Mono: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Exp2ZALDAZO.Tests
{
	/// <summary>
	/// The stand-in database that stubs/run started (PG* settings), and the dialogs' message boxes.
	/// </summary>
	static class Pomoc
	{
		static string Env(string name) { return Environment.GetEnvironmentVariable(name); }

		public static string Serwer { get { return Env("PGHOST") + "," + Env("PGPORT"); } }

		public static string[] Argumenty { get { return new[] { Serwer, Env("PGDATABASE"), Env("PGUSER"), Env("PGPASSWORD") }; } }

		public static string OleDb
		{
			get
			{
				return "Provider=SQLOLEDB;Data Source=" + Serwer + ";Initial Catalog=" + Env("PGDATABASE")
					+ ";User ID=" + Env("PGUSER") + ";Password=" + Env("PGPASSWORD") + ";";
			}
		}

		/// <summary>Lays the database anew from stubs/host.sql, then runs A_sql.</summary>
		public static void Baza(string A_sql)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs", "host.sql")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			Sql("DROP SCHEMA public CASCADE; CREATE SCHEMA public;"
				+ File.ReadAllText(Path.Combine(dir, "stubs", "host.sql")) + A_sql);
		}

		public static object Sql(string A_sql)
		{
			string cs = "Host=" + Env("PGHOST") + ";Port=" + Env("PGPORT") + ";Database=" + Env("PGDATABASE")
				+ ";Username=" + Env("PGUSER") + ";Password=" + Env("PGPASSWORD");
			using (NpgsqlConnection c = new NpgsqlConnection(cs))
			{
				c.Open();
				using (NpgsqlCommand cmd = new NpgsqlCommand(A_sql, c))
					return cmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// Runs A_action while a timer closes each message box or common dialog that comes up; returns their captions.
		/// </summary>
		public static List<string> Komunikaty(Action A_action)
		{
			List<string> captions = new List<string>();
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
						if (f.GetType().Name == "MessageBoxForm" || f.GetType().Name == "DialogForm")
						{
							captions.Add(f.Text);
							f.Close();
						}
				};
				timer.Start();
				A_action();
			}
			return captions;
		}

		/// <summary>The lines of an export file, in the code page that the shop program reads.</summary>
		public static string[] Linie(string A_path)
		{
			return File.ReadAllLines(A_path, System.Text.Encoding.GetEncoding(1250));
		}

		public static T Kontrolka<T>(Form A_form, string A_name) where T : Control
		{
			return (T)A_form.Controls.Find(A_name, true).Single();
		}

		/// <summary>Clicks the button and returns the captions of the messages that it showed.</summary>
		public static List<string> Kliknij(Form A_form, string A_button)
		{
			return Komunikaty(() => Kontrolka<Button>(A_form, A_button).PerformClick());
		}
	}
}
