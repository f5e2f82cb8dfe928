/*
 * Provides the dialog for adding or editing one line of a goods-movement document that belongs to
 * a parent Manage form. Load prepares two linked product lookups (by code and by name) and a
 * barcode box. For a new line it also loads a product list used for barcode search. Picking a
 * product fills the price and loads the price-unit list for the source warehouse. Save validates
 * the line, checks stock against balances and the parent's other lines, then writes it inside one
 * SQL transaction. It then either closes, after an edit, or resets for the next new line. i_ID is
 * the shared mode switch: -1 means new-line mode, any other value is the id of the line being
 * edited.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PluginForms;
using PluginInterface;

namespace Sto_Move_Butsaalt
{
	public class ManageLine : FormPlugin
	{
		/// <summary>
		/// Series balance picked in ChooseSeries for warehouses flagged is_not_store_product.
		/// btnSave_Click compares it against quantities already used in the same series, then sets
		/// it back to 0 after each save.
		/// </summary>
		private decimal seriesBalance;
		/// <summary>
		/// Set in Load from the source warehouse's is_not_store_product column. It switches the
		/// save-time stock check from per-product balance to per-series balance.
		/// </summary>
		private bool isNotStoreProduct = false;

		/// <summary>
		/// Product-selection control the user worked in last. After a new line is saved, focus
		/// returns here. ProductChanged reads it to decide whether to overwrite the barcode box.
		/// </summary>
		private Control focusedControl;

		/// <summary>
		/// Key code from the last KeyDown in tbBarcode, read by tbBarcode_KeyPress.
		/// </summary>
		private Keys lastKeyCode;

		private IContainer components;
		private PanelControl pnlButtons;
		private SimpleButton btnClose;
		private SimpleButton btnSave;

		/// <summary>
		/// Holds every working table of the form: tmp_decimal, tmp_main, the product and price-unit
		/// tables, tmp_r1 and tmp_import_price.
		/// </summary>
		private DataSet dsData = new DataSet();

		public string full_id = string.Empty;
		/// <summary>
		/// -1 for new-line mode. After an insert it briefly holds the new id, then goes back to -1.
		/// </summary>
		public int i_ID = -1; 

		public int CreatedUserID = -1;

		/// <summary>
		/// Table names inside dsData for the barcode-search product list and for the price-unit
		/// list bound to luePriceUnit.
		/// </summary>
		private string productTable = "tmp_product";
		private string priceUnitTable = "tmp_price_unit";

		private string enteredControlName = string.Empty;

		/// <summary>
		/// Guards the two-way sync of _choosed_id between bteProductCode and bteProductName so that
		/// each change is copied once and does not bounce back.
		/// </summary>
		private bool isSyncEnabled = true;

		public DateTime systemdate;

		public DateTime move_date;

		/// <summary>
		/// Supplies the source warehouse, document date, partner and the grid table of existing
		/// lines. It must be set before Load, which reads it without a null check.
		/// </summary>
		public Manage parent_form;


		/// <summary>
		/// Both _dbchange events are routed to the Enter handlers so that either path records
		/// focusedControl. Leaving a lookup in new-line mode reloads the price units for the chosen
		/// product.
		/// </summary>
		public ManageLine()
		{
			InitializeComponent();
			btnSave.Image = (Image) _static.rm.GetObject("save_16.png") ;
			btnClose.Image = (Image) _static.rm.GetObject("remove_16.png") ;


			bteProductCode._dbchange += new _btnEdit.dbchange(bteProductCode_Enter);
			bteProductName._dbchange += new _btnEdit.dbchange(bteProductName_Enter);

			bteProductCode.Leave += new EventHandler(bteProductCode_Leave);
			bteProductName.Leave += new EventHandler(bteProductName_Leave);

		}

		/// <summary>
		/// Attached to the _topmost event of both lookups; it turns off TopMost on this form.
		/// </summary>
		private void ResetTopMost() { TopMost = false; }

		/// <summary>
		/// Prepares the form for one of two modes selected by i_ID. Shared column formatting and
		/// the save button state are applied after either branch.
		/// </summary>
		private void ManageLine_Load(object sender, EventArgs e)
		{
			foreach (Control control in Controls) { control.Enter += new EventHandler(Control_Enter); }

			if ((!NULL.Contains(parent_form.bteFromWH._GetColumnValue("is_not_store_product"))) && Convert.ToBoolean(parent_form.bteFromWH._GetColumnValue("is_not_store_product")))
			{
				isNotStoreProduct = true;
			}

			if (i_ID == -1)
			{
				Text = "Table manage. Line manage. New record.";

				// Reads digits 0, 1 and 2 into tmp_decimal to build column aliases for the lookup
				// view value.
				DBRes.Fill(dsData, "SELECT digit AS [real] FROM digit WHERE digit IN (0,1,2)", "tmp_decimal");

				string numStr = string.Empty;
				// For rows returned as 0, 1, 2 in that order, numStr becomes ",[1] AS 0,[2] AS
				// 1,[3] AS 2". It is appended to the view value of both lookups.
				for (int i = 0; i < dsData.Tables["tmp_decimal"].Rows.Count; i++)
				{
					numStr = numStr + ",[" + (i + 1).ToString() + "] AS " + dsData.Tables["tmp_decimal"].Rows[i]["real"].ToString();
				}


				bteProductCode._moduleName = "move_product";
				// New lines list only products with a non-zero balance on the document date in the
				// source warehouse. A product whose barcode equals full_id is also included. The date
				// is written in ISO 8601, so the client's culture does not change how it is read.
				bteProductCode._sSQL = "SELECT product.id, product.barcode, product.[name], balance.price AS [real], balance.debit AS unit_value FROM product INNER JOIN get_balance(" +
					string.Format(System.Globalization.CultureInfo.InvariantCulture, "'{0:yyyy-MM-ddTHH:mm:ss.fff}'", parent_form.deDate.EditValue) + ", " +
					parent_form.bteFromWH._choosed_id.ToString() + ",NULL,NULL,NULL,'') AS balance ON balance.product_id=product.id WHERE balance.debit<>0 OR product.barcode='" +
					full_id.Replace("'", "''") + "' ORDER BY product.[name]";

				bteProductCode._sViewValue = "[real] AS ᄀ,name AS ᄐ" + numStr;

				bteProductCode._topmost += new _btnEdit.topmost(ResetTopMost);


				bteProductName._moduleName = "move_product";
				// The name lookup reuses the code lookup's first table and query. Both lists then
				// contain the same ids, which the _choosed_id sync between them depends on.
				bteProductName.SetWithoutLoad(bteProductCode.ds.Tables[0], bteProductCode._sSQL);
				bteProductName._sViewValue = "[real] AS ᄀ,name AS ᄐ" + numStr;

				bteProductName._topmost += new _btnEdit.topmost(ResetTopMost);
				// Only new lines load the product list, because only new lines can search by
				// barcode or run ProductChanged.
				LoadProducts();

				calcPrice.Value = 0;
			}
			else
			{
				Text = "Table manage. Line manage. ID";
				CancelButton = btnClose;
				
				// In edit mode ProductChanged is never called, so this only sets the focus target.
				focusedControl = tbBarcode;


				// Loads the stored line. Rows[0] assumes the id exists.
				DBRes.Fill(dsData, "SELECT * FROM move_product_line WHERE id=" + i_ID.ToString(), "tmp_main");
				DataRow dr = dsData.Tables["tmp_main"].Rows[0];

				tbBarcode.EditValue = dr["product_code"].ToString();

				bteProductCode._moduleName = "move_product";
				// Edit mode lists only the line's own product. LEFT JOIN keeps it in the list even
				// with no balance, and the balance is taken at the server's current date, not the
				// document date.
				bteProductCode._sSQL = "SELECT product.id, product.barcode, product.[name], balance.price AS [real], balance.debit AS unit_value FROM product LEFT JOIN get_balance(GETDATE(), " +
					parent_form.bteFromWH._choosed_id.ToString() + ",NULL,NULL,NULL,'') AS balance ON balance.product_id=product.id WHERE product.id=" + dr["product_id"].ToString();
				bteProductCode._sViewValue = "[real] AS ᄀ,name AS ᄐ";

				bteProductName._moduleName = "move_product";
				bteProductName.SetWithoutLoad(bteProductCode.ds.Tables[0], bteProductCode._sSQL);
				bteProductName._sViewValue = "[real] AS ᄀ,name AS ᄐ";

				calcQuantity.EditValue = dr["quantity"];

				memoNote.Text = dr["note"].ToString();

				// Selects the stored product in the lookup by its barcode. If no row matches,
				// nothing is selected.
				if (bteProductName.ds.Tables[0].Select("barcode='" + EscapeEqualOperator(dr["barcode"].ToString()) + "'").Length != 0)
				{
					bteProductName._choosed_id = Convert.ToInt32(bteProductName.ds.Tables[0].Select("barcode='" + EscapeEqualOperator(dr["barcode"].ToString()) + "'")[0]["id"]);
				}

				LoadPriceUnits(false);

				// quantity_product of -1 marks a price that was entered by hand. It is rebuilt as
				// the synthetic -1 row with the stored revenue; any other value selects that
				// price-unit row directly.
				if(!NULL.Contains(dr["quantity_product"]))
				{
					if (Convert.ToInt32(dr["quantity_product"]) == -1)
					{
						SetAskedPriceUnit(Convert.ToDecimal(dr["revenue"]));
					}
					else
					{
						luePriceUnit.EditValue = dr["quantity_product"];
					}
				}

				calcPrice.EditValue = dr["real"];
				tbSeriesNum.EditValue = dr["earn_information_num"];
				deProductionDate.EditValue = dr["earn_information_date"];
				calcDaysLeft.EditValue = dr["days_left"];


				// An existing line cannot change its product: both lookups, the barcode box and
				// the search button are locked.
				bteProductCode.Properties.ReadOnly = true;
				bteProductName.Properties.ReadOnly = true;

				tbBarcode.Properties.ReadOnly = true;
				btnFindBarcode.Enabled = false;
			}


			// Shows the price column with two decimals in both lookups.
			bteProductCode.Properties.Columns["real"].FormatType = FormatType.Numeric;
			bteProductCode.Properties.Columns["real"].FormatString = "F2";
			

			bteProductName.Properties.Columns["real"].FormatType = FormatType.Numeric;
			bteProductName.Properties.Columns["real"].FormatString = "F2";


			// The unit_value column is formatted only when the loaded table has it.
			if (bteProductCode.ds.Tables[0].Columns.IndexOf("unit_value") >= 0)
			{
				bteProductCode.Properties.Columns["unit_value"].FormatType = FormatType.Numeric;
				bteProductCode.Properties.Columns["unit_value"].FormatString = "F2";
			}
			if (bteProductName.ds.Tables[0].Columns.IndexOf("unit_value") >= 0)
			{
				bteProductName.Properties.Columns["unit_value"].FormatType = FormatType.Numeric;
				bteProductName.Properties.Columns["unit_value"].FormatString = "F2";
			}


			// isEditable and isLoading come from FormPlugin. Load clears isLoading last, after
			// every field has been filled.
			btnSave.Enabled = isEditable;
			isLoading = false;        
		}

		private void Control_Enter(object sender, EventArgs e)
		{
			// Entered-control names are recorded only in new-line mode.
			if (i_ID > -1) { return; }

			enteredControlName = ((Control)sender).Name;
		}

		private void LoadProducts()
		{
			DBRes.Fill(dsData, "SELECT id, barcode AS product_code, [name] FROM product", productTable);
		}


		private void LoadPriceUnitsWithLoading()
		{
			LoadPriceUnits(true);
		}

		/// <summary>
		/// Fills the price-unit table, then binds it and selects its first row, or clears the
		/// selection when it is empty. With showLoading the fill runs through ShowLoading. Binding
		/// happens only if the completion callback has set succeeded by the time ShowLoading
		/// returns.
		/// </summary>
		private void LoadPriceUnits(bool showLoading)
		{
			bool succeeded = false;

			if (showLoading)
			{
				ShowLoading(delegate ()
				{
					FillPriceUnits();
				}, delegate () {
					succeeded = true;
				});
			}
			else
			{
				FillPriceUnits();
				succeeded = true;
			}

			if (succeeded)
			{
				luePriceUnit.Properties.DataSource = dsData.Tables[priceUnitTable];
				if (dsData.Tables[priceUnitTable].Rows.Count > 0)
				{
					luePriceUnit.EditValue = dsData.Tables[priceUnitTable].Rows[0]["id"];
					return;
				}
				luePriceUnit.EditValue = DBNull.Value;
			}
		}

        /// <summary>
        /// Runs pr_price_unit_list for the source warehouse, the partner (DBNull when none) and the
        /// selected product's barcode. Without a selected product the barcode is empty.
        /// </summary>
        private void FillPriceUnits()
        {
            string barcode = string.Empty;

            if (bteProductName._choosed_id > 0)
            {
                barcode = bteProductName._GetColumnValue("barcode").ToString();
            }

            // Skips the query when the loaded list already belongs to this barcode. For example,
            // leaving the code lookup after it was already loaded for the same product does not
            // query again. An empty table is always refetched.
            if (dsData.Tables.IndexOf(priceUnitTable) >= 0 && dsData.Tables[priceUnitTable].Rows.Count > 0
                && dsData.Tables[priceUnitTable].Rows[0]["barcode"].ToString() == barcode
            ) { return; }

            // Parameters are queued on DBRes and used by the following Fill.
            DBRes.AddParam(new SqlParameter("@warehouse_id", SqlDbType.Int)).Value = parent_form.bteFromWH._choosed_id;
            if (!NULL.Contains(parent_form.lueToPartner.EditValue)) { DBRes.AddParam(new SqlParameter("@partner_id", SqlDbType.Int)).Value = parent_form.lueToPartner.EditValue; } else { DBRes.AddParam(new SqlParameter("@partner_id", SqlDbType.Int)).Value = DBNull.Value; }
            DBRes.AddParam(new SqlParameter("@barcode", SqlDbType.NVarChar, 200)).Value = barcode;

            DBRes.Fill(dsData, "EXEC pr_price_unit_list @warehouse_id,@partner_id,@barcode", priceUnitTable);
        }


		/// <summary>
		/// Saves in a fixed order: rights, editability, validation, optional confirmation, then the
		/// write and edit stamp in one transaction, commit, and finally the UI reset. A failure at
		/// any check returns before anything is written.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			// On an existing document, users without is_can_repair_others may save only lines they
			// created themselves.
			if (full_id != string.Empty && (!is_can_repair_others) && CreatedUserID != UserID)
			{
				MessageBox.Show("Нет прав на изменение чужой записи."); return;
			}

			if (!isEditable) { return; }


			string errors = string.Empty;
			if (bteProductName._choosed_id == -1) { errors += "Не выбран товар.\r\n"; }
			if (calcQuantity.Value == decimal.Zero) { errors += "Не указано количество.\r\n"; }

			// Stock checks apply only when the source warehouse has is_for_action set.
			if (Convert.ToBoolean(parent_form.bteFromWH._GetColumnValue("is_for_action")))
			{
				if (!isNotStoreProduct)
				{
					decimal balance = 0;
					// A new line takes the balance from the lookup's unit_value at the document
					// date. An edited line asks pr_price_for_product_move_butsaalt for it, and
					// that path assumes one row comes back.
					if (i_ID == -1)
					{
						if (!NULL.Contains(bteProductName._GetColumnValue("unit_value"))) { balance = Convert.ToDecimal(bteProductName._GetColumnValue("unit_value")); }
					}
					else
					{
						DBRes.AddParam(new SqlParameter("@barcode", SqlDbType.NVarChar, 200)).Value = bteProductName._GetColumnValue("barcode");
						DBRes.AddParam(new SqlParameter("@date", SqlDbType.DateTime)).Value = parent_form.deDate.EditValue;
						DBRes.AddParam(new SqlParameter("@warehouse_id", SqlDbType.Int)).Value = parent_form.bteFromWH._choosed_id;
						DBRes.Fill(dsData, "pr_price_for_product_move_butsaalt", "tmp_r1", CommandType.StoredProcedure);
						if (!NULL.Contains(dsData.Tables["tmp_r1"].Rows[0]["unit_value"])) { balance = Convert.ToDecimal(dsData.Tables["tmp_r1"].Rows[0]["unit_value"]); }
					}

					decimal otherLinesQuantity = 0;
					foreach (DataRow dr in parent_form.ds.Tables[parent_form.tMainTable].Rows)
					{
						if (dr["barcode"].ToString().Trim() == Convert.ToString(bteProductName._GetColumnValue("barcode")).Trim()
							&& Convert.ToInt32(dr["id"]) != this.i_ID
						)
						{
							otherLinesQuantity += Convert.ToDecimal(dr["quantity"]);
						}
					}

					// Both sides are rounded to two decimals before the comparison.
					if (Math.Round((balance - otherLinesQuantity), 2) < Math.Round(calcQuantity.Value, 2))
					{
						errors = errors + "'" + bteProductName.Text + "': недостаточно остатка." + string.Format(" Доступно: {0:F2}", (balance - otherLinesQuantity)) + "\r\n";
					}
				}
				else if (i_ID == -1)
				{
					// Series stock is checked only for new lines. A line counts toward the series
					// when barcode, series number and days left (to two decimals) all match. The
					// limit is seriesBalance from the last ChooseSeries.
					decimal usedInSeries = 0;
					foreach (DataRow dr in parent_form.ds.Tables[parent_form.tMainTable].Rows)
					{
						decimal rowDays = 0;
						decimal selectedDays = 0;
						if (!NULL.Contains(dr["days_left"])) { rowDays = Convert.ToDecimal(dr["days_left"]); }
						if (!NULL.Contains(calcDaysLeft.EditValue)) { selectedDays = Convert.ToDecimal(calcDaysLeft.EditValue); }

						if (dr["barcode"].ToString().Trim() == Convert.ToString(bteProductName._GetColumnValue("barcode")).Trim()
							&& dr["earn_information_num"].ToString().Trim() == tbSeriesNum.EditValue.ToString().Trim()
							&& Math.Round(rowDays, 2) == Math.Round(selectedDays, 2)
							&& Convert.ToInt32(dr["id"]) != this.i_ID
						)
						{
							usedInSeries += Convert.ToDecimal(dr["quantity"]);
						}
					}

					if (Math.Round((seriesBalance - usedInSeries), 2) < Math.Round(calcQuantity.Value, 2))
					{
						errors = errors + "'" + bteProductName.Text + "', серия '" + tbSeriesNum.Text + "': недостаточно остатка." + string.Format(" Доступно: {0:F2}", (seriesBalance - usedInSeries)) + "\r\n";
					}
				}
			}

			// A price unit is required; the synthetic -1 row satisfies this.
			if (NULL.Contains(luePriceUnit.EditValue)) { errors += "Не выбрана цена.\r\n"; }

			if (errors != string.Empty) { MessageBox.Show(errors); return; }


			// For non-store warehouses, a line with no series number and zero days left is saved
			// only after the user confirms.
			if (isNotStoreProduct && tbSeriesNum.Text.Trim() == string.Empty && calcDaysLeft.Value == decimal.Zero
				&& MessageBox.Show("Серийный номер не указан. Продолжить?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{ return; }


			// Captured before the insert, because the insert replaces i_ID with the new id.
			bool isNewLine = i_ID == -1;

			// Every command from here on runs in this transaction, so either the line and its edit
			// stamp are both written or neither is.
			SqlCommand command = new SqlCommand(string.Empty, this.Conn); SqlTransaction transaction = this.Conn.BeginTransaction();
			command.Transaction = transaction;

			command.CommandText = "EXEC pr_move_line_manage_butsaalt @id,@num,@barcode,@quantity,@sum,@note,@date,@full_id,@required_date_time,@created_user_id,@currency_id,@revenue,@manufacturer,@production_date,@days_left";


			// DBNull for @id makes the procedure call an insert; a real id updates that line.
			if (i_ID > -1) { command.Parameters.Add("@id", SqlDbType.Int).Value = i_ID; }
			else { command.Parameters.Add("@id", SqlDbType.Int).Value = DBNull.Value; }

			command.Parameters.Add("@num", SqlDbType.NVarChar, 200).Value = tbBarcode.Text.Trim();
			command.Parameters.Add("@barcode", SqlDbType.NVarChar, 200).Value = bteProductName._GetColumnValue("barcode").ToString();
			command.Parameters.Add("@quantity", SqlDbType.Decimal).Value = calcQuantity.Value;
			command.Parameters.Add("@sum", SqlDbType.Decimal).Value = calcPrice.Value;
			command.Parameters.Add("@note", SqlDbType.NVarChar, 200).Value = memoNote.Text.Trim();
			command.Parameters.Add("@date", SqlDbType.DateTime).Value = DateTime.Now;
			// Exactly one of @full_id and @required_date_time gets a value, chosen by whether
			// full_id is set.
			command.Parameters.Add("@full_id", SqlDbType.NVarChar, 200).Value = DBNull.Value;
			command.Parameters.Add("@required_date_time", SqlDbType.DateTime).Value = DBNull.Value;
			if (full_id != string.Empty)
			{ command.Parameters["@full_id"].Value = full_id; }
			else
			{ command.Parameters["@required_date_time"].Value = systemdate; }

			command.Parameters.Add("@created_user_id", SqlDbType.Int).Value = UserID;

			// Sends the selected price-unit id, -1 for a hand-entered price, together with that
			// row's revenue.
			command.Parameters.Add("@currency_id", SqlDbType.Int).Value = luePriceUnit.EditValue;
			command.Parameters.Add("@revenue", SqlDbType.Decimal).Value = luePriceUnit.GetColumnValue("revenue");
			
			if (! NULL.Contains(tbSeriesNum.EditValue))
			{ command.Parameters.Add("@manufacturer", SqlDbType.NVarChar, 200).Value = tbSeriesNum.EditValue; }
			else { command.Parameters.Add("@manufacturer", SqlDbType.NVarChar, 200).Value = DBNull.Value; }

			if (!NULL.Contains(deProductionDate.EditValue))
			{
				command.Parameters.Add("@production_date", SqlDbType.DateTime).Value = deProductionDate.EditValue;
			}
			else { command.Parameters.Add("@production_date", SqlDbType.DateTime).Value = DBNull.Value; }

			command.Parameters.Add("@days_left", SqlDbType.Decimal).Value = calcDaysLeft.Value;


			try
			{
				// For an insert, the procedure's scalar result is taken as the new line's id.
				if (i_ID == -1) { i_ID = Convert.ToInt32(command.ExecuteScalar()); }
				else { command.ExecuteNonQuery(); }
			}
			catch (SqlException ex)
			{
				// On a SQL error the transaction is rolled back, the command is released and the
				// message is shown; the form stays open with its input.
				transaction.Rollback(); command.Parameters.Clear(); command.Dispose();
				SetOrShowErrMsg("Не удалось сохранить строку: " + ex.Message); return;
			}


			// Stamps the current user and server time as editor on every line of the document,
			// inside the same transaction as the line write.
			if (full_id != string.Empty)
			{
				command.Parameters.Clear(); command.CommandText = "UPDATE move_product_line SET edit_user_id=@created_user_id,edit_date_time=GETDATE() WHERE full_id=@full_id"; command.Parameters.Add("@full_id", SqlDbType.NVarChar, 200).Value = full_id;
				command.Parameters.Add("@created_user_id", SqlDbType.Int).Value = UserID;

				try { command.ExecuteNonQuery(); }
				catch (SqlException ex)
				{
					transaction.Rollback();
					command.Parameters.Clear(); command.Dispose(); SetOrShowErrMsg("Не удалось обновить запись: " + ex.Message);
					return;
				}
			}


			command.Parameters.Clear(); command.Dispose();
			transaction.Commit();

			
			IsDBChanged = true;


			// isNewLine records whether this was an insert. It has to be captured before the
			// insert, because ExecuteScalar overwrites i_ID with the new id.
			if (isNewLine)
			{
				// Reloads the parent grid and moves its focus to the row with the new id.
				if (parent_form != null)
				{
					parent_form.LoadTable();
					SetFocusNewRow_OnGrid(parent_form.gvGridLines, parent_form.ds.Tables[parent_form.tMainTable], i_ID, "id");
					parent_form.IsDBChanged = true;
				}

				// Returns the form to new-line mode with quantity 1, so the next line can be
				// entered straight away.
				i_ID = -1;
				calcQuantity.Value = 1;


				// Focus goes back to the control the product was chosen from; the barcode box also
				// gets its text selected for the next scan.
				if (focusedControl.Name == tbBarcode.Name)
				{
					tbBarcode.Select(); tbBarcode.SelectAll();
				}
				else
				{
					focusedControl.Select();
				}

				AcceptButton = null;
			}
			else
			{
				// An edited line closes the dialog with OK.
				this.DialogResult = DialogResult.OK;
			}

			// Clears the chosen series balance so the next series check needs a new ChooseSeries.
			this.seriesBalance = 0;
		}


		/// <summary>
		/// Copies the chosen id to the name lookup with sync off, so that lookup's handler returns
		/// at once. ProductChanged then runs once, here, and only in new-line mode.
		/// </summary>
		private void bteProductCode_EditValueChanged(object sender, EventArgs e)
		{
			if (!isSyncEnabled) { return; }
			isSyncEnabled = false;
			bteProductName._choosed_id = bteProductCode._choosed_id;
			isSyncEnabled = true;

			if (i_ID == -1) { ProductChanged(); }

		}


		private void bteProductName_EditValueChanged(object sender, EventArgs e)
		{
			if (!isSyncEnabled) { return; }
			isSyncEnabled = false;
			bteProductCode._choosed_id = bteProductName._choosed_id;
			isSyncEnabled = true;

			if (i_ID == -1) { ProductChanged(); }
		}

		/// <summary>
		/// Enter in the barcode box starts the lookup. Any other key is remembered for KeyPress.
		/// </summary>
		private void tbBarcode_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) { lastKeyCode = Keys.Return; FindByBarcode(null, null); }
			else { lastKeyCode = e.KeyCode; }
		}

		private void bteProductCode_Enter(object sender, EventArgs e) { focusedControl = bteProductCode; }
		private void bteProductName_Enter(object sender, EventArgs e) { focusedControl = bteProductName; }

		/// <summary>
		/// Leaving either lookup in new-line mode loads price units behind the loading indicator.
		/// </summary>
		private void bteProductCode_Leave(object sender, EventArgs e) { if (i_ID == -1) { LoadPriceUnitsWithLoading(); } }
		private void bteProductName_Leave(object sender, EventArgs e) { if (i_ID == -1) { LoadPriceUnitsWithLoading(); } }



		/// <summary>
		/// Resolves the typed barcode to a product. If the barcode is unknown, the user can attach
		/// it to an existing product or create a new product, after which the search runs again.
		/// </summary>
		private void FindByBarcode(object sender, EventArgs e)
		{
			if (tbBarcode.Text.Trim().Length == 0) { return; }
			if (!btnFindBarcode.Enabled) { return; }


			// Setting focusedControl here makes ProductChanged keep the typed barcode instead of
			// rewriting it from the product list.
			focusedControl = tbBarcode;

			tbSeriesNum.EditValue = DBNull.Value;
			deProductionDate.EditValue = DBNull.Value;
			calcDaysLeft.EditValue = DBNull.Value;
			luePriceUnit.EditValue = DBNull.Value;

			// Price units are cleared so the fill runs again for the new product rather than using
			// the cached list.
			if (dsData.Tables.IndexOf(priceUnitTable) >= 0) { dsData.Tables[priceUnitTable].Rows.Clear(); }

			DataRow[] rowsArray = dsData.Tables[productTable].Select("product_code='" + EscapeEqualOperator(tbBarcode.Text.Trim()) + "'");
			if (rowsArray.Length != 0)
			{
				// Selecting by name also syncs the code lookup and runs ProductChanged through the
				// EditValueChanged handlers.
				bteProductName._choosed_id = Convert.ToInt32(rowsArray[0]["id"]);
				LoadPriceUnitsWithLoading();
				calcQuantity.Value = 1;
				calcQuantity.Select(); calcQuantity.SelectAll();
				return;
			}

			// Clearing the selection can route through ProductChanged, which empties tbBarcode, so
			// the typed code is put back.
			string code = tbBarcode.EditValue.ToString().Trim();
			bteProductName._choosed_id = -1;
			tbBarcode.EditValue = code;

			FD1 choice = new FD1();
			if (choice.ShowDialog() != DialogResult.OK)
			{
				choice.Dispose();
				return;
			}
			int answer = choice.answer_is;
			choice.Dispose();

			if (answer == 1)
			{
				// Attaching a barcode is refused while import_price has rows and
				// DefaultSettings.is_only_import_price_from_0 is set.
				DBRes.Fill(dsData, "SELECT COUNT(*) AS cnt FROM import_price", "tmp_import_price");
				if (dsData.Tables["tmp_import_price"].Rows.Count > 0
					&& !NULL.Contains(dsData.Tables["tmp_import_price"].Rows[0]["cnt"])
					&& Convert.ToInt32(dsData.Tables["tmp_import_price"].Rows[0]["cnt"]) != 0
					&& DefaultSettings.is_only_import_price_from_0)
				{
					MessageBox.Show("Сначала завершите импорт цен.");
					return;
				}

				FAddBarcode addBarcode = new FAddBarcode();
				addBarcode.Conn = Conn;
				addBarcode.tbBarcode.Text = code;
				// The dialog gets a copy of the product list, so its lookups do not share the
				// table with this form.
				DataTable products = bteProductCode.ds.Tables[0].Copy();
				addBarcode.lueProductCode.Properties.DataSource = products;
				addBarcode.lueProductName.Properties.DataSource = products;
				if (addBarcode.ShowDialog() == DialogResult.OK)
				{
					LoadProducts();
					ReloadProductNameList();
					ReloadProductCodeList();
					addBarcode.Dispose();
					// After a barcode is attached, the lists are reloaded and the search is
					// repeated, which now finds the product.
					FindByBarcode(null, null);
				}
				else
				{
					addBarcode.Dispose();
				}
			}

			if (answer == 2)
			{
				FCreateProduct createProduct = new FCreateProduct();
				createProduct.Conn = Conn; createProduct.isEditable = this.isEditable;
				createProduct.warehouse_id = parent_form.bteFromWH._choosed_id;
				createProduct.tbBarCode.Text = tbBarcode.Text.Trim();
				createProduct.tbBarCode.Properties.ReadOnly = true;
				createProduct.tbName.Select(); createProduct.tbName.SelectAll();
				if (createProduct.ShowDialog() == DialogResult.OK)
				{
					LoadProducts();
					ReloadProductNameList();
					ReloadProductCodeList();
					createProduct.Dispose();
					// Repeats the search so the newly created product is selected.
					FindByBarcode(null, null);
					return;
				}
				createProduct.Dispose();
			}
		}

		/// <summary>
		/// Clears series data and price units for a new product, then copies the product's price.
		/// When the change did not come from the barcode box, it also writes the product's barcode
		/// there. With no product, or no price, the barcode and price are cleared.
		/// </summary>
		private void ProductChanged()
		{
			tbSeriesNum.EditValue = DBNull.Value;
			deProductionDate.EditValue = DBNull.Value;
			calcDaysLeft.EditValue = DBNull.Value;
			luePriceUnit.EditValue = DBNull.Value;

			if (dsData.Tables.IndexOf(priceUnitTable) >= 0) { dsData.Tables[priceUnitTable].Rows.Clear(); }

			if (bteProductName._choosed_id > -1
				&& (!NULL.Contains(bteProductName._GetColumnValue("real")))
			)
			{
				if (!NULL.Contains(bteProductName._GetColumnValue("real")))
				{
					calcPrice.EditValue = bteProductName._GetColumnValue("real");
				}
				else
				{
					calcPrice.EditValue = 0;
				}

				if (focusedControl != tbBarcode)
				{
					DataRow[] rowsArray = dsData.Tables[productTable].Select("id=" + bteProductName._choosed_id.ToString());
					if (rowsArray.Length != 0) { tbBarcode.Text = rowsArray[0]["product_code"].ToString(); }
					else { tbBarcode.Text = string.Empty; }
				}
			}
			else
			{
				tbBarcode.Text = string.Empty;
				calcPrice.Value = 0;
			}
		}

		/// <summary>
		/// Recomputes both totals from quantity. Example: quantity 3, price 2.50 and revenue 4 give
		/// an amount of 7.50 and a price-unit amount of 12.
		/// </summary>
		private void calcQuantity_EditValueChanged(object sender, EventArgs e)
		{
			decimal revenue = 0;
			if (!NULL.Contains(luePriceUnit.GetColumnValue("revenue"))) { revenue = Convert.ToDecimal(luePriceUnit.GetColumnValue("revenue")); }
			calcAmount.Value = calcQuantity.Value * calcPrice.Value;
			calcPriceUnitAmount.Value = revenue * calcQuantity.Value;
		}

		private void calcPrice_EditValueChanged(object sender, EventArgs e)
		{
			calcAmount.Value = calcQuantity.Value * calcPrice.Value;
		}

		private void luePriceUnit_EditValueChanged(object sender, EventArgs e)
		{
			decimal revenue = 0; if (!NULL.Contains(luePriceUnit.GetColumnValue("revenue"))) { revenue = Convert.ToDecimal(luePriceUnit.GetColumnValue("revenue")); }
			calcPriceUnitAmount.Value = revenue * calcQuantity.Value;

			// The synthetic -1 row has no series data, so series fields are copied only for loaded
			// rows.
			if (NULL.Contains(luePriceUnit.EditValue) || Convert.ToInt32(luePriceUnit.EditValue) != -1)
			{
				tbSeriesNum.EditValue = luePriceUnit.GetColumnValue("earn_information_num");
				deProductionDate.EditValue = luePriceUnit.GetColumnValue("earn_information_date");
				calcDaysLeft.EditValue = luePriceUnit.GetColumnValue("days_left");
			}
		}

		private void calcQuantity_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the quantity box saves the line.
			if (e.KeyCode == Keys.Return) { btnSave_Click(null, null); }
		}

		private void bteProductCode_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// While the popup is open and the text still partly matches a barcode, Enter only
				// selects the text so the user can pick from the list.
				if (bteProductCode.IsPopupOpen
					&& bteProductCode.ds.Tables[0].Select("barcode LIKE '%" + EscapeLikeValue(bteProductCode.Text.Trim()) + "%'").Length != 0
				)
				{
					bteProductCode.SelectAll(); return;
				}

				// An unknown barcode is reported, the selection is cleared and the typed text is
				// kept for correction.
				if (bteProductCode.ds.Tables[0].Select("barcode='" + EscapeEqualOperator(bteProductCode.Text.Trim()) + "'").Length == 0
					&& bteProductCode.Text.Trim().Length > 0
				)
				{
					MessageBox.Show(bteProductCode.Text.Trim() + " — штрихкод не найден.");

					string code = bteProductCode.Text.Trim();
					bteProductCode._choosed_id = -1;
					bteProductCode.Text = code;
					return;
				}

				calcQuantity.Value = 1;
				calcQuantity.Select(); calcQuantity.SelectAll();
			}
		}

		private void bteProductName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (bteProductName.IsPopupOpen
					&& bteProductName.ds.Tables[0].Select("name LIKE '%" + EscapeLikeValue(bteProductName.Text.Trim()) + "%'").Length != 0
				)
				{
					bteProductName.SelectAll(); return;
				}

				if (bteProductName.Text.Trim().Length == 0) { return; }

				// An unknown name can be turned into a new product with the name prefilled and
				// locked. After creation, the first product with that name is selected.
				if (bteProductName.ds.Tables[0].Select("name='" + EscapeEqualOperator(bteProductName.Text.Trim()) + "'").Length == 0)
				{
					if (MessageBox.Show(bteProductName.Text.Trim() + " — товар не найден. Создать новый?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						FCreateProduct createProduct = new FCreateProduct();
						createProduct.Conn = Conn; createProduct.isEditable = this.isEditable;
						createProduct.warehouse_id = parent_form.bteFromWH._choosed_id;
						createProduct.tbName.Text = bteProductName.Text.Trim();
						createProduct.tbName.Properties.ReadOnly = true;
						createProduct.tbName.TabStop = false;
						createProduct.tbBarCode.Select(); createProduct.tbBarCode.SelectAll();
						if (createProduct.ShowDialog() == DialogResult.OK)
						{
							LoadProducts();
							ReloadProductNameList(); ReloadProductCodeList();
							string createdName = createProduct.tbName.Text.Trim();
							createProduct.Dispose();

							if (bteProductName.ds.Tables[0].Select("name='" + EscapeEqualOperator(createdName) + "'").Length != 0)
							{
								bteProductName._choosed_id = Convert.ToInt32(bteProductName.ds.Tables[0].Select("name='" + EscapeEqualOperator(createdName) + "'")[0]["id"]);
							}

						}
						else
						{
							string name = bteProductName.Text.Trim();
							bteProductName._choosed_id = -1;
							bteProductName.Text = name;
							createProduct.Dispose();
						}

					}
					else
					{
						string name = bteProductName.Text.Trim(); bteProductName._choosed_id = -1;
						bteProductName.Text = name;
						return;
					}
				}

				calcQuantity.Value = 1;
				calcQuantity.Select(); calcQuantity.SelectAll();	
			}
		}


		/// <summary>
		/// Runs only in new-line mode; any reload depends on what the _btnEdit._sSQL setter does on
		/// assignment.
		/// </summary>
		private void ReloadProductNameList()
		{
			if (i_ID == -1) { bteProductName._sSQL = bteProductName._sSQL; }
		}

		private void ReloadProductCodeList()
		{
			if (i_ID == -1) { bteProductCode._sSQL = bteProductCode._sSQL; }
		}


		private void tbBarcode_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Replaces the character produced by a top-row digit key with that ASCII digit,
			// whatever the active keyboard layout would have typed.
			if (lastKeyCode >= Keys.D0 && lastKeyCode <= Keys.D9)
			{
				switch (lastKeyCode)
				{
					case Keys.D0: e.KeyChar = '0'; break;
					case Keys.D1: e.KeyChar = '1'; break;
					case Keys.D2: e.KeyChar = '2'; break;
					case Keys.D3: e.KeyChar = '3'; break;
					case Keys.D4: e.KeyChar = '4'; break;
					case Keys.D5: e.KeyChar = '5'; break;
					case Keys.D6: e.KeyChar = '6'; break;
					case Keys.D7: e.KeyChar = '7'; break;
					case Keys.D8: e.KeyChar = '8'; break;
					case Keys.D9: e.KeyChar = '9'; break;
				}
			}
		}


		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
            // F4 opens the quantity calculator when the quantity box is enabled. The key is still
            // passed on to the base class.
            if (keyData == Keys.F4)
            {
                if (calcQuantity.Enabled)
                {
                    btnCalcQuantity_Click(null, null);
                }
            }
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void btnCalcQuantity_Click(object sender, EventArgs e)
		{
			FQtyCalc qtyCalc = new FQtyCalc();
			if (qtyCalc.ShowDialog() == DialogResult.OK) { calcQuantity.Value = qtyCalc.tbWeightPure.Value; }
			qtyCalc.Dispose();
		}


		private void btnSetPriceUnit_Click(object sender, EventArgs e)
		{
			FSetPriceUnit setPriceUnit = new FSetPriceUnit();

			// The dialog opens prefilled with the current price; on OK the entered price becomes
			// the synthetic -1 row.
			if (!NULL.Contains(luePriceUnit.EditValue)) { setPriceUnit.tbPriceUnit.EditValue = luePriceUnit.GetColumnValue("revenue"); }

			if (setPriceUnit.ShowDialog() == DialogResult.OK) { SetAskedPriceUnit(setPriceUnit.tbPriceUnit.Value); }
			setPriceUnit.Dispose();
		}

		/// <summary>
		/// A manually entered price is kept as a synthetic row with id -1 in the price unit table,
		/// so the lookup can display and return it like any loaded row. Repeated calls update that
		/// one row instead of adding another. The list is loaded first when none was loaded yet.
		/// </summary>
		private void SetAskedPriceUnit(decimal price)
		{
            // LoadPriceUnits creates the table if it is missing. The select on the next line needs
            // the table to exist.
            if (dsData.Tables.IndexOf(priceUnitTable) < 0) { LoadPriceUnits(false); }

            DataRow[] dr = dsData.Tables[priceUnitTable].Select("id=-1");

            if (dr.Length == 0)
            {
                DataRow newRow = dsData.Tables[priceUnitTable].NewRow();
                newRow["id"] = -1;
                newRow["revenue"] = price;
                dsData.Tables[priceUnitTable].Rows.Add(newRow);
            }
            else
            {
                dr[0]["revenue"] = price;
            }

            // Recomputing directly is needed because EditValue may already be -1, and then setting
            // it raises no change event for the updated revenue.
            luePriceUnit.EditValue = -1;
            calcQuantity_EditValueChanged(null, null);
        }

		/// <summary>
		/// Does nothing until a product is chosen. The series dialog is filtered by the product's
		/// barcode, the source warehouse and the document date. The focused series row supplies the
		/// price (as the -1 row), the series fields and, for non-store warehouses, the balance that
		/// Save checks.
		/// </summary>
		private void ChooseSeries()
		{
			if (bteProductName._choosed_id == -1) { return; }


			FChooseSeriesNo chooseSeriesNo = new FChooseSeriesNo();
			chooseSeriesNo.Conn = Conn;
			chooseSeriesNo.group_num = bteProductName._GetColumnValue("barcode").ToString();
			chooseSeriesNo.warehouse_id = parent_form.bteFromWH._choosed_id;
			chooseSeriesNo.date_end = parent_form.deDate.DateTime;
			if (chooseSeriesNo.ShowDialog() == DialogResult.OK)
			{
				DataRow dr = chooseSeriesNo.gvSeries.GetFocusedDataRow();

				decimal revenue = 0; if (!NULL.Contains(dr["revenue"])) { revenue = Convert.ToDecimal(dr["revenue"]); }

				SetAskedPriceUnit(revenue);

				tbSeriesNum.EditValue = dr["earn_information_num"];
				deProductionDate.EditValue = dr["earn_information_date"];
				calcDaysLeft.EditValue = dr["days_left"];

				if (isNotStoreProduct)
				{
					if (!NULL.Contains(dr["unit_value"])) { seriesBalance = Convert.ToDecimal(dr["unit_value"]); }
					else { seriesBalance = 0; }
				}
			}
			else
			{
				chooseSeriesNo.Dispose(); return;
			}
			chooseSeriesNo.Dispose();
		}

		private void btnChooseSeries_Click(object sender, EventArgs e)
		{
			ChooseSeries();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) { components.Dispose(); }
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls and wires most event handlers. The constructor adds the
		/// _dbchange and Leave handlers afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			pnlButtons = new PanelControl();
			btnClose = new SimpleButton();
			btnSave = new SimpleButton();
			memoNote = new MemoEdit();
			lblNote = new LabelControl();
			lblProductName = new LabelControl();
			lblPrice = new LabelControl();
			lblQuantity = new LabelControl();
			calcQuantity = new CalcEdit();
			calcPrice = new CalcEdit();
			calcAmount = new CalcEdit();
			lblAmount = new LabelControl();
			bteProductName = new _btnEdit();
			btnFindBarcode = new SimpleButton();
			lblBarcode = new LabelControl();
			bteProductCode = new _btnEdit();
			lblProductCode = new LabelControl();
			tbBarcode = new TextEdit();
			lblPriceUnit = new LabelControl();
			lblPriceUnitAmount = new LabelControl();
			calcPriceUnitAmount = new CalcEdit();
			tbSeriesNum = new TextEdit();
			lblSeriesNum = new LabelControl();
			lblProductionDate = new LabelControl();
			deProductionDate = new DateEdit();
			btnCalcQuantity = new SimpleButton();
			luePriceUnit = new LookUpEdit();
			btnChooseSeries = new SimpleButton();
			btnSetPriceUnit = new SimpleButton();
			calcDaysLeft = new CalcEdit();
			((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calcQuantity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calcPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calcAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bteProductName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bteProductCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbBarcode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calcPriceUnitAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSeriesNum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deProductionDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deProductionDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luePriceUnit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calcDaysLeft.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Controls.Add(this.btnSave);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 281);
			this.pnlButtons.Name = "panelControl0";
			this.pnlButtons.Size = new System.Drawing.Size(420, 45);
			this.pnlButtons.TabIndex = 11;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(317, 10);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(91, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Закрыть";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnSave.Location = new System.Drawing.Point(220, 10);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(91, 23);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Сохранить";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// memoNote
			// 
			this.memoNote.Location = new System.Drawing.Point(125, 240);
			this.memoNote.Name = "matbinEdit0";
			this.memoNote.Size = new System.Drawing.Size(271, 32);
			this.memoNote.TabIndex = 10;
			// 
			// lblNote
			// 
			this.lblNote.Location = new System.Drawing.Point(44, 243);
			this.lblNote.Name = "labelControl0";
			this.lblNote.Size = new System.Drawing.Size(58, 13);
			this.lblNote.TabIndex = 10;
			this.lblNote.Text = "Примечание:";
			// 
			// lblProductName
			// 
			this.lblProductName.Location = new System.Drawing.Point(44, 59);
			this.lblProductName.Name = "labelControl1";
			this.lblProductName.Size = new System.Drawing.Size(71, 13);
			this.lblProductName.TabIndex = 4;
			this.lblProductName.Text = "Кол-во (Шт):";
			// 
			// lblPrice
			// 
			this.lblPrice.Location = new System.Drawing.Point(77, 151);
			this.lblPrice.Name = "labelControl2";
			this.lblPrice.Size = new System.Drawing.Size(62, 13);
			this.lblPrice.TabIndex = 6;
			this.lblPrice.Text = "Цена един. о:";
			// 
			// lblQuantity
			// 
			this.lblQuantity.Location = new System.Drawing.Point(77, 85);
			this.lblQuantity.Name = "labelControl3";
			this.lblQuantity.Size = new System.Drawing.Size(67, 13);
			this.lblQuantity.TabIndex = 8;
			this.lblQuantity.Text = "Sum";
			// 
			// calcQuantity
			// 
			this.calcQuantity.Location = new System.Drawing.Point(184, 82);
			this.calcQuantity.Name = "calceditCount";
			this.calcQuantity.Properties.DisplayFormat.FormatString = "#,0.000000";
			this.calcQuantity.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.calcQuantity.Properties.EditFormat.FormatString = "#,0.0000";
			this.calcQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.calcQuantity.Properties.Mask.EditMask = "#,0.0000";
			this.calcQuantity.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.calcQuantity.Properties.NullText = "0";
			this.calcQuantity.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.calcQuantity.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.calcQuantity.Size = new System.Drawing.Size(91, 20);
			this.calcQuantity.TabIndex = 3;
			this.calcQuantity.EditValueChanged += new System.EventHandler(this.calcQuantity_EditValueChanged);
			this.calcQuantity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.calcQuantity_KeyDown);
			// 
			// calcPrice
			// 
			this.calcPrice.Location = new System.Drawing.Point(184, 148);
			this.calcPrice.Name = "calceditAmount";
			this.calcPrice.Properties.DisplayFormat.FormatString = "#,0.00";
			this.calcPrice.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.calcPrice.Properties.EditFormat.FormatString = "#,0.00";
			this.calcPrice.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.calcPrice.Properties.Mask.EditMask = "#,0.00";
			this.calcPrice.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.calcPrice.Properties.NullText = "0";
			this.calcPrice.Properties.ReadOnly = true;
			this.calcPrice.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.calcPrice.Size = new System.Drawing.Size(91, 20);
			this.calcPrice.TabIndex = 6;
			this.calcPrice.TabStop = false;
			this.calcPrice.EditValueChanged += new System.EventHandler(this.calcPrice_EditValueChanged);
			// 
			// calcAmount
			// 
			this.calcAmount.Location = new System.Drawing.Point(184, 170);
			this.calcAmount.Name = "calceditNetAmount";
			this.calcAmount.Properties.DisplayFormat.FormatString = "#,0.00";
			this.calcAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.calcAmount.Properties.EditFormat.FormatString = "#,0.00";
			this.calcAmount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.calcAmount.Properties.Mask.EditMask = "#,0.00";
			this.calcAmount.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.calcAmount.Properties.NullText = "0";
			this.calcAmount.Properties.ReadOnly = true;
			this.calcAmount.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.calcAmount.Size = new System.Drawing.Size(91, 20);
			this.calcAmount.TabIndex = 7;
			this.calcAmount.TabStop = false;
			// 
			// lblAmount
			// 
			this.lblAmount.Location = new System.Drawing.Point(77, 173);
			this.lblAmount.Name = "labelControl4";
			this.lblAmount.Size = new System.Drawing.Size(51, 13);
			this.lblAmount.TabIndex = 12;
			this.lblAmount.Text = "Нетто сум:";
			// 
			// bteProductName
			// 
			this.bteProductName._choosed_id = -1;
			this.bteProductName._moduleName = string.Empty;
			this.bteProductName._sSQL = string.Empty;
			this.bteProductName._sViewValue = string.Empty;
			this.bteProductName._user_id = -1;
			this.bteProductName.IsForBarcode = false;
			this.bteProductName.Location = new System.Drawing.Point(125, 56);
			this.bteProductName.Name = "_btn5";
			this.bteProductName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
			this.bteProductName.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
			this.bteProductName.Properties.NullText = string.Empty;
			this.bteProductName.Properties.NullValuePromptShowForEmptyValue = true;
			this.bteProductName.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.bteProductName.Properties.ShowHeader = false;
			this.bteProductName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.bteProductName.Size = new System.Drawing.Size(271, 20);
			this.bteProductName.TabIndex = 2;
			this.bteProductName.EditValueChanged += new System.EventHandler(this.bteProductName_EditValueChanged);
			this.bteProductName.Enter += new System.EventHandler(this.bteProductName_Enter);
			this.bteProductName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bteProductName_KeyDown);
			// 
			// btnFindBarcode
			// 
			this.btnFindBarcode.Location = new System.Drawing.Point(326, 10);
			this.btnFindBarcode.Name = "btnRepair";
			this.btnFindBarcode.Size = new System.Drawing.Size(70, 23);
			this.btnFindBarcode.TabIndex = 43;
			this.btnFindBarcode.TabStop = false;
			this.btnFindBarcode.Text = "ред.";
			this.btnFindBarcode.Click += new System.EventHandler(this.FindByBarcode);
			// 
			// lblBarcode
			// 
			this.lblBarcode.Location = new System.Drawing.Point(44, 15);
			this.lblBarcode.Name = "us_mode0";
			this.lblBarcode.Size = new System.Drawing.Size(53, 13);
			this.lblBarcode.TabIndex = 41;
			this.lblBarcode.Text = "Товар Штрихкод:";
			// 
			// bteProductCode
			// 
			this.bteProductCode._choosed_id = -1;
			this.bteProductCode._moduleName = string.Empty;
			this.bteProductCode._sSQL = string.Empty;
			this.bteProductCode._sViewValue = string.Empty;
			this.bteProductCode._user_id = -1;
			this.bteProductCode.IsForBarcode = true;
			this.bteProductCode.Location = new System.Drawing.Point(125, 34);
			this.bteProductCode.Name = "_btn0";
			this.bteProductCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
			this.bteProductCode.Properties.NullText = string.Empty;
			this.bteProductCode.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.bteProductCode.Properties.ShowHeader = false;
			this.bteProductCode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.bteProductCode.Size = new System.Drawing.Size(271, 20);
			this.bteProductCode.TabIndex = 1;
			this.bteProductCode.EditValueChanged += new System.EventHandler(this.bteProductCode_EditValueChanged);
			this.bteProductCode.Enter += new System.EventHandler(this.bteProductCode_Enter);
			this.bteProductCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bteProductCode_KeyDown);
			// 
			// lblProductCode
			// 
			this.lblProductCode.Location = new System.Drawing.Point(44, 37);
			this.lblProductCode.Name = "labelControl5";
			this.lblProductCode.Size = new System.Drawing.Size(68, 13);
			this.lblProductCode.TabIndex = 39;
			this.lblProductCode.Text = "Кому:";
			// 
			// tbBarcode
			// 
			this.tbBarcode.Location = new System.Drawing.Point(125, 12);
			this.tbBarcode.Name = "tbName_item";
			this.tbBarcode.Size = new System.Drawing.Size(195, 20);
			this.tbBarcode.TabIndex = 0;
			this.tbBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBarcode_KeyDown);
			this.tbBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBarcode_KeyPress);
			// 
			// lblPriceUnit
			// 
			this.lblPriceUnit.Location = new System.Drawing.Point(77, 107);
			this.lblPriceUnit.Name = "labelControl6";
			this.lblPriceUnit.Size = new System.Drawing.Size(73, 13);
			this.lblPriceUnit.TabIndex = 47;
			this.lblPriceUnit.Text = "Cеріяный N:";
			// 
			// lblPriceUnitAmount
			// 
			this.lblPriceUnitAmount.Location = new System.Drawing.Point(77, 129);
			this.lblPriceUnitAmount.Name = "labelControl7";
			this.lblPriceUnitAmount.Size = new System.Drawing.Size(101, 13);
			this.lblPriceUnitAmount.TabIndex = 49;
			this.lblPriceUnitAmount.Text = "Остаток:";
			// 
			// calcPriceUnitAmount
			// 
			this.calcPriceUnitAmount.Location = new System.Drawing.Point(184, 126);
			this.calcPriceUnitAmount.Name = "calceditLeftCount";
			this.calcPriceUnitAmount.Properties.DisplayFormat.FormatString = "#,0.00";
			this.calcPriceUnitAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.calcPriceUnitAmount.Properties.EditFormat.FormatString = "#,0.00";
			this.calcPriceUnitAmount.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.calcPriceUnitAmount.Properties.Mask.EditMask = "#,0.00";
			this.calcPriceUnitAmount.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.calcPriceUnitAmount.Properties.NullText = "0";
			this.calcPriceUnitAmount.Properties.ReadOnly = true;
			this.calcPriceUnitAmount.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.calcPriceUnitAmount.Size = new System.Drawing.Size(91, 20);
			this.calcPriceUnitAmount.TabIndex = 5;
			this.calcPriceUnitAmount.TabStop = false;
			// 
			// tbSeriesNum
			// 
			this.tbSeriesNum.Location = new System.Drawing.Point(125, 196);
			this.tbSeriesNum.Name = "tbNum";
			this.tbSeriesNum.Size = new System.Drawing.Size(150, 20);
			this.tbSeriesNum.TabIndex = 8;
			this.tbSeriesNum.TabStop = false;
			// 
			// lblSeriesNum
			// 
			this.lblSeriesNum.Location = new System.Drawing.Point(44, 199);
			this.lblSeriesNum.Name = "labelControl9";
			this.lblSeriesNum.Size = new System.Drawing.Size(60, 13);
			this.lblSeriesNum.TabIndex = 52;
			this.lblSeriesNum.Text = "Іменной номер:";
			// 
			// lblProductionDate
			// 
			this.lblProductionDate.Location = new System.Drawing.Point(44, 221);
			this.lblProductionDate.Name = "labelControl10";
			this.lblProductionDate.Size = new System.Drawing.Size(76, 13);
			this.lblProductionDate.TabIndex = 88;
			this.lblProductionDate.Text = "Дата производства:";
			// 
			// deProductionDate
			// 
			this.deProductionDate.EditValue = null;
			this.deProductionDate.Location = new System.Drawing.Point(125, 218);
			this.deProductionDate.Name = "deProductionDate";
			this.deProductionDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.deProductionDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.deProductionDate.Properties.DisplayFormat.FormatString = "dd'.'MM'.'yy";
			this.deProductionDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.deProductionDate.Properties.EditFormat.FormatString = "dd'.'MM'.'yy";
			this.deProductionDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.deProductionDate.Properties.Mask.EditMask = "\\d{2}\\.\\d{2}\\.\\d{2}";
			this.deProductionDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.deProductionDate.Size = new System.Drawing.Size(150, 20);
			this.deProductionDate.TabIndex = 9;
			this.deProductionDate.TabStop = false;
			// 
			// btnCalcQuantity
			// 
			this.btnCalcQuantity.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.btnCalcQuantity.Location = new System.Drawing.Point(277, 81);
			this.btnCalcQuantity.Name = "btnCalcEditor";
			this.btnCalcQuantity.Size = new System.Drawing.Size(23, 21);
			this.btnCalcQuantity.TabIndex = 98;
			this.btnCalcQuantity.Text = "...";
			this.btnCalcQuantity.ToolTip = "Подсчет количества для весового товара";
			this.btnCalcQuantity.Click += new System.EventHandler(this.btnCalcQuantity_Click);
			// 
			// luePriceUnit
			// 
			this.luePriceUnit.Location = new System.Drawing.Point(184, 104);
			this.luePriceUnit.Name = "lue_earn_information0";
			this.luePriceUnit.Properties.Appearance.Options.UseTextOptions = true;
			this.luePriceUnit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.luePriceUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.luePriceUnit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("revenue", "Цена для ед.", 100, DevExpress.Utils.FormatType.Numeric, "#,0.00", true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("insert_date", "Iмя номенклатуры", 110, DevExpress.Utils.FormatType.DateTime, "d", true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", 80, "Поставщик"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("earn_information_num", 80, "Дата поступления"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("earn_information_date", "Дата срока годности", 80, DevExpress.Utils.FormatType.DateTime, "dd.MM.yyyy", true, DevExpress.Utils.HorzAlignment.Default)});
			this.luePriceUnit.Properties.DisplayFormat.FormatString = "#,0.00";
			this.luePriceUnit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.luePriceUnit.Properties.DisplayMember = "revenue";
			this.luePriceUnit.Properties.NullText = string.Empty;
			this.luePriceUnit.Properties.PopupWidth = 450;
			this.luePriceUnit.Properties.ValueMember = "id";
			this.luePriceUnit.Size = new System.Drawing.Size(91, 20);
			this.luePriceUnit.TabIndex = 107;
			this.luePriceUnit.EditValueChanged += new System.EventHandler(this.luePriceUnit_EditValueChanged);
			// 
			// btnChooseSeries
			// 
			this.btnChooseSeries.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.btnChooseSeries.Appearance.Options.UseBackColor = true;
			this.btnChooseSeries.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.btnChooseSeries.Location = new System.Drawing.Point(277, 196);
			this.btnChooseSeries.Name = "btnDelete";
			this.btnChooseSeries.Size = new System.Drawing.Size(23, 20);
			this.btnChooseSeries.TabIndex = 108;
			this.btnChooseSeries.Text = "x";
			this.btnChooseSeries.ToolTip = "Очистить поле Іменной номер";
			this.btnChooseSeries.Click += new System.EventHandler(this.btnChooseSeries_Click);
			// 
			// btnSetPriceUnit
			// 
			this.btnSetPriceUnit.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.btnSetPriceUnit.Appearance.Options.UseBackColor = true;
			this.btnSetPriceUnit.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.btnSetPriceUnit.Location = new System.Drawing.Point(277, 104);
			this.btnSetPriceUnit.Name = "btnDelete2";
			this.btnSetPriceUnit.Size = new System.Drawing.Size(23, 20);
			this.btnSetPriceUnit.TabIndex = 109;
			this.btnSetPriceUnit.Text = "x";
			this.btnSetPriceUnit.ToolTip = "Очистить поле Цена един. о:";
			this.btnSetPriceUnit.Click += new System.EventHandler(this.btnSetPriceUnit_Click);
			// 
			// calcDaysLeft
			// 
			this.calcDaysLeft.Location = new System.Drawing.Point(277, 218);
			this.calcDaysLeft.Name = "calceditDay";
			this.calcDaysLeft.Properties.DisplayFormat.FormatString = "#,0.00";
			this.calcDaysLeft.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.calcDaysLeft.Properties.EditFormat.FormatString = "#,0.00";
			this.calcDaysLeft.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.calcDaysLeft.Properties.Mask.EditMask = "#,0.00";
			this.calcDaysLeft.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.calcDaysLeft.Properties.NullText = "0";
			this.calcDaysLeft.Properties.ReadOnly = true;
			this.calcDaysLeft.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.calcDaysLeft.Size = new System.Drawing.Size(119, 20);
			this.calcDaysLeft.ToolTip = "Дней до конца срока годности товара";
			this.calcDaysLeft.TabIndex = 110;
			this.calcDaysLeft.TabStop = false;
			// 
			// LineManage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(420, 326);
			this.Controls.Add(this.calcDaysLeft);
			this.Controls.Add(this.btnSetPriceUnit);
			this.Controls.Add(this.btnChooseSeries);
			this.Controls.Add(this.luePriceUnit);
			this.Controls.Add(this.btnCalcQuantity);
			this.Controls.Add(this.lblProductionDate);
			this.Controls.Add(this.deProductionDate);
			this.Controls.Add(this.tbSeriesNum);
			this.Controls.Add(this.lblSeriesNum);
			this.Controls.Add(this.lblPriceUnit);
			this.Controls.Add(this.lblPriceUnitAmount);
			this.Controls.Add(this.calcPriceUnitAmount);
			this.Controls.Add(this.tbBarcode);
			this.Controls.Add(this.btnFindBarcode);
			this.Controls.Add(this.lblBarcode);
			this.Controls.Add(this.bteProductCode);
			this.Controls.Add(this.lblProductCode);
			this.Controls.Add(this.bteProductName);
			this.Controls.Add(this.lblProductName);
			this.Controls.Add(this.lblQuantity);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.memoNote);
			this.Controls.Add(this.lblPrice);
			this.Controls.Add(this.lblNote);
			this.Controls.Add(this.calcQuantity);
			this.Controls.Add(this.lblAmount);
			this.Controls.Add(this.calcPrice);
			this.Controls.Add(this.calcAmount);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LineManage";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "LineManage";
			this.Load += new System.EventHandler(this.ManageLine_Load);
			((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoNote.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calcQuantity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calcPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calcAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bteProductName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bteProductCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbBarcode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calcPriceUnitAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSeriesNum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deProductionDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deProductionDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luePriceUnit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calcDaysLeft.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private LabelControl lblProductName;
		private LabelControl lblPrice;
		private LabelControl lblQuantity;
		private MemoEdit memoNote;
		private CalcEdit calcQuantity;
		private CalcEdit calcPrice;
		private CalcEdit calcAmount;
		private LabelControl lblNote;
		private LabelControl lblAmount;
		private _btnEdit bteProductName;
		private _btnEdit bteProductCode;
		private LabelControl lblProductCode;
		private LabelControl lblBarcode;
		private SimpleButton btnFindBarcode;
		private TextEdit tbBarcode;
		private LabelControl lblPriceUnit;
		private LabelControl lblPriceUnitAmount;
		private CalcEdit calcPriceUnitAmount;
		private TextEdit tbSeriesNum;
		private LabelControl lblSeriesNum;
		private LabelControl lblProductionDate;
		private DateEdit deProductionDate;
		private SimpleButton btnCalcQuantity;
		private LookUpEdit luePriceUnit;
		private SimpleButton btnChooseSeries;
		private SimpleButton btnSetPriceUnit;
		private CalcEdit calcDaysLeft;
	}
}
