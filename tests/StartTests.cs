/*
 * Runs Program.Main with PG* connection arguments and checks the one message caption it shows
 * before returning.
 */
extern alias app;
using app::Exp2ZALDAZO;
using Xunit;

namespace Exp2ZALDAZO.Tests
{
	public class StartTests
	{
		[Fact]
		public void UnlistedCompanyWithDocumentsPastTheCutoffIsRefusedAndTheWindowCloses()
		{
			// Seeds one invoice and one finance entry without an adr__Ewid row, a state that Main
			// refuses with the NIP message.
			Pomoc.Baza("INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_DataWyst) VALUES (1, 2, '2011-04-02 10:15');"
				+ "INSERT INTO nz__Finanse (nzf_Id, nzf_Data) VALUES (1, '2011-04-03');");
			// Main returns only once the window has closed.
			Assert.Equal(new[] { "Niepoprawny numer NIP" }, Pomoc.Komunikaty(() => Program.Main(Pomoc.Argumenty)));
		}

		[Fact]
		public void DatabaseThatCannotBeReachedIsACriticalError()
		{
			string[] args = { "127.0.0.1,1", "brak", "nikt", "x" };
			Assert.Equal(new[] { "Błąd krytyczny" }, Pomoc.Komunikaty(() => Program.Main(args)));
		}
	}
}
