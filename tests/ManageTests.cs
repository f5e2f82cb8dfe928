// The document window's jobs (M1-M12, ../shared/JOBS.md) through Manage as example/ opens it.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Sto_Move_Butsaalt;
using Xunit;

namespace Tests
{
	public class ManageTests
	{
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void M1_NewDocument(bool ofDb)
		{
			Host.Run(() =>
			{
				Manage manage = Host.Open(Host.Settings(ofDb), null, null, null, null, null, "тайлбар");
				Assert.Equal("Шилжилт орлогод буцаах", manage.Text);
				Assert.Equal(DateTime.Today, manage.deDate.DateTime.Date);
				DataTable partners = (DataTable)manage.lueToPartner.Properties.DataSource;
				Assert.Equal(new[] { -2, 1, 2, 3, -3 }.OrderBy(i => i), partners.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID"])).OrderBy(i => i));
				Assert.Equal(new[] { 1, 2, 3 }, manage.bteFromWH.ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID"])).OrderBy(i => i));
				Assert.Equal(1, manage.bteFromWH._choosed_id);
				Assert.Equal("Төв агуулах", manage.bteFromWH.Text);
				Assert.Equal(ofDb, Host.Get<Control>(manage, "bteCountry").Visible);
				Assert.Equal("Баталгаажаагүй", Host.Get<Control>(manage, "lblStatus").Text);
				Assert.Equal("тайлбар", manage.Controls.Find("Тайлбар", true)[0].Text);
			});
		}
	}
}
