// The document window's jobs (M1-M12, ../shared/JOBS.md) through Manage as example/ opens it.
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using PluginInterface;
using Sto_Move_Butsaalt;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test opens Manage through Host with settings from Host.Settings, where ofDb picks one
	/// of two setups, then drives its controls and checks controls, Host.Messages and the tables.
	/// </summary>
	public class ManageTests
	{
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void M1_NewDocument(bool ofDb)
		{
			Host.Run(() =>
			{
				// The last argument is the description, shown in the control named Тайлбар.
				Manage manage = Host.Open(Host.Settings(ofDb), null, null, null, null, null, "тайлбар");
				Assert.Equal("Шилжилт орлогод буцаах", manage.Text);
				Assert.Equal(DateTime.Today, manage.deDate.DateTime.Date);
				DataTable partners = (DataTable)manage.lueToPartner.Properties.DataSource;
				// Both sides are sorted, so only the set of partner ids is checked, -2 and -3
				// included beside partners 1 to 3.
				Assert.Equal(new[] { -2, 1, 2, 3, -3 }.OrderBy(i => i), partners.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID"])).OrderBy(i => i));
				Assert.Equal(new[] { 1, 2, 3 }, manage.bteFromWH.ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID"])).OrderBy(i => i));
				Assert.Equal(1, manage.bteFromWH._choosed_id);
				Assert.Equal("Төв агуулах", manage.bteFromWH.Text);
				// The country picker is shown only with ofDb.
				Assert.Equal(ofDb, Host.Get<Control>(manage, "bteCountry").Visible);
				Assert.Equal("Баталгаажаагүй", Host.Get<Control>(manage, "lblStatus").Text);
				Assert.Equal("тайлбар", manage.Controls.Find("Тайлбар", true)[0].Text);
			});
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void M2_ExistingDocument(bool ofDb)
		{
			Host.Run(() =>
			{
				// A confirmed document of user 1 on warehouse 2 with one line for barcode
				// 8650001000042.
				string id = Seed(1, 2, 1, "8650001000042");
				NameValueCollection settings = Host.Settings(ofDb);
				settings["is_can_see_cost"] = "false";
				Manage manage = Host.Open(settings, id);
				Assert.Equal("Шилжилт орлогод буцаах засах", manage.Text);
				Assert.Equal("1", Host.Get<TextEdit>(manage, "txtNumber").Text);
				Assert.Equal(new DateTime(2026, 12, 1), manage.deDate.DateTime.Date);
				Assert.Equal("хуучин", manage.Controls.Find("Тайлбар", true)[0].Text);
				Assert.Equal(2, Convert.ToInt32(manage.lueToPartner.EditValue));
				Assert.Equal(2, manage.bteFromWH._choosed_id);
				// Without ofDb the country stays unset (-1); with it, country 1.
				Assert.Equal(ofDb ? 1 : -1, Country(manage)._choosed_id);
				Assert.Equal(1, manage.gvGridLines.RowCount);
				Assert.Equal("Цай ногоон", manage.gvGridLines.GetRowCellDisplayText(0, manage.gvGridLines.Columns["Нэр"]));
				Assert.Equal("Баталгаажсан", Host.Get<Control>(manage, "lblStatus").Text);
				// A confirmed document can't be saved again.
				Assert.False(Host.Get<Control>(manage, "btnSave").Enabled);
				Assert.Equal("Брэнд", manage.gvGridLines.Columns["PropValue1"].Caption);
				Assert.Equal("Үйлдвэрлэсэн улс", manage.gvGridLines.Columns["PropValue2"].Caption);
				// With is_can_see_cost false, the warehouse-move band is expected hidden.
				Assert.False(Host.Get<DevExpress.XtraGrid.Views.BandedGrid.GridBand>(manage, "bandWarehouseMove").Visible);
			});
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void M3_Save(bool ofDb)
		{
			Host.Run(() =>
			{
				Manage manage = Host.Open(Host.Settings(ofDb));
				// Номин Трейд is partner 2, as the stored PartnerID shows.
				Pick(manage.lueToPartner, "Номин Трейд");
				Host.Click(Host.Get<Control>(manage, "btnSave"));
				Assert.Equal(DialogResult.OK, manage.DialogResult);
				DataRow row = Host.Query("SELECT * FROM tSto_MoveButsaalt_Transaction WHERE full_id=@p0", manage.full_id).Rows[0];
				Assert.Equal(2, row["PartnerID"]);
				Assert.Equal(1, row["user_id"]);
				Assert.Equal(1, row["CreatedUserID"]);
				// MainUserID is written only with ofDb; otherwise it stays NULL.
				Assert.Equal(ofDb ? (object)1 : DBNull.Value, row["MainUserID"]);
				Assert.Equal(DateTime.Today, ((DateTime)row["Огноо"]).Date);
				manage = Host.Open(Host.Settings(ofDb), manage.full_id);
				Host.Type(Host.Get<TextEdit>(manage, "memoDescription"), "засвар");
				Host.Click(Host.Get<Control>(manage, "btnSave"));
				Assert.Equal(DialogResult.OK, manage.DialogResult);
				row = Host.Query("SELECT * FROM tSto_MoveButsaalt_Transaction WHERE full_id=@p0", manage.full_id).Rows[0];
				Assert.Equal("засвар", row["Тайлбар"]);
				Assert.Equal(1, row["LastUpdatedUserID"]);
				// Saving the reopened document updated its one row instead of adding a second.
				Assert.Equal(1, Host.Query("SELECT * FROM tSto_MoveButsaalt_Transaction").Rows.Count);
			});
		}

		[Fact]
		public void M3_Checks()
		{
			Host.Run(() =>
			{
				Manage manage = Host.Open(Host.Settings(true));
				// The empty date, missing warehouse and missing country come back together in one
				// message, each item starting with a newline and "- ".
				Host.Type(manage.deDate, "");
				Press(manage.bteFromWH, ButtonPredefines.Delete);
				Press(Country(manage), ButtonPredefines.Delete);
				Host.Reply(DialogResult.OK);
				Host.Click(Host.Get<Control>(manage, "btnSave"));
				Assert.Equal("\n- Огноо хоосон байна.\n- Агуулах сонгоогүй байна.\n- Улс сонгоогүй байна.", Host.Messages.Single());
				Pick(manage.bteFromWH, "Төв агуулах");
				Host.Type(manage.deDate, DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"));
				Host.Reply(DialogResult.OK);
				Host.Click(Host.Get<Control>(manage, "btnSave"));
				// Messages[1], because the first message is still in the list; the midnight of
				// tomorrow is refused and nothing is written.
				Assert.StartsWith("\n- Систем дээрх өнөөдрөөс хойшоо огноо", Host.Messages[1]);
				Assert.Equal(string.Empty, manage.full_id);
				Assert.Equal(0, Host.Query("SELECT * FROM tSto_MoveButsaalt_Transaction").Rows.Count);
				// 23:59 today passes while 00:00 tomorrow was refused, so the future check goes by
				// day.
				manage.deDate.DateTime = DateTime.Today.AddMinutes(1439);
				Host.Click(Host.Get<Control>(manage, "btnSave"));
				Assert.Equal(DialogResult.OK, manage.DialogResult);
				Assert.Equal(1, Host.Query("SELECT * FROM tSto_MoveButsaalt_Transaction WHERE MainUserID=1").Rows.Count);
			});
		}

		[Fact]
		public void M3_OthersDocument()
		{
			Host.Run(() =>
			{
				string id = Seed(1, 1, 0, "8650001000011");
				NameValueCollection settings = Host.Settings(false);
				settings["UserID"] = "2";
				Manage manage = Host.Open(settings, id);
				manage.gvGridLines.FocusedRowHandle = 0;
				// One OK is queued for each of the four refusals below: save, confirm, new line
				// and delete.
				for (int i = 0; i < 4; i++)
				{
					Host.Reply(DialogResult.OK);
				}
				Host.Click(Host.Get<Control>(manage, "btnSave"));
				Host.Click(Host.Get<Control>(manage, "btnConfirm"));
				Host.Bar(manage, "Шинэ мөр");
				Host.Bar(manage, "Устгах");
				Assert.Equal(Enumerable.Repeat("Бусдын хийсэн гүйлгээг устгах, засах боломжгүй!", 4), Host.Messages);
				Assert.Equal(DialogResult.None, manage.DialogResult);
				Assert.Equal(1, Host.Query("SELECT * FROM move_product_line").Rows.Count);
				// Nothing was written: no LastUpdatedUserID and bChecked still 0.
				Assert.Equal(0, Host.Query("SELECT * FROM tSto_MoveButsaalt_Transaction WHERE LastUpdatedUserID IS NOT NULL OR bChecked<>0").Rows.Count);
				settings["is_can_repair_others"] = "true";
				manage = Host.Open(settings, id);
				Host.Click(Host.Get<Control>(manage, "btnSave"));
				Assert.Equal(DialogResult.OK, manage.DialogResult);
				// With is_can_repair_others the save goes through and records user 2 as the last
				// editor.
				Assert.Equal(2, Host.Query("SELECT LastUpdatedUserID FROM tSto_MoveButsaalt_Transaction").Rows[0][0]);
			});
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void M4_ConfirmUnconfirm(bool ofDb)
		{
			Host.Run(() =>
			{
				string id = Seed(1, 1, 0, "8650001000011");
				// A row of 9 for this document in tSto_Move_Butsaalt_Transaction, a table apart
				// from the header one, shows whether confirming replaces what is there.
				Host.Query("INSERT INTO tSto_Move_Butsaalt_Transaction (full_id, quantity) VALUES (@p0, 9)", id);
				Manage manage = Host.Open(Host.Settings(ofDb), id);
				Control confirm = Host.Get<Control>(manage, "btnConfirm");
				Assert.True(confirm.Enabled);
				Host.Click(confirm);
				Assert.Equal("Баталгаажсан", Host.Get<Control>(manage, "lblStatus").Text);
				Assert.Equal("Баталгаажуулалтыг хүчингүй болгох", confirm.Text);
				Assert.False(Host.Get<Control>(manage, "btnSave").Enabled);
				Assert.False(Host.Get<BarItem>(manage, "btnNewLine").Enabled);
				// With ofDb confirming leaves only the seeded quantity 2 there; without it the
				// table ends empty and bChecked stays 0 though the label reads confirmed.
				Assert.Equal(ofDb ? new[] { 2m } : new decimal[0], Host.Query("SELECT quantity FROM tSto_Move_Butsaalt_Transaction WHERE full_id=@p0", id).Rows.Cast<DataRow>().Select(r => (decimal)r[0]));
				Assert.Equal(ofDb ? 1 : 0, Host.Query("SELECT bChecked FROM tSto_MoveButsaalt_Transaction").Rows[0][0]);
				Host.Click(confirm);
				Assert.Equal("Баталгаажаагүй", Host.Get<Control>(manage, "lblStatus").Text);
				Assert.Equal("Батлах", confirm.Text);
				Assert.True(Host.Get<Control>(manage, "btnSave").Enabled);
				Assert.Equal(0, Host.Query("SELECT * FROM tSto_Move_Butsaalt_Transaction").Rows.Count);
				// Unconfirming empties the table and sets bChecked to 3, not back to 0.
				Assert.Equal(3, Host.Query("SELECT bChecked FROM tSto_MoveButsaalt_Transaction").Rows[0][0]);
				Assert.True(manage.IsDBChanged);
				Assert.Empty(Host.Messages);
				DevExpress.XtraGrid.Views.BandedGrid.BandedGridView view = Host.Open(Host.Settings(ofDb), id).gvGridLines;
				// Reopened, the grid shows the pending amount and that user 1 unconfirmed the
				// document today.
				Assert.Equal("176,400", view.GetRowCellDisplayText(0, view.Columns["Хүлээгдэж буй агуулахын үлдэгдэл дүн"]));
				Assert.StartsWith(DateTime.Today.ToShortDateString() + " ", view.GetRowCellDisplayText(0, view.Columns["Баталгаажуулалт хүчингүй болгосон огноо"]));
				Assert.Equal("1", view.GetRowCellDisplayText(0, view.Columns["Баталгаажуулалт хүчингүй болгосон хэрэглэгч"]));
			});
		}

		[Fact]
		public void M4_FailedStepKeepsState()
		{
			Host.Run(() =>
			{
				string id = Seed(1, 1, 0, "8650001000011");
				// Renaming the two functions makes the confirm and unconfirm steps fail.
				Host.Query("ALTER FUNCTION sSto_Move_Butsaalt_Confirm1 RENAME TO gone1; ALTER FUNCTION sSto_Move_Butsaalt_UnConfirm1 RENAME TO gone2");
				Manage manage = Host.Open(Host.Settings(true), id);
				Host.Type(Host.Get<TextEdit>(manage, "memoDescription"), "шинэ");
				Host.Reply(DialogResult.OK);
				Host.Click(Host.Get<Control>(manage, "btnConfirm"));
				Assert.StartsWith("... sSto_Move_Butsaalt_Confirm1:", Host.Messages.Single());
				Assert.Equal("Баталгаажаагүй", Host.Get<Control>(manage, "lblStatus").Text);
				// The description typed before confirming is not stored either, so a failed
				// confirm leaves the header as seeded.
				Assert.Equal("хуучин", Host.Query("SELECT Тайлбар FROM tSto_MoveButsaalt_Transaction").Rows[0][0]);
				// Marks the document confirmed directly so the failing unconfirm can be tried the
				// same way.
				Host.Query("UPDATE tSto_MoveButsaalt_Transaction SET bChecked=1");
				manage = Host.Open(Host.Settings(true), id);
				Host.Reply(DialogResult.OK);
				Host.Click(Host.Get<Control>(manage, "btnConfirm"));
				Assert.StartsWith("... sSto_Move_Butsaalt_UnConfirm1:", Host.Messages[1]);
				Assert.Equal("Баталгаажсан", Host.Get<Control>(manage, "lblStatus").Text);
				Assert.Equal(1, Host.Query("SELECT bChecked FROM tSto_MoveButsaalt_Transaction").Rows[0][0]);
			});
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void M5_NewLine(bool ofDb)
		{
			Host.Run(() =>
			{
				Manage manage = Host.Open(Host.Settings(ofDb));
				// This OK answers the missing-partner message; Ctrl+N later is expected to act
				// like the Шинэ мөр button.
				Host.Reply(DialogResult.OK);
				Host.Bar(manage, "Шинэ мөр");
				Pick(manage.lueToPartner, "Номин Трейд");
				Press(manage.bteFromWH, ButtonPredefines.Delete);
				Host.Reply(DialogResult.OK);
				Host.Key(manage, Keys.Control | Keys.N);
				Assert.Equal(new[] { "Харилцагчаа сонгоно уу?", "Агуулах сонгоно уу?" }, Host.Messages);
				Pick(manage.bteFromWH, "Төв агуулах");
				Line("8650001000028");
				Host.Bar(manage, "Шинэ мөр");
				DataRow line = Host.Query("SELECT * FROM move_product_line").Rows.Cast<DataRow>().Single();
				Assert.Equal(1m, line["quantity"]);
				// A line added to a new, unsaved document has no full_id yet.
				Assert.Equal(DBNull.Value, line["full_id"]);
				Assert.Equal(1, manage.gvGridLines.RowCount);
				Assert.Equal(line["id"], manage.gvGridLines.GetFocusedDataRow()["ID"]);
				Assert.Equal("Элсэн чихэр", manage.gvGridLines.GetRowCellDisplayText(0, manage.gvGridLines.Columns["Нэр"]));
			});
		}

		[Fact]
		public void M6_EditLine()
		{
			Host.Run(() =>
			{
				string id = Seed(1, 1, 0, "8650001000011", "8650001000028");
				Manage manage = Host.Open(Host.Settings(false), id);
				// Row 1 is the second seeded line, 8650001000028.
				manage.gvGridLines.FocusedRowHandle = 1;
				int line = Convert.ToInt32(manage.gvGridLines.GetFocusedDataRow()["ID"]);
				Host.Answer(form =>
				{
					Host.Type(Host.Get<TextEdit>(form, "calcQuantity"), "3");
					Host.Click(Host.Get<Control>(form, "btnSave"));
				});
				Host.Key(manage, Keys.F2);
				DataRow row = Host.Query("SELECT * FROM move_product_line WHERE id=@p0", line).Rows[0];
				Assert.Equal(3m, row["quantity"]);
				Assert.Equal(1, row["edit_user_id"]);
				// The data in Manage is updated too, without reopening the document.
				Assert.Equal(3m, manage.ds.Tables[manage.tMainTable].Rows[1]["quantity"]);
				int opened = 0;
				// Three handlers for three ways to open the focused line: Return on the grid, a
				// double-click on row 1 and the Edit menu; each is expected to open that same
				// line.
				for (int i = 0; i < 3; i++)
				{
					Host.Answer(form => { opened += ((ManageLine)form).i_ID == line ? 1 : 0; form.DialogResult = DialogResult.Cancel; });
				}
				Host.Key(Host.Get<GridControl>(manage, "gridLines"), Keys.Return);
				Host.DoubleClickRow(Host.Get<GridControl>(manage, "gridLines"), 1);
				Host.Get<ToolStripMenuItem>(manage, "menuEdit").PerformClick();
				Host.Pump();
				Assert.Equal(3, opened);
				Assert.Empty(Host.Messages);
			});
		}

		[Fact]
		public void M6_ReadOnly()
		{
			Host.Run(() =>
			{
				NameValueCollection settings = Host.Settings(false);
				settings["isEditable"] = "false";
				settings["is_can_see_cost"] = "false";
				Manage manage = Host.Open(settings, Seed(1, 1, 0, "8650001000011"));
				GridControl grid = Host.Get<GridControl>(manage, "gridLines");
				// With isEditable false, F2, double-click and the Edit menu are each expected to
				// raise no message.
				foreach (Action step in new Action[] { () => Host.Key(manage, Keys.F2), () => Host.DoubleClickRow(grid, 0), () => Host.Get<ToolStripMenuItem>(manage, "menuEdit").PerformClick() })
				{
					step();
					Host.Pump();
					Assert.Empty(Host.Messages);
				}
				bool editable = true;
				Host.Answer(form => { editable = Host.Get<Control>(form, "btnSave").Enabled; form.DialogResult = DialogResult.Cancel; });
				// Return still opens the line, but its save button is disabled.
				Host.Key(grid, Keys.Return);
				Assert.False(editable);
				// A confirmed document opens its lines with isEditable false even though these
				// settings allow editing.
				manage = Host.Open(Host.Settings(false), Seed(1, 2, 1, "8650001000042"));
				Host.Answer(form => { editable = ((FormPlugin)form).isEditable; form.DialogResult = DialogResult.Cancel; });
				Host.Key(manage, Keys.F2);
				Assert.False(editable);
			});
		}

		[Fact]
		public void M7_DeleteLine()
		{
			Host.Run(() =>
			{
				string id = Seed(1, 1, 0, "8650001000011", "8650001000028");
				Manage manage = Host.Open(Host.Settings(false), id);
				manage.gvGridLines.FocusedRowHandle = 0;
				// No keeps both lines; Yes then deletes the focused first one (8650001000011).
				Host.Reply(DialogResult.No);
				Host.Bar(manage, "Устгах");
				Assert.Equal(2, Host.Query("SELECT * FROM move_product_line").Rows.Count);
				Host.Reply(DialogResult.Yes);
				Host.Bar(manage, "Устгах");
				Assert.Equal("8650001000028", Host.Query("SELECT barcode FROM move_product_line").Rows.Cast<DataRow>().Single()[0]);
				Assert.Equal(1, manage.gvGridLines.RowCount);
				Host.Reply(DialogResult.Yes);
				// The context menu asks the same question and deletes the last line.
				Host.Get<ToolStripMenuItem>(manage, "menuDelete").PerformClick();
				Host.Pump();
				Assert.Equal(0, Host.Query("SELECT * FROM move_product_line").Rows.Count);
				Assert.Equal(0, manage.gvGridLines.RowCount);
				Assert.Equal(Enumerable.Repeat("Мөр устгах гэж байна. Зөвшөөрч байна уу?", 3), Host.Messages);
				Assert.True(manage.IsDBChanged);
			});
		}

		[Fact]
		public void M8_Excel()
		{
			Host.Run(() =>
			{
				Manage manage = Host.Open(Host.Settings(false), Seed(1, 1, 0, "8650001000011"));
				Host.Reply(DialogResult.OK);
				// The caption is matched with its trailing space; the message answered here
				// carries the path of the written file, which is read and then deleted.
				Assert.True(Host.Bar(manage, "Excel "));
				string text = File.ReadAllText(Host.Messages.Single());
				File.Delete(Host.Messages[0]);
				Assert.Contains("\"Бараа нэр\"", text);
				Assert.Contains("\"Гурил 1-р зэрэг\"", text);
			});
		}

		[Fact]
		public void M9_Copy()
		{
			Host.Run(() =>
			{
				Manage manage = Host.Open(Host.Settings(false), Seed(1, 1, 0, "8650001000011", "8650001000028"));
				GridControl grid = Host.Get<GridControl>(manage, "gridLines");
				DataGridView inner = Host.Get<DataGridView>(grid, "grid");
				inner.ClearSelection();
				int name = inner.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Бараа нэр").Index;
				// Selects Бараа нэр in both rows plus the cell to its left in row 1; the copy
				// keeps column order within a row, joins cells by tab and rows by CRLF, and leaves
				// unselected cells out.
				inner[name, 0].Selected = true;
				inner[name, 1].Selected = true;
				inner[name - 1, 1].Selected = true;
				Host.Key(grid, Keys.Control | Keys.C);
				Assert.Equal("Гурил 1-р зэрэг\r\n" + inner[name - 1, 1].FormattedValue + "\tЭлсэн чихэр", Clipboard.GetText());
			});
		}

		[Fact]
		public void M10_Partner()
		{
			Host.Run(() =>
			{
				Manage manage = Host.Open(Host.Settings(false));
				Host.Answer(form =>
				{
					Host.Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "view").FocusedRowHandle = 1;
					Host.Click(form.Controls.OfType<Button>().First(b => b.Text == "OK"));
				});
				Press(manage.lueToPartner, ButtonPredefines.Ellipsis);
				Assert.Equal("Номин Трейд", manage.lueToPartner.Text);
				// A partner added after the list was loaded appears once the form returns its id 6
				// with true.
				Host.Query("INSERT INTO tPartner VALUES (6, 'P006', 'Шинэ Харилцагч', 2, 1)");
				Host.Answer(form => { ((FormPlugin)form).resultList = new object[] { 6, true }; form.DialogResult = DialogResult.OK; });
				Press(manage.lueToPartner, ButtonPredefines.Ellipsis);
				Assert.Equal("Шинэ Харилцагч", manage.lueToPartner.Text);
				// With false as the second value the partner stays 6, although -2 is returned.
				Host.Answer(form => { ((FormPlugin)form).resultList = new object[] { -2, false }; form.DialogResult = DialogResult.OK; });
				Press(manage.lueToPartner, ButtonPredefines.Ellipsis);
				Assert.Equal(6, manage.lueToPartner.EditValue);
				// Cancel is expected to raise one message starting with Gl.dll.
				Host.Answer(form => form.DialogResult = DialogResult.Cancel);
				Host.Reply(DialogResult.OK);
				Press(manage.lueToPartner, ButtonPredefines.Ellipsis);
				Assert.StartsWith("Gl.dll", Host.Messages.Single());
				Press(manage.lueToPartner, ButtonPredefines.Delete);
				Assert.Null(manage.lueToPartner.EditValue);
			});
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void M11_Warehouse(bool ofDb)
		{
			Host.Run(() =>
			{
				Manage manage = Host.Open(Host.Settings(ofDb));
				Control confirm = Host.Get<Control>(manage, "btnConfirm"), save = Host.Get<Control>(manage, "btnSave");
				Assert.True(confirm.Enabled && save.Enabled);
				// Эрээн агуулах keeps saving on but turns confirming off and, with ofDb, sets
				// country 2.
				Pick(manage.bteFromWH, "Эрээн агуулах");
				Assert.False(confirm.Enabled);
				Assert.True(save.Enabled);
				Assert.Equal(ofDb ? 2 : -1, Country(manage)._choosed_id);
				// Дархан салбар turns off saving and both line buttons; with ofDb country becomes
				// 1.
				Pick(manage.bteFromWH, "Дархан салбар");
				Assert.False(save.Enabled || Host.Get<BarItem>(manage, "btnNewLine").Enabled || Host.Get<BarItem>(manage, "btnDeleteLine").Enabled);
				Assert.Equal(ofDb ? 1 : -1, Country(manage)._choosed_id);
				if (ofDb)
				{
					// After Хятад is picked, switching to Төв агуулах is expected to leave country
					// 2.
					Pick(Country(manage), "Хятад");
					Pick(manage.bteFromWH, "Төв агуулах");
					Assert.Equal(2, Country(manage)._choosed_id);
				}
				NameValueCollection settings = Host.Settings(ofDb);
				// isBatlah false turns confirming off on a new document.
				settings["isBatlah"] = "false";
				Assert.False(Host.Get<Control>(Host.Open(settings), "btnConfirm").Enabled);
			});
		}

		[Fact]
		public void M12_Close()
		{
			Host.Run(() =>
			{
				// A new document gets a line through the procedure and is then closed unsaved: the
				// line is expected to be removed and no header written.
				Manage manage = Exit(Host.Settings(false), null, form =>
				{
					// Rewriter turns EXEC text into SELECT * FROM the function and numbers each
					// distinct @name once, so both @p0 become $1 and one value is sent.
					Host.Query("EXEC pr_move_line_manage_butsaalt NULL,'1','8650001000011',1,1800,'',@p0,NULL,@p0,1,-1,2200,NULL,NULL,0", Host.Get<DateTime>(form, "systemDate"));
					Assert.Equal(1, Host.Query("SELECT * FROM move_product_line").Rows.Count);
				});
				// resultList holds the document id and whether it was saved; an unsaved new
				// document gives an empty id.
				Assert.Equal(new object[] { "", false }, manage.resultList);
				Assert.Equal(0, Host.Query("SELECT * FROM move_product_line").Rows.Count + Host.Query("SELECT * FROM tSto_MoveButsaalt_Transaction").Rows.Count);
				string id = Seed(1, 1, 0, "8650001000011");
				// Closing an existing document unsaved keeps its line and returns its id with
				// false.
				manage = Exit(Host.Settings(false), id, form => { });
				Assert.Equal(new object[] { id, false }, manage.resultList);
				Assert.Equal(1, Host.Query("SELECT * FROM move_product_line").Rows.Count);
				// Saving closes with OK, so Exit skips btnExit; the result carries the new id and
				// true, and with the seeded one there are two headers.
				manage = Exit(Host.Settings(false), null, form => Host.Click(Host.Get<Control>(form, "btnSave")));
				Assert.Equal(new object[] { manage.full_id, true }, manage.resultList);
				Assert.Equal(2, Host.Query("SELECT * FROM tSto_MoveButsaalt_Transaction").Rows.Count);
			});
		}

		/// <summary>
		/// Opens Manage as example/ does and shows it modally; the queued handler runs the user's
		/// steps and then presses btnExit unless they already closed it with OK, and the dialog is
		/// returned afterwards so resultList can be checked.
		/// </summary>
		private static Manage Exit(NameValueCollection settings, string id, Action<Manage> user)
		{
			Manage manage = Example.Program.Open(settings, new object[] { id });
			Host.Answer(form =>
			{
				user(manage);
				if (manage.DialogResult != DialogResult.OK)
				{
					Host.Click(Host.Get<Control>(form, "btnExit"));
				}
			});
			manage.ShowDialog();
			return manage;
		}

		private static string Seed(int user, int warehouse, int confirmed, params string[] barcodes)
		{
			// Each seeded document is one minute after the one before, starting 09:30 on 1
			// December 2026, so ids stay distinct; the id is that time to milliseconds.
			DateTime time = new DateTime(2026, 12, 1, 9, 30, 0).AddMinutes(Host.Query("SELECT * FROM tSto_MoveButsaalt_Transaction").Rows.Count);
			string id = time.ToString("yyyy-MM-dd'T'HH:mm:ss.fff");
			// The warehouse goes into user_id (M2 reads it back as the source warehouse) and user
			// into CreatedUserID; partner 2, MainUserID 1 and the description хуучин are fixed.
			Host.Query("INSERT INTO tSto_MoveButsaalt_Transaction (SysDateTime,Огноо,PartnerID,user_id,Тайлбар,CreatedUserID,MainUserID,bChecked) VALUES (@p0,@p0,2,@p1,'хуучин',@p2,1,@p3)", time, warehouse, user, confirmed);
			foreach (string barcode in barcodes)
			{
				// Each line takes its product id and codes from product, so an unknown barcode
				// adds no line; quantity 2 and price id -1 with revenue 2200 are fixed.
				Host.Query("INSERT INTO move_product_line (full_id,product_code,barcode,product_id,quantity,real,quantity_product,revenue,date,created_user_id) SELECT @p3,barcode,barcode,id,2,1800,-1,2200,@p1,@p2 FROM product WHERE barcode=@p0", barcode, time, user, id);
			}
			return id;
		}

		private static _btnEdit Country(Manage manage)
		{
			return Host.Get<_btnEdit>(manage, "bteCountry");
		}

		private static void Pick(LookUpEdit edit, string text)
		{
			Host.Type(edit, text);
			Host.Key(edit, Keys.Return);
		}

		/// <summary>
		/// Finds the button by the Kind of its EditorButton tag; First throws if the editor has no
		/// such button.
		/// </summary>
		private static void Press(LookUpEdit edit, ButtonPredefines kind)
		{
			Host.Click(edit.Controls.OfType<Button>().First(b => ((EditorButton)b.Tag).Kind == kind));
		}

		/// <summary>
		/// Queues a handler that looks up the barcode, saves, and then cancels, since saving leaves
		/// the line dialog open.
		/// </summary>
		private static void Line(string barcode)
		{
			Host.Answer(form =>
			{
				Host.Type(Host.Get<TextEdit>(form, "tbBarcode"), barcode);
				Host.Key(Host.Get<TextEdit>(form, "tbBarcode"), Keys.Return);
				Host.Click(Host.Get<Control>(form, "btnSave"));
				form.DialogResult = DialogResult.Cancel;
			});
		}
	}
}
