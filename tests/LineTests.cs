// The line dialog's jobs (L1-L7, ../shared/JOBS.md) through ManageLine as Manage opens it.
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PluginForms;
using PluginInterface;
using Sto_Move_Butsaalt;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test opens Manage, runs one or more ManageLine dialogs through the Line helper, and
	/// then checks Host.Messages and the rows the dialogs wrote; the helpers at the bottom hold the
	/// shared steps.
	/// </summary>
	public class LineTests
	{
		[Fact]
		public void L1_Barcode()
		{
			Host.Run(() =>
			{
				Line(New(1), "Шинэ мөр", l =>
				{
					TextEdit barcode = E<TextEdit>(l, "tbBarcode");
					// A known barcode fills product 1, its price row 1 and a default quantity of
					// 1.
					Find(l, "8650001000011");
					Assert.Equal(1, E<_btnEdit>(l, "bteProductName")._choosed_id);
					Assert.Equal(1, Convert.ToInt32(E<LookUpEdit>(l, "luePriceUnit").EditValue));
					Assert.Equal(1, E<CalcEdit>(l, "calcQuantity").Value);
					// The two handlers are queued for the two dialogs the unknown barcode 111 is
					// expected to raise: the first is simply accepted, and in FAddBarcode product
					// 2 is chosen, so 111 is added to that existing product (checked at the end).
					Host.Answer(Ok);
					Host.Answer(f => { ((FAddBarcode)f).lueProductName.EditValue = 2; Ok(f); });
					Host.Type(barcode, "111");
					Host.Click(E<SimpleButton>(l, "btnFindBarcode"));
					Assert.Equal(2, E<_btnEdit>(l, "bteProductName")._choosed_id);
					// For 222 the last radio option and FCreateProduct make a new product, which
					// the final check finds as id 6 named Шинэ бараа.
					Host.Answer(f => { f.Controls.OfType<RadioButton>().Last().Checked = true; Ok(f); });
					Host.Answer(f => { ((FCreateProduct)f).tbName.Text = "Шинэ бараа"; Ok(f); });
					Find(l, "222");
					// With an import_price row in place, looking up 333 is expected to stop with
					// the message checked after Line, so no product gets that barcode.
					Host.Query("INSERT INTO import_price VALUES (1, 10)");
					Host.Answer(Ok);
					Host.Reply(DialogResult.OK);
					Find(l, "333");
				});
				Assert.Equal(new[] { "Сначала завершите импорт цен." }, Host.Messages);
				// Rows joins columns with spaces and rows with commas, so the expected text reads:
				// 111 on product 2, 222 on the new product 6, and no row for 333.
				Assert.Equal("111 2 Элсэн чихэр,222 6 Шинэ бараа", Rows("SELECT barcode, id, name FROM product WHERE barcode IN ('111','222','333') ORDER BY barcode"));
			});
		}

		[Fact]
		public void L2_ProductPickers()
		{
			Host.Run(() =>
			{
				// A day-first culture: the list is still the balance on 6 January, not on 1 June.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
				Manage manage = New(1);
				manage.deDate.EditValue = new DateTime(2026, 1, 6);
				Line(manage, "Шинэ мөр", l =>
				{
					_btnEdit code = E<_btnEdit>(l, "bteProductCode"), name = E<_btnEdit>(l, "bteProductName");
					// Only products 1 and 2 are offered in the code picker; ids are sorted before
					// comparing.
					Assert.Equal(new[] { 1, 2 }, code.ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["id"])).OrderBy(i => i));
					// A barcode entered in the code picker fills the name, and a name entered in
					// the name picker fills the code, so both directions are checked.
					Host.Type(code, "8650001000028");
					Host.Key(code, Keys.Enter);
					Assert.Equal("Элсэн чихэр", name.Text);
					Host.Type(name, "Гурил 1-р зэрэг");
					Host.Key(name, Keys.Enter);
					Assert.Equal("8650001000011", code.Text);
					// The OK reply is queued before the unknown code 999 so its not-found box is
					// answered; the picker is then left with no product (-1).
					Host.Reply(DialogResult.OK);
					Host.Type(code, "999");
					Host.Key(code, Keys.Enter);
					Assert.Equal(-1, code._choosed_id);
					// Yes accepts the offer to create the unknown name, and FCreateProduct gets
					// barcode 777, which the last check reads back from product.
					Host.Reply(DialogResult.Yes);
					Host.Answer(f => { ((FCreateProduct)f).tbBarCode.Text = "777"; Ok(f); });
					Host.Type(name, "Шинэ бараа");
					Host.Key(name, Keys.Enter);
				});
				Assert.Equal(new[] { "999 — штрихкод не найден.", "Шинэ бараа — товар не найден. Создать новый?" }, Host.Messages);
				Assert.Equal("777", Rows("SELECT barcode FROM product WHERE name='Шинэ бараа'"));
			});
		}

		[Fact]
		public void L3_Price()
		{
			Host.Run(() =>
			{
				decimal offered = 0;
				Line(New(1), "Шинэ мөр", l =>
				{
					LookUpEdit price = E<LookUpEdit>(l, "luePriceUnit");
					// Product 3 lists price rows 4 then 3; with the first one selected the series
					// is M-0112.
					Find(l, "8650001000035");
					Assert.Equal(new[] { 4, 3 }, ((DataTable)price.Properties.DataSource).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["id"])));
					Assert.Equal("M-0112", E<TextEdit>(l, "tbSeriesNum").Text);
					// F4, Down, Enter opens the list and takes its second row, price 3, which
					// brings its own series, production date and days left.
					Host.Key(price, Keys.F4);
					Host.Key(price, Keys.Down);
					Host.Key(price, Keys.Enter);
					Assert.Equal(3, Convert.ToInt32(price.EditValue));
					Assert.Equal("M-0107", E<TextEdit>(l, "tbSeriesNum").Text);
					Assert.Equal(new DateTime(2026, 1, 6), E<DateEdit>(l, "deProductionDate").DateTime);
					Assert.Equal(10, E<CalcEdit>(l, "calcDaysLeft").Value);
					// The handler records the price the dialog proposes (1900, checked after Line)
					// before typing 2000.
					Host.Answer(f => { offered = ((FSetPriceUnit)f).tbPriceUnit.Value; ((FSetPriceUnit)f).tbPriceUnit.Value = 2000; Ok(f); });
					Host.Click(E<SimpleButton>(l, "btnSetPriceUnit"));
					// A hand price shows as price id -1 with the typed revenue, and the series
					// chosen before stays.
					Assert.Equal(-1, Convert.ToInt32(price.EditValue));
					Assert.Equal(2000m, Convert.ToDecimal(price.GetColumnValue("revenue")));
					Assert.Equal("M-0107", E<TextEdit>(l, "tbSeriesNum").Text);
				});
				Assert.Equal(1900m, offered);
			});
		}

		[Fact]
		public void L4_Series()
		{
			Host.Run(() =>
			{
				int listed = 0;
				Line(New(1), "Шинэ мөр", l =>
				{
					Find(l, "8650001000011");
					// The series list is expected to hold one row (checked after Line); taking it
					// fills price, series, production date and days left.
					Host.Answer(f => { FChooseSeriesNo s = (FChooseSeriesNo)f; listed = s.gvSeries.RowCount; s.gvSeries.FocusedRowHandle = 0; Ok(f); });
					Host.Click(E<SimpleButton>(l, "btnChooseSeries"));
					LookUpEdit price = E<LookUpEdit>(l, "luePriceUnit");
					Assert.Equal(-1, Convert.ToInt32(price.EditValue));
					Assert.Equal(2200m, Convert.ToDecimal(price.GetColumnValue("revenue")));
					Assert.Equal("G-2601", E<TextEdit>(l, "tbSeriesNum").Text);
					Assert.Equal(new DateTime(2025, 12, 20), E<DateEdit>(l, "deProductionDate").DateTime);
					Assert.Equal(180, E<CalcEdit>(l, "calcDaysLeft").Value);
				});
				Assert.Equal(1, listed);
			});
		}

		[Fact]
		public void L5_QuantityCalculator()
		{
			Host.Run(() =>
			{
				Line(New(1), "Шинэ мөр", l =>
				{
					Host.Answer(f => { ((FQtyCalc)f).tbWeightPure.Value = 2.5m; Ok(f); });
					Host.Click(E<SimpleButton>(l, "btnCalcQuantity"));
					Assert.Equal(2.5m, E<CalcEdit>(l, "calcQuantity").Value);
					Host.Answer(f => { ((FQtyCalc)f).tbWeightPure.Value = 3m; Ok(f); });
					// ProcessCmdKey is not public, so it is invoked through reflection with an
					// empty Message; F4 is expected to open the same calculator as the button.
					typeof(ManageLine).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(l, new object[] { new Message(), Keys.F4 });
					Assert.Equal(3m, E<CalcEdit>(l, "calcQuantity").Value);
				});
			});
		}

		[Fact]
		public void L6_Amounts()
		{
			Host.Run(() =>
			{
				Line(New(1), "Шинэ мөр", l =>
				{
					Find(l, "8650001000028");
					Host.Type(E<CalcEdit>(l, "calcQuantity"), "4");
					// With quantity 4, the amount is 4 × 2500 = 10000 and the price-unit amount 4
					// × 3000 = 12000.
					Assert.Equal(4 * 2500m, E<CalcEdit>(l, "calcAmount").Value);
					Assert.Equal(4 * 3000m, E<CalcEdit>(l, "calcPriceUnitAmount").Value);
					// Two hand prices in a row: the second must replace the first, so the amount
					// follows each (6000, then 6400).
					foreach (decimal hand in new[] { 1500m, 1600m })
					{
						Host.Answer(f => { ((FSetPriceUnit)f).tbPriceUnit.Value = hand; Ok(f); });
						Host.Click(E<SimpleButton>(l, "btnSetPriceUnit"));
						Assert.Equal(4 * hand, E<CalcEdit>(l, "calcPriceUnitAmount").Value);
					}
				});
			});
		}

		[Fact]
		public void L7_SaveLine()
		{
			Host.Run(() =>
			{
				Manage manage = New(1);
				Line(manage, "Шинэ мөр", l =>
				{
					Find(l, "8650001000011");
					Host.Type(E<CalcEdit>(l, "calcQuantity"), "3");
					// Enter in the quantity field saves the line but keeps the dialog open and
					// resets it for the next one: DialogResult stays None and quantity goes back
					// to 1.
					Host.Key(E<CalcEdit>(l, "calcQuantity"), Keys.Enter);
					Assert.Equal(DialogResult.None, l.DialogResult);
					Assert.Equal(1, E<CalcEdit>(l, "calcQuantity").Value);
					Assert.Equal(0, manage.gvGridLines.FocusedRowHandle);
				});
				// The saved row has no full_id yet, and its required_date_time is the systemDate
				// of Manage to the second, which the "s" format and the to_char pattern both
				// print.
				Assert.Equal("8650001000011 3 " + Host.Get<DateTime>(manage, "systemDate").ToString("s"), Rows("SELECT barcode, quantity, to_char(required_date_time, 'YYYY-MM-DD\"T\"HH24:MI:SS') FROM move_product_line WHERE full_id IS NULL"));
			});
		}

		[Fact]
		public void L7_Balance()
		{
			Host.Run(() =>
			{
				// The seeded document already holds a line of 60 of product 1; the first message
				// shows 40.00 left beside it.
				string fullId = Doc();
				Manage manage = Host.Open(Host.Settings(false), fullId);
				Line(manage, "Шинэ мөр", l =>
				{
					Find(l, "8650001000011");
					// Worked numbers: 40 available, so 40.01 is refused and 30 saved; then 10
					// available, so 10.01 is refused, while 10.004 is saved and stored with three
					// decimals.
					Save(l, "40.01", "'Гурил 1-р зэрэг': недостаточно остатка. Доступно: 40.00\r\n");
					Save(l, "30", null);
					Save(l, "10.01", "'Гурил 1-р зэрэг': недостаточно остатка. Доступно: 10.00\r\n");
					Save(l, "10.004", null);
				});
				// Editing the seeded line counts its own 60 back: 60 passes and 60.01 is refused
				// with 60.00 available.
				manage.gvGridLines.FocusedRowHandle = 0;
				Line(manage, null, l => Save(l, "60", null));
				Line(manage, null, l => Save(l, "60.01", "'Гурил 1-р зэрэг': недостаточно остатка. Доступно: 60.00\r\n"));
				// With is_for_action cleared and the document reopened, 1000 is saved with no
				// balance message.
				Host.Query("UPDATE uUserWhs SET is_for_action=0");
				manage = Host.Open(Host.Settings(false), fullId);
				Line(manage, "Шинэ мөр", l =>
				{
					Find(l, "8650001000011");
					Save(l, "1000", null);
				});
				Assert.Equal("60.000,30.000,10.004,1000.000", Rows("SELECT quantity FROM move_product_line ORDER BY id"));
			});
		}

		[Fact]
		public void L7_NonStoreSeries()
		{
			Host.Run(() =>
			{
				Host.Query("UPDATE receipt SET earn_information_num=NULL, days_left=0 WHERE product_id=5");
				Manage manage = New(1);
				// Warehouse 2 is the source here; the messages below give its balance per series.
				manage.bteFromWH._choosed_id = 2;
				Line(manage, "Шинэ мөр", l =>
				{
					Find(l, "8650001000042");
					// Before a series is taken from the list even 1 is refused with 0.00 for
					// T-2601; after Series 20 are available, then 10 once the first 10 is saved.
					Save(l, "1", "'Цай ногоон', серия 'T-2601': недостаточно остатка. Доступно: 0.00\r\n");
					Series(l);
					Save(l, "21", "'Цай ногоон', серия 'T-2601': недостаточно остатка. Доступно: 20.00\r\n");
					Save(l, "10", null);
					Series(l);
					Save(l, "11", "'Цай ногоон', серия 'T-2601': недостаточно остатка. Доступно: 10.00\r\n");
					Save(l, "10", null);
					Find(l, "8650001000059");
					Series(l);
					// This product ends up with no series; saving asks whether to go on, No keeps
					// the line unsaved and Yes saves it with an empty series (last row of the
					// final check).
					Save(l, "2", "Серийный номер не указан. Продолжить?", DialogResult.No);
					Save(l, "2", "Серийный номер не указан. Продолжить?", DialogResult.Yes);
				});
				Assert.Equal("8650001000042 10 T-2601,8650001000042 10 T-2601,8650001000059 2 ", Rows("SELECT barcode, quantity, coalesce(earn_information_num, '') FROM move_product_line ORDER BY id"));
			});
		}

		[Fact]
		public void L7_MissingProductQuantityPrice()
		{
			Host.Run(() =>
			{
				// With nothing chosen and quantity 0, one message lists all three missing parts,
				// and the count stays at the single line Doc seeded.
				Line(Host.Open(Host.Settings(false), Doc()), "Шинэ мөр", l => Save(l, "0", "Не выбран товар.\r\nНе указано количество.\r\nНе выбрана цена.\r\n"));
				Assert.Equal("1", Rows("SELECT count(*) FROM move_product_line"));
			});
		}

		[Fact]
		public void L7_Rights()
		{
			Host.Run(() =>
			{
				string fullId = Doc();
				System.Collections.Specialized.NameValueCollection settings = Host.Settings(false);
				settings["UserID"] = "2";
				// User 2 editing user 1's line is refused; the new-line attempt after it is
				// refused before any dialog opens, so Bar is called without Line and only a Reply
				// is queued.
				Line(Host.Open(settings, fullId), null, l => Save(l, "50", "Нет прав на изменение чужой записи."));
				Host.Messages.Clear();
				Host.Reply(DialogResult.OK);
				Host.Bar(Host.Open(settings, fullId), "Шинэ мөр");
				Assert.Equal("Бусдын хийсэн гүйлгээг устгах, засах боломжгүй!", Host.Messages.Single());
				// coalesce gives 0 for a null edit_user_id and Replace turns " 0" into " ", so "60
				// " means the quantity and the editor are both unchanged.
				Assert.Equal("60 ", Rows("SELECT quantity, coalesce(edit_user_id, 0) FROM move_product_line").Replace(" 0", " "));
				settings["is_can_repair_others"] = "true";
				Line(Host.Open(settings, fullId), null, l => Save(l, "50", null));
				Line(Host.Open(settings, fullId), "Шинэ мөр", l => { Find(l, "8650001000028"); Save(l, "1", null); });
				// Both lines now show user 2 (editor of the first, creator of the second), and
				// both have an edit time, the new line included.
				Assert.Equal("50 2 1,1 2 1", Rows("SELECT quantity, coalesce(edit_user_id, created_user_id), CASE WHEN edit_date_time IS NULL THEN 0 ELSE 1 END FROM move_product_line ORDER BY id"));
			});
		}

		[Fact]
		public void L3_HandPriceSurvivesEdit()
		{
			Host.Run(() =>
			{
				Manage manage = New(1);
				Line(manage, "Шинэ мөр", l =>
				{
					Find(l, "8650001000011");
					Host.Answer(f => { ((FSetPriceUnit)f).tbPriceUnit.Value = 2000; Ok(f); });
					Host.Click(E<SimpleButton>(l, "btnSetPriceUnit"));
					Save(l, "1", null);
				});
				// Reopening the saved line keeps price id -1, and saving it again keeps revenue
				// 2000 with quantity_product -1.
				Line(manage, null, l =>
				{
					Assert.Equal(-1, Convert.ToInt32(E<LookUpEdit>(l, "luePriceUnit").EditValue));
					Save(l, "2", null);
				});
				Assert.Equal("2 -1 2000", Rows("SELECT quantity, quantity_product, revenue FROM move_product_line"));
			});
		}

		/// <summary>
		/// Opens a new document with the partner already set, as Manage refuses a new line without
		/// one (see M5 in ManageTests).
		/// </summary>
		private static Manage New(int partner)
		{
			Manage manage = Host.Open(Host.Settings(false));
			manage.lueToPartner.EditValue = partner;
			return manage;
		}

		/// <summary>
		/// Seeds one document and one line of 60 of product 1 for user 1, both at 10:00 on 1
		/// December 2026; Rows would join several ids with commas, so this expects to be the only
		/// document.
		/// </summary>
		private static string Doc()
		{
			DateTime time = new DateTime(2026, 12, 1, 10, 0, 0);
			Host.Query("INSERT INTO move_product_line (product_code, barcode, product_id, quantity, real, quantity_product, revenue, required_date_time, created_user_id) VALUES ('8650001000011', '8650001000011', 1, 60, 1800, 1, 2200, @p0, 1)", time);
			Host.Query("INSERT INTO tSto_MoveButsaalt_Transaction (SysDateTime, Огноо, PartnerID, user_id, CreatedUserID) VALUES (@p0, @p0, 1, 1, 1)", time);
			return Rows("SELECT full_id FROM VSto_MoveButsaalt");
		}

		/// <summary>
		/// Queues a handler that runs body on the ManageLine, then opens the dialog with F2 on the
		/// focused row when button is null, else with the toolbar item of that caption, which
		/// Host.Bar must report as true.
		/// </summary>
		private static void Line(Manage manage, string button, Action<ManageLine> body)
		{
			Exception error = null;
			Host.Answer(form =>
			{
				// An exception in body is held instead of thrown inside the modal dialog, and
				// rethrown once the dialog is gone, keeping its original stack trace.
				try
				{
					body((ManageLine)form);
				}
				catch (Exception e)
				{
					error = e;
				}
				// A body that leaves the dialog open gets it cancelled, so the modal call returns
				// and the test goes on.
				if (form.DialogResult == DialogResult.None)
				{
					form.DialogResult = DialogResult.Cancel;
				}
			});
			if (button == null)
			{
				Host.Key(manage, Keys.F2);
			}
			else
			{
				Assert.True(Host.Bar(manage, button));
			}
			if (error != null)
			{
				ExceptionDispatchInfo.Capture(error).Throw();
			}
		}

		private static T E<T>(ManageLine line, string name)
		{
			return Host.Get<T>(line, name);
		}

		private static void Find(ManageLine line, string barcode)
		{
			Host.Type(E<TextEdit>(line, "tbBarcode"), barcode);
			Host.Key(E<TextEdit>(line, "tbBarcode"), Keys.Enter);
		}

		private static void Series(ManageLine line)
		{
			Host.Answer(f => { ((FChooseSeriesNo)f).gvSeries.FocusedRowHandle = 0; Ok(f); });
			Host.Click(E<SimpleButton>(line, "btnChooseSeries"));
		}

		/// <summary>
		/// Earlier messages are cleared and a reply is queued only when a message is expected; with
		/// null expected, LastOrDefault gives null only if no message appeared.
		/// </summary>
		private static void Save(ManageLine line, string quantity, string message, DialogResult reply = DialogResult.OK)
		{
			Host.Messages.Clear();
			if (message != null)
			{
				Host.Reply(reply);
			}
			Host.Type(E<CalcEdit>(line, "calcQuantity"), quantity);
			Host.Click(E<SimpleButton>(line, "btnSave"));
			Assert.Equal(message, Host.Messages.LastOrDefault());
		}

		/// <summary>
		/// AcceptButton must be a Button, or the cast throws.
		/// </summary>
		private static void Ok(Form form)
		{
			((Button)form.AcceptButton).PerformClick();
		}

		/// <summary>
		/// Values print with the invariant culture, so decimals read like "60.000" whatever the
		/// thread culture is, such as the en-GB set in L2.
		/// </summary>
		private static string Rows(string sql)
		{
			return string.Join(",", Host.Query(sql).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)))));
		}
	}
}
