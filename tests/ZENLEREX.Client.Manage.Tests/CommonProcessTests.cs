/*
 * Checks that GetData on a ResumeDataBasesForm returns one row whose columns are exactly the
 * data-returning inputs, with their typed values.
 */
using System.Data;
using System.Linq;
using Xunit;
using ZENLEREX.Win.Frm;

namespace ZENLEREX.Client.Manage.Tests
{
	public class CommonProcessTests
	{
		[Fact]
		public void GetDataSendsTheHiddenBackupFieldsButNotTheShownFile()
		{
			ResumeDataBasesForm form = new ResumeDataBasesForm();
			UI.Type(UI.Get(form, "CountingRoomName"), "帐套二");
			UI.Type(UI.Get(form, "BakDatabaseFileName"), "a.bak");
			UI.Type(UI.Get(form, "BakDatabasePath"), "/bak");
			UI.Type(UI.Get(form, "File"), "/bak\\a.bak");
			DataSet ds = new CommonProcess().GetData(form, "CreateCountingRoom");
			DataTable dt = ds.Tables["CreateCountingRoom"];
			// The names are sorted before comparing because AddData adds columns in control order.
			// DatabaseName and Number appear although nothing was typed into them, because AddData
			// adds a column for each returning input whatever its text.
			Assert.Equal(new[] { "BakDatabaseFileName", "BakDatabasePath", "CountingRoomName", "DatabaseName", "Number" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).OrderBy(n => n));
			Assert.Equal("a.bak", dt.Rows[0]["BakDatabaseFileName"]);
			Assert.Equal("帐套二", dt.Rows[0]["CountingRoomName"]);
		}
	}
}
