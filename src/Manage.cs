/*
 * Edits one stock-return document: its header (date, partner, source warehouse, country in OF DB
 * mode, description) and the lines shown in the banded grid. Manage_Load reads the caller's
 * paramList and opens the document in one of two ways. A document not yet stored has an empty
 * full_id and is keyed by systemDate. A stored one is keyed by full_id, and its header is read
 * from VSto_MoveButsaalt. LoadTable then fills the grid. Save, confirm and unconfirm each run
 * SaveHeader and the other SQL helpers inside one SqlTransaction; every helper rolls back by
 * itself on failure, so callers only commit or stop. full_id, systemDate, isNewDocument,
 * processFailed, isWarehouseEditable and countryChanged are shared by all these steps.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using PluginInterface;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace Sto_Move_Butsaalt
{
	public partial class Manage : FormPlugin
	{
		/// <summary>
		/// True from Manage_Load until the first successful SaveHeader; while it is true, a failed
		/// validation or save clears full_id so the document is treated as unsaved again.
		/// </summary>
		private bool isNewDocument;
		/// <summary>
		/// Taken at load time, or from paramList[1]. While full_id is empty it identifies the
		/// document: LoadTable, the INSERT, ManageLine and the cleanup delete on close all pass it
		/// as SysDateTime.
		/// </summary>
		private System.DateTime systemDate;
		private bool confirmed;
		/// <summary>
		/// Once set, bteFromWH_EditValueChanged stops copying the warehouse's country into
		/// bteCountry; nothing in this form clears it.
		/// </summary>
		private bool countryChanged;
		/// <summary>
		/// Written by ConfirmProcess or UnconfirmProcess while they run under ShowLoading and read
		/// afterwards, because the delegate cannot return a result.
		/// </summary>
		private bool processFailed;
		/// <summary>
		/// Holds the grid lines (tMainTable), the partner list, the property group names and the
		/// header row read from VSto_MoveButsaalt.
		/// </summary>
		public DataSet ds = new DataSet();
		/// <summary>
		/// Empty means no header row is stored yet; SaveHeader fills it from the INSERT's returned
		/// value.
		/// </summary>
		public string full_id = string.Empty;
		public string tMainTable = "tStoMoveButsaalt";
		/// <summary>
		/// Taken from the bEdit column of the selected warehouse row; it is combined with
		/// base.isEditable to enable saving and line changes.
		/// </summary>
		private bool isWarehouseEditable = true;
		/// <summary>
		/// Stays -1 until it is read from the header or set by an insert; it is compared with
		/// FormPlugin.UserID to block changes to another user's document unless
		/// is_can_repair_others.
		/// </summary>
		public int CreatedUserID = -1;
		/// <summary>
		/// Loads the button images and sets up the warehouse picker's query. Both query variants
		/// return only warehouses linked to the current user in uUserWhs or VSteWhs2. They also
		/// include the bEdit, bConfirm and Улсын columns that the EditValueChanged handlers read
		/// later.
		/// </summary>
		public Manage()
		{
			this.InitializeComponent();
			this.btnSave.Image = (System.Drawing.Image)_static.rm.GetObject("image0");
			this.btnExit.Image = (System.Drawing.Image)_static.rm.GetObject("image1");
			this.btnConfirm.Image = (System.Drawing.Image)_static.rm.GetObject("confirm");
			this.btnNewLine.Glyph = (System.Drawing.Image)_static.rm.GetObject("create");
			this.btnEditLine.Glyph = (System.Drawing.Image)_static.rm.GetObject("edit");
			this.btnDeleteLine.Glyph = (System.Drawing.Image)_static.rm.GetObject("delete");
			this.btnExcel.Glyph = (System.Drawing.Image)_static.rm.GetObject("excel");
			this.menuEdit.Image = (System.Drawing.Image)_static.rm.GetObject("edit");
			this.menuDelete.Image = (System.Drawing.Image)_static.rm.GetObject("delete");
			this.bteFromWH._moduleName = "Sto_Warehouse_Purchase";
			if (FormPlugin.DefaultSettings.is_OF_DB)
			{
				this.bteFromWH._sSQL = "SELECT     distinct  convert(int,j2.value) as ID, isnull(j3.value,j.value) as [Нэр],convert(nvarchar( 200),j4.value) as Улсын,1 as bChecked,100 as [Улсын Sort],u.bEdit,u.bConfirm,u.is_for_action,u.is_not_store_product from dwh_attribute_value j  left join dwh_attribute_value j2   on    j2.dim_object_id=j.dim_object_id and j2.current=1  and j2.dimension_id =3681 left join uUserWhs u on u.UserID=" + FormPlugin.UserID.ToString() + " and u.WhsID=j2.value left join dwh_attribute_value j3   on    j3.dim_object_id=j.dim_object_id and j3.current=1  and j3.dimension_id =3682 left join dwh_attribute_value j4   on    j4.dim_object_id=j.dim_object_id and j4.current=1  and j4.dimension_id =3707 where j.dimension_id=3688 and j.current=1 and exists(select 1 from uUserWhs where UserID=" + FormPlugin.UserID.ToString() + " and WhsID=j2.value ) ";
			}
			else
			{
				this.bteFromWH._sSQL = "SELECT distinct     WhsID as ID, WhsCode as Дугаар,WhsName as Нэр,Choose1 as Улсын,bChecked,bEdit,bConfirm,is_for_action,is_not_store_product from VSteWhs2 where UserID=" + FormPlugin.UserID.ToString() + "  ";
			}
			this.bteFromWH._sViewValue = "ID;Нэр";
			// When the picker raises its topmost event, ResetTopMost clears this form's TopMost.
			this.bteFromWH._topmost += new _btnEdit.topmost(this.ResetTopMost);
			this.gvGridLines.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridLines_RowCellStyle);
			this.gvGridLines.KeyDown += new KeyEventHandler(this.GridLines_KeyDown);
		}
		/// <summary>
		/// Setting true while full_id is empty leaves the flag false and changes nothing on screen.
		/// Setting false while full_id is empty stores false but returns before touching the
		/// controls. Confirmed state disables adding and deleting lines, saving and grid editing.
		/// Unconfirmed state re-enables them only when both base.isEditable and isWarehouseEditable
		/// are true. The edit-line button is not changed in either branch.
		/// </summary>
		public bool is_confirmed
		{
			get
			{
				return this.confirmed;
			}
			set
			{
				this.confirmed = value;
				if (this.confirmed)
				{
					if (this.full_id == string.Empty)
					{
						this.confirmed = false;
					}
					else
					{
						this.btnConfirm.Text = "Баталгаажуулалтыг хүчингүй болгох";
						this.btnConfirm.Image = (System.Drawing.Image)_static.rm.GetObject("unconfirm");
						this.lblStatus.Text = "Баталгаажсан";
						this.btnNewLine.Enabled = false;
						this.btnDeleteLine.Enabled = false;
						this.menuDelete.Enabled = false;
						this.btnSave.Enabled = false;
						this.gvGridLines.OptionsBehavior.Editable = false;
					}
				}
				else
				{
					if (this.full_id == string.Empty)
					{
						return;
					}
					this.btnConfirm.Text = "Батлах";
					this.btnConfirm.Image = (System.Drawing.Image)_static.rm.GetObject("confirm");
					this.lblStatus.Text = "Баталгаажаагүй";
					this.btnNewLine.Enabled = (base.isEditable && this.isWarehouseEditable);
					this.btnDeleteLine.Enabled = (base.isEditable && this.isWarehouseEditable);
					this.menuDelete.Enabled = (base.isEditable && this.isWarehouseEditable);
					this.btnSave.Enabled = (base.isEditable && this.isWarehouseEditable);
					this.gvGridLines.OptionsBehavior.Editable = (base.isEditable && this.isWarehouseEditable);
				}
			}
		}
		/// <summary>
		/// The view uses cell multi-select, so selected cells are painted blue with white text here
		/// to make the selection visible.
		/// </summary>
		private void GridLines_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			if ((sender as DevExpress.XtraGrid.Views.Grid.GridView).IsCellSelected(e.RowHandle, e.Column))
			{
				e.Appearance.BackColor = System.Drawing.Color.Blue;
				e.Appearance.ForeColor = System.Drawing.Color.White;
			}
		}
		/// <summary>
		/// Builds clipboard text from the selected cells, using their formatted display text. A tab
		/// joins cells within a row and CRLF joins rows; separators go only between items, never
		/// before the first. Example: row 1 with cells A and B, and row 2 with cell C, gives
		/// "A\tB\r\nC".
		/// </summary>
		private string GetSelectedText(DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			string rowSeparator = "\r\n";
			string cellSeparator = "\t";
			string result = string.Empty;
			for (int i = 0; i < view.SelectedRowsCount; i++)
			{
				int rowHandle = view.GetSelectedRows()[i];
				string rowText = string.Empty;
				foreach (GridColumn column in view.GetSelectedCells(rowHandle))
				{
					rowText = rowText + ((rowText != string.Empty) ? cellSeparator : string.Empty) + view.GetRowCellDisplayText(rowHandle, column);
				}
				result = result + ((result != string.Empty) ? rowSeparator : string.Empty) + rowText;
			}
			return result;
		}
		private void GridLines_KeyDown(object sender, KeyEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			// Ctrl+C or Ctrl+Insert copies the selection, but only while no cell editor is open;
			// Enter opens the line editor the same way the edit button does.
			if (e.Control && (e.KeyCode == Keys.C || e.KeyCode == Keys.Insert) && !view.IsEditing)
			{
				Clipboard.SetDataObject(this.GetSelectedText(view));
				e.Handled = true;
				return;
			}
			if (e.KeyCode == Keys.Return)
			{
				this.btnEditLine_ItemClick(null, null);
			}
		}
		private void ResetTopMost()
		{
			base.TopMost = false;
		}
		/// <summary>
		/// Runs sSto_MoveButsaalt_Select and binds its result as the grid's data source. An unsaved
		/// document sends a null full_id and its SysDateTime; a stored one sends its full_id and a
		/// null SysDateTime. Both also send the user and the chosen warehouse id.
		/// </summary>
		public void LoadTable()
		{
			int focusedRowHandle = this.gvGridLines.FocusedRowHandle;
			if (this.full_id == string.Empty)
			{
				FormPlugin.DBRes.AddParam(new SqlParameter("full_id", SqlDbType.NVarChar, 200)).Value = DBNull.Value;
				FormPlugin.DBRes.AddParam(new SqlParameter("SysDateTime", SqlDbType.DateTime)).Value = this.systemDate;
			}
			else
			{
				FormPlugin.DBRes.AddParam(new SqlParameter("full_id", SqlDbType.NVarChar, 200)).Value = this.full_id;
				FormPlugin.DBRes.AddParam(new SqlParameter("SysDateTime", SqlDbType.DateTime)).Value = DBNull.Value;
			}
			FormPlugin.DBRes.AddParam(new SqlParameter("UserID", SqlDbType.Int)).Value = FormPlugin.UserID;
			FormPlugin.DBRes.AddParam(new SqlParameter("user_id", SqlDbType.Int)).Value = this.bteFromWH._choosed_id;
			FormPlugin.DBRes.Fill(this.ds, "sSto_MoveButsaalt_Select", this.tMainTable, CommandType.StoredProcedure);
			this.gridLines.DataSource = this.ds.Tables[this.tMainTable];
			// Restores the row that had focus before the reload, clamped to the new row count.
			// Example: focus on handle 5 and only 3 rows now gives focus to handle 2. If no row
			// had focus (handle below 0), focus is left as it is.
			if (focusedRowHandle > -1)
			{
				if (focusedRowHandle < this.gvGridLines.RowCount)
				{
					this.gvGridLines.FocusedRowHandle = focusedRowHandle;
					return;
				}
				this.gvGridLines.FocusedRowHandle = this.gvGridLines.RowCount - 1;
			}
		}
		/// <summary>
		/// Hides every column whose FieldName starts with "PropValue" and is longer than 9
		/// characters, so "PropValue1" is hidden but "PropValue" alone is not. Each group-name row
		/// j then supplies the caption of column PropValue(j+1) and shows it at index j. The grid
		/// must therefore contain PropValue1 to PropValueN when there are N rows. Example: 2 rows
		/// place PropValue1 at index 0 and PropValue2 at index 1.
		/// </summary>
		private void SetPropertyColumns()
		{
			for (int i = 0; i < this.gvGridLines.Columns.Count; i++)
			{
				if (this.gvGridLines.Columns[i].FieldName.Length > 9 && this.gvGridLines.Columns[i].FieldName.Substring(0, 9) == "PropValue")
				{
					this.gvGridLines.Columns[i].Visible = false;
				}
			}
			FormPlugin.DBRes.Fill(this.ds, "sSto_GetPropGroupNames", "tPropGroupNames");
			// With no group names at all, the whole bandCreated band is hidden.
			if (this.ds.Tables["tPropGroupNames"].Rows.Count == 0)
			{
				this.bandCreated.Visible = false;
			}
			for (int j = 0; j < this.ds.Tables["tPropGroupNames"].Rows.Count; j++)
			{
				this.gvGridLines.Columns["PropValue" + (j + 1).ToString()].Caption = this.ds.Tables["tPropGroupNames"].Rows[j]["Нэр"].ToString();
				this.gvGridLines.Columns["PropValue" + (j + 1).ToString()].VisibleIndex = j;
			}
		}
		/// <summary>
		/// The steps run in a fixed order. Lookups and paramList come first, then the header
		/// values, then LoadTable, which needs full_id, systemDate and the warehouse.
		/// SetPropertyColumns runs after the grid is bound, and the permission rules are applied
		/// last.
		/// </summary>
		private void Manage_Load(object sender, EventArgs e)
		{
			this.systemDate = System.DateTime.Now;
			// resultList is created here so Manage_FormClosed can hand full_id and IsDBChanged
			// back to the caller.
			if (paramList != null && paramList.Length > 0)
			{
				this.full_id = System.Convert.ToString(paramList[0]);
				resultList = new object[2];
				resultList[0] = -1;
				resultList[1] = false;
			}
			// Partners come from tPartner rows with bChecked=1 and Type 2 or 3, plus two fixed
			// entries with ids -2 and -3; the same query is repeated after the partner chooser
			// reports a change.
			FormPlugin.DBRes.Fill(this.ds, "select ID ,Код,Нэр from tPartner where bChecked=1 and Type in (2,3) union all select -2,'-2','Дотоод шилжилт' union all select -3,'-3','Захиалга' order by Нэр", "tPartner");
			this.lueToPartner.Properties.DataSource = this.ds.Tables["tPartner"];
			if (FormPlugin.DefaultSettings.is_OF_DB)
			{
				this.bteCountry._moduleName = string.Empty;
				this.bteCountry._sSQL = "SELECT     j2.value as ID, j.value as [Нэр],convert(nvarchar( 200),j3.value) as Улсын,1 as bChecked,100 as [Улсын Sort] from dwh_attribute_value j  left join dwh_attribute_value j2   on    j2.dim_object_id=j.dim_object_id and j2.current=1  and j2.dimension_id =3691 left join dwh_attribute_value j3   on    j3.dim_object_id=j.dim_object_id and j3.current=1  and j3.dimension_id =3698 where j.dimension_id=3693 and j.current=1 ";
				this.bteCountry._sViewValue = "ID;Нэр";
				this.bteCountry._topmost += new _btnEdit.topmost(this.ResetTopMost);
			}
			else
			{
				this.lblCountry.Visible = false;
				this.bteCountry.Visible = false;
			}
			// Positions in paramList: 0 is full_id, 1 is the system date, 3 is the partner, 4 is
			// the warehouse id and 5 is the description. Each one is applied only when it is
			// present and not a FormPlugin.NULL value.
			if (paramList != null && paramList.Length > 0)
			{
				if (!FormPlugin.NULL.Contains(paramList[0]))
				{
					this.full_id = paramList[0].ToString();
				}
				if (paramList.Length > 1 && !FormPlugin.NULL.Contains(paramList[1]))
				{
					this.systemDate = System.Convert.ToDateTime(paramList[1]);
				}
				if (paramList.Length > 2 && !FormPlugin.NULL.Contains(paramList[2]))
				{
					System.Convert.ToInt32(paramList[2]);
				}
				if (paramList.Length > 3 && !FormPlugin.NULL.Contains(paramList[3]))
				{
					this.lueToPartner.EditValue = paramList[3];
				}
				if (paramList.Length > 4 && !FormPlugin.NULL.Contains(paramList[4]))
				{
					this.bteFromWH._choosed_id = System.Convert.ToInt32(paramList[4]);
				}
				if (paramList.Length > 5 && !FormPlugin.NULL.Contains(paramList[5]))
				{
					this.memoDescription.EditValue = paramList[5];
				}
				resultList = new object[2];
				resultList[0] = string.Empty;
				resultList[1] = false;
			}
			// A new document gets systemDate as its date. When no warehouse was passed, it selects
			// the default active warehouse, but only if that warehouse is in the user's list
			// (bteFromWH.ds.Tables[0]).
			if (this.full_id == string.Empty)
			{
				this.Text = "Шилжилт орлогод буцаах";
				this.deDate.EditValue = this.systemDate;
				this.isNewDocument = true;
				if (this.bteFromWH._choosed_id == -1)
				{
					DataRow[] activeWarehouseRows = this.bteFromWH.ds.Tables[0].Select("ID=" + FormPlugin.DefaultSettings.active_warehouse_id.ToString());
					if (activeWarehouseRows.Length > 0)
					{
						this.bteFromWH._choosed_id = System.Convert.ToInt32(activeWarehouseRows[0]["ID"]);
					}
				}
				this.is_confirmed = false;
			}
			else
			{
				this.Text = "Шилжилт орлогод буцаах засах";
				// full_id is embedded with single quotes doubled. The view must return at least
				// one row for this full_id, because Rows[0] is read directly.
				FormPlugin.DBRes.Fill(this.ds, "SELECT     Дугаар,Огноо,Тайлбар,UserID,PartnerID,Улсын,user_id,CreatedUserID,[Баталгаажсан төлөв] from VSto_MoveButsaalt where full_id='" + this.full_id.Replace("'", "''") + "' ", "VSto_MoveButsaalt");
				DataRow dataRow = this.ds.Tables["VSto_MoveButsaalt"].Rows[0];
				this.txtNumber.EditValue = dataRow["Дугаар"];
				if (!FormPlugin.NULL.Contains(dataRow["Огноо"]))
				{
					this.deDate.EditValue = dataRow["Огноо"];
				}
				this.memoDescription.Text = dataRow["Тайлбар"].ToString();
				if (!FormPlugin.NULL.Contains(dataRow["PartnerID"]))
				{
					this.lueToPartner.EditValue = dataRow["PartnerID"];
				}
				if (FormPlugin.DefaultSettings.is_OF_DB)
				{
					if (!FormPlugin.NULL.Contains(dataRow["Улсын"]))
					{
						this.bteCountry._choosed_id = System.Convert.ToInt32(dataRow["Улсын"]);
					}
					// The country is marked as changed when the stored country differs from the
					// warehouse's own country, so the stored country is kept. Example: the
					// warehouse's Улсын is 5 and the stored country is 7, so countryChanged
					// becomes true.
					DataRow[] warehouseRows = this.bteFromWH.ds.Tables[0].Select("ID=" + dataRow["user_id"].ToString());
					int warehouseCountry = -1;
					if (warehouseRows.Length > 0 && !FormPlugin.NULL.Contains(warehouseRows[0]["Улсын"]))
					{
						warehouseCountry = System.Convert.ToInt32(warehouseRows[0]["Улсын"]);
					}
					if (warehouseCountry > -1 && this.bteCountry._choosed_id > -1 && warehouseCountry != this.bteCountry._choosed_id)
					{
						this.countryChanged = true;
					}
				}
				// Assigned after the country comparison, so countryChanged is already decided when
				// the warehouse selection is applied.
				this.bteFromWH._choosed_id = System.Convert.ToInt32(dataRow["user_id"]);
				if (!FormPlugin.NULL.Contains(dataRow["CreatedUserID"]))
				{
					this.CreatedUserID = System.Convert.ToInt32(dataRow["CreatedUserID"]);
				}
				// Only the exact not-confirmed status text counts as unconfirmed; any other value,
				// including an empty one, makes the document confirmed.
				if (dataRow["Баталгаажсан төлөв"].ToString() == "Баталгаажаагүй")
				{
					this.is_confirmed = false;
				}
				else
				{
					this.is_confirmed = true;
				}
			}
			this.LoadTable();
			this.SetPropertyColumns();
			// Users who may not see cost lose the warehouse-move band. If they are also not
			// editable, opening a line is disabled as well.
			if (!base.is_can_see_cost)
			{
				this.bandWarehouseMove.Visible = false;
				if (!base.isEditable)
				{
					this.btnEditLine.Enabled = false;
					this.menuEdit.Enabled = false;
				}
			}
			isLoading = false;
		}
		private void Manage_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Hands the document key and the changed flag back to the caller through resultList.
			if (resultList != null && resultList.Length > 1)
			{
				resultList[0] = this.full_id;
				resultList[1] = IsDBChanged;
			}
			// If the form is cancelled while no header is stored, rows of
			// tSto_MoveButsaalt_Transaction keyed by this session's systemDate and the current
			// user are deleted. A SQL error is shown in a message box and the form still closes.
			if (base.DialogResult == DialogResult.Cancel && this.full_id == string.Empty)
			{
				SqlCommand sqlCommand = new SqlCommand("DELETE FROM tSto_MoveButsaalt_Transaction WHERE SysDateTime=@SysDateTime AND CreatedUserID=@UserID", base.Conn);
				sqlCommand.Parameters.Add("SysDateTime", SqlDbType.DateTime).Value = this.systemDate;
				sqlCommand.Parameters.Add("UserID", SqlDbType.Int).Value = FormPlugin.UserID;
				try
				{
					sqlCommand.ExecuteNonQuery();
				}
				catch (SqlException ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			this.txtNumber.Select();
			this.txtNumber.SelectAll();
			System.Threading.Thread.Sleep(100);
		}
		/// <summary>
		/// Checks ownership first, but only for a stored document. If SaveHeader fails, it has
		/// already rolled back and shown the error, so this returns without committing and the
		/// dialog stays open. On success it commits, and DialogResult OK closes the form.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (this.full_id != string.Empty && !base.is_can_repair_others && this.CreatedUserID != FormPlugin.UserID)
			{
				MessageBox.Show("Бусдын хийсэн гүйлгээг устгах, засах боломжгүй!");
				return;
			}
			if (!this.ValidateHeader())
			{
				return;
			}
			SqlTransaction sqlTransaction = base.Conn.BeginTransaction();
			if (!this.SaveHeader(sqlTransaction))
			{
				return;
			}
			sqlTransaction.Commit();
			IsDBChanged = true;
			base.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Confirms or unconfirms depending on the current state, after the same ownership check as
		/// save.
		/// </summary>
		private void btnConfirm_Click(object sender, System.EventArgs e)
		{
			if (this.full_id != string.Empty && !base.is_can_repair_others && this.CreatedUserID != FormPlugin.UserID)
			{
				MessageBox.Show("Бусдын хийсэн гүйлгээг устгах, засах боломжгүй!");
				return;
			}
			if (!this.is_confirmed)
			{
				this.Confirm();
				return;
			}
			this.Unconfirm();
		}
		/// <summary>
		/// Saving the header first gives a new document its full_id before the later steps use it.
		/// Then DeleteMoveTransaction runs, and ConfirmMove runs in OF DB mode. A helper that fails
		/// has already rolled back, so this only records processFailed; the commit happens only
		/// after every step succeeds.
		/// </summary>
		private void ConfirmProcess()
		{
			SqlTransaction sqlTransaction = base.Conn.BeginTransaction();
			if (!this.SaveHeader(sqlTransaction))
			{
				this.processFailed = true;
				return;
			}
			if (!this.DeleteMoveTransaction(sqlTransaction))
			{
				this.processFailed = true;
				return;
			}
			if (FormPlugin.DefaultSettings.is_OF_DB && !this.ConfirmMove(sqlTransaction))
			{
				this.processFailed = true;
				return;
			}
			sqlTransaction.Commit();
			IsDBChanged = true;
		}
		/// <summary>
		/// The header is validated before the loading form opens. processFailed is reset on each
		/// run because the field outlives one attempt.
		/// </summary>
		private void Confirm()
		{
			if (!this.ValidateHeader())
			{
				return;
			}
			this.processFailed = false;
			FormPlugin.ShowLoading(new FLoadingForm.TheProcess(this.ConfirmProcess));
			if (!this.processFailed)
			{
				this.is_confirmed = true;
			}
		}
		/// <summary>
		/// Runs under ShowLoading. A failed step has already rolled back the shared transaction, so
		/// this only sets processFailed for Unconfirm to read.
		/// </summary>
		private void UnconfirmProcess()
		{
			// UnconfirmMove (OF DB only) runs before MarkUnconfirmed, in the same transaction.
			SqlTransaction sqlTransaction = base.Conn.BeginTransaction();
			if (FormPlugin.DefaultSettings.is_OF_DB && !this.UnconfirmMove(sqlTransaction))
			{
				this.processFailed = true;
				return;
			}
			if (!this.MarkUnconfirmed(sqlTransaction))
			{
				this.processFailed = true;
				return;
			}
			sqlTransaction.Commit();
			IsDBChanged = true;
		}
		/// <summary>
		/// No header validation is done before unconfirming; the confirmed state is dropped only if
		/// every step committed.
		/// </summary>
		private void Unconfirm()
		{
			this.processFailed = false;
			FormPlugin.ShowLoading(new FLoadingForm.TheProcess(this.UnconfirmProcess));
			if (!this.processFailed)
			{
				this.is_confirmed = false;
			}
		}
		/// <summary>
		/// Collects every problem into one message rather than stopping at the first. The date must
		/// not be empty, a warehouse must be chosen, and in OF DB mode a country must be chosen.
		/// For a new document, any failure clears full_id.
		/// </summary>
		private bool ValidateHeader()
		{
			string text = string.Empty;
			if (this.deDate.Text == string.Empty)
			{
				text += "\n- Огноо хоосон байна.";
			}
			if (this.bteFromWH._choosed_id == -1)
			{
				text += "\n- Агуулах сонгоогүй байна.";
			}
			// Future-date rule: any day after today is rejected; today passes at any hour.
			if ((this.deDate.DateTime.Date - System.DateTime.Today).Days > 0)
			{
				text += "\n- Систем дээрх өнөөдрөөс хойшоо огноо сонгох, өөрчлөх боломжгүй. Та эхлээд өөрийн компьютер дээрх систем огноог өөрчлөнө үү?";
			}
			if (FormPlugin.DefaultSettings.is_OF_DB && this.bteCountry._choosed_id == -1)
			{
				text += "\n- Улс сонгоогүй байна.";
			}
			if (text != string.Empty)
			{
				if (this.isNewDocument)
				{
					this.full_id = string.Empty;
				}
				MessageBox.Show(text);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Inserts the header when full_id is empty and updates it otherwise, inside the caller's
		/// transaction. The MainUserID column, filled from the chosen country, is included only in
		/// OF DB mode. On success isNewDocument becomes false.
		/// </summary>
		private bool SaveHeader(SqlTransaction transaction)
		{
			SqlCommand sqlCommand = new SqlCommand(string.Empty, base.Conn);
			sqlCommand.Transaction = transaction;
			if (this.full_id == string.Empty)
			{
				// The trailing SELECT reads back the inserted row by SysDateTime and user. It
				// returns SysDateTime as ISO 8601 text (style 126), and that text becomes full_id.
				sqlCommand.CommandText = "INSERT INTO tSto_MoveButsaalt_Transaction (SysDateTime,Огноо,PartnerID,user_id,Тайлбар,CreatedUserID" + (FormPlugin.DefaultSettings.is_OF_DB ? ",MainUserID" : string.Empty) + ") VALUES (@SysDateTime,@Огноо,@PartnerID,@user_id,@Тайлбар,@UserID" + (FormPlugin.DefaultSettings.is_OF_DB ? ",@MainUserID" : string.Empty) + ") SELECT convert(nvarchar(200),SysDateTime,126) FROM tSto_MoveButsaalt_Transaction where SysDateTime=@SysDateTime and CreatedUserID=@UserID";
				sqlCommand.Parameters.Add("SysDateTime", SqlDbType.DateTime).Value = this.systemDate;
			}
			else
			{
				sqlCommand.CommandText = "UPDATE tSto_MoveButsaalt_Transaction SET Огноо=@Огноо,PartnerID=@PartnerID ,user_id=@user_id,Тайлбар=@Тайлбар,LastUpdatedUserID=@UserID,LastUpdatedDateTime=getdate() " + (FormPlugin.DefaultSettings.is_OF_DB ? ",MainUserID=@MainUserID" : string.Empty) + " WHERE full_id=@full_id";
				sqlCommand.Parameters.Add("full_id", SqlDbType.NVarChar, 200).Value = this.full_id;
			}
			// The stored date is whatever base.ReviseDateTime returns for the picked date and
			// systemDate.
			sqlCommand.Parameters.Add("Огноо", SqlDbType.DateTime).Value = base.ReviseDateTime(System.Convert.ToDateTime(this.deDate.EditValue), this.systemDate, false);
			if (!FormPlugin.NULL.Contains(this.lueToPartner.EditValue))
			{
				sqlCommand.Parameters.Add("PartnerID", SqlDbType.Int).Value = this.lueToPartner.EditValue;
			}
			else
			{
				sqlCommand.Parameters.Add("PartnerID", SqlDbType.Int).Value = DBNull.Value;
			}
			sqlCommand.Parameters.Add("user_id", SqlDbType.Int).Value = this.bteFromWH._choosed_id;
			// The description is trimmed and sent as an NVarChar(200) parameter.
			sqlCommand.Parameters.Add("Тайлбар", SqlDbType.NVarChar, 200).Value = this.memoDescription.Text.Trim();
			sqlCommand.Parameters.Add("UserID", SqlDbType.Int).Value = FormPlugin.UserID;
			if (FormPlugin.DefaultSettings.is_OF_DB)
			{
				if (this.bteCountry._choosed_id != -1)
				{
					sqlCommand.Parameters.Add("MainUserID", SqlDbType.Int).Value = this.bteCountry._choosed_id;
				}
				else
				{
					sqlCommand.Parameters.Add("MainUserID", SqlDbType.Int).Value = DBNull.Value;
				}
			}
			try
			{
				if (this.full_id == string.Empty)
				{
					// A new document takes full_id from the scalar result, and the current user
					// becomes its creator for later ownership checks.
					this.full_id = sqlCommand.ExecuteScalar().ToString();
					this.CreatedUserID = FormPlugin.UserID;
				}
				else
				{
					sqlCommand.ExecuteNonQuery();
				}
			}
			catch (SqlException ex)
			{
				// Rollback errors are ignored so the original SQL message is the one shown. After
				// a failure the transaction is finished, so callers must return without
				// committing.
				try
				{
					transaction.Rollback();
				}
				catch
				{
				}
				if (this.isNewDocument)
				{
					this.full_id = string.Empty;
				}
				sqlCommand.Parameters.Clear();
				sqlCommand.Dispose();
				FormPlugin.SetOrShowErrMsg("... sSto_MoveButsaalt_Insert:\n" + ex.Message);
				return false;
			}
			sqlCommand.Dispose();
			this.isNewDocument = false;
			return true;
		}
		/// <summary>
		/// Deletes the rows for this full_id from tSto_Move_Butsaalt_Transaction inside the confirm
		/// transaction, with the same rollback-and-report handling as SaveHeader.
		/// </summary>
		private bool DeleteMoveTransaction(SqlTransaction transaction)
		{
			SqlCommand sqlCommand = new SqlCommand(string.Empty, base.Conn);
			sqlCommand.Transaction = transaction;
			sqlCommand.CommandText = "DELETE FROM tSto_Move_Butsaalt_Transaction WHERE full_id=@full_id";
			sqlCommand.Parameters.Add("full_id", SqlDbType.NVarChar, 200).Value = this.full_id;
			sqlCommand.Parameters.Add("UserID", SqlDbType.Int).Value = FormPlugin.UserID;
			try
			{
				sqlCommand.ExecuteNonQuery();
			}
			catch (SqlException ex)
			{
				try
				{
					transaction.Rollback();
				}
				catch
				{
				}
				sqlCommand.Parameters.Clear();
				sqlCommand.Dispose();
				FormPlugin.SetOrShowErrMsg("... sSto_MoveButsaalt_Insert:\n" + ex.Message);
				return false;
			}
			sqlCommand.Dispose();
			return true;
		}
		/// <summary>
		/// Sets bChecked to 3 and stamps the last-updated user and time on the header row, inside
		/// the caller's transaction.
		/// </summary>
		private bool MarkUnconfirmed(SqlTransaction transaction)
		{
			SqlCommand sqlCommand = new SqlCommand("UPDATE   tSto_MoveButsaalt_Transaction SET bChecked=3,LastUpdatedUserID=@UserID,LastUpdatedDateTime=getdate() WHERE full_id=@full_id", base.Conn);
			sqlCommand.Transaction = transaction;
			sqlCommand.Parameters.Add("full_id", SqlDbType.NVarChar, 200).Value = this.full_id;
			sqlCommand.Parameters.Add("UserID", SqlDbType.Int).Value = FormPlugin.UserID;
			try
			{
				sqlCommand.ExecuteNonQuery();
			}
			catch (SqlException ex)
			{
				try
				{
					transaction.Rollback();
				}
				catch
				{
				}
				sqlCommand.Parameters.Clear();
				sqlCommand.Dispose();
				FormPlugin.SetOrShowErrMsg("... sSto_MoveButsaalt_Confirm:\n" + ex.Message);
				return false;
			}
			sqlCommand.Dispose();
			return true;
		}
		/// <summary>
		/// Runs sSto_Move_Butsaalt_Confirm1 for full_id. A SqlTransaction's Connection is null once
		/// it has been committed or rolled back. So when the given transaction is missing or
		/// finished, this method opens its own and commits it; otherwise the caller commits.
		/// </summary>
		private bool ConfirmMove(SqlTransaction transaction)
		{
			bool hasTransaction = false;
			if (transaction != null && transaction.Connection != null)
			{
				hasTransaction = true;
			}
			if (!hasTransaction)
			{
				transaction = base.Conn.BeginTransaction();
			}
			SqlCommand sqlCommand = new SqlCommand(string.Empty, base.Conn);
			sqlCommand.Transaction = transaction;
			sqlCommand.CommandText = "sSto_Move_Butsaalt_Confirm1";
			sqlCommand.CommandType = CommandType.StoredProcedure;
			sqlCommand.Parameters.Add("full_id", SqlDbType.NVarChar, 200).Value = this.full_id;
			sqlCommand.Parameters.Add("UserID", SqlDbType.Int).Value = FormPlugin.UserID;
			try
			{
				sqlCommand.ExecuteNonQuery();
			}
			catch (SqlException ex)
			{
				try
				{
					transaction.Rollback();
				}
				catch
				{
				}
				sqlCommand.Parameters.Clear();
				sqlCommand.Dispose();
				FormPlugin.SetOrShowErrMsg("... sSto_Move_Butsaalt_Confirm1:\n" + ex.Message);
				return false;
			}
			sqlCommand.Dispose();
			if (!hasTransaction)
			{
				transaction.Commit();
			}
			return true;
		}
		/// <summary>
		/// Mirror of ConfirmMove for sSto_Move_Butsaalt_UnConfirm1: it owns and commits a
		/// transaction only when no live one is passed in.
		/// </summary>
		private bool UnconfirmMove(SqlTransaction transaction)
		{
			bool hasTransaction = false;
			if (transaction != null && transaction.Connection != null)
			{
				hasTransaction = true;
			}
			if (!hasTransaction)
			{
				transaction = base.Conn.BeginTransaction();
			}
			SqlCommand sqlCommand = new SqlCommand("sSto_Move_Butsaalt_UnConfirm1", base.Conn);
			sqlCommand.CommandType = CommandType.StoredProcedure;
			sqlCommand.Transaction = transaction;
			sqlCommand.Parameters.Add("full_id", SqlDbType.NVarChar, 200).Value = this.full_id;
			sqlCommand.Parameters.Add("UserID", SqlDbType.Int).Value = FormPlugin.UserID;
			try
			{
				sqlCommand.ExecuteNonQuery();
			}
			catch (SqlException ex)
			{
				try
				{
					transaction.Rollback();
				}
				catch
				{
				}
				sqlCommand.Parameters.Clear();
				sqlCommand.Dispose();
				FormPlugin.SetOrShowErrMsg("... sSto_Move_Butsaalt_UnConfirm1:\n" + ex.Message);
				return false;
			}
			sqlCommand.Dispose();
			if (!hasTransaction)
			{
				transaction.Commit();
			}
			return true;
		}
		/// <summary>
		/// Before opening the line form this needs ownership, a chosen warehouse (id 0 or higher)
		/// and a chosen partner. full_id is empty for an unsaved document and is passed together
		/// with systemDate.
		/// </summary>
		private void btnNewLine_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.full_id != string.Empty && !base.is_can_repair_others && this.CreatedUserID != FormPlugin.UserID)
			{
				MessageBox.Show("Бусдын хийсэн гүйлгээг устгах, засах боломжгүй!");
				return;
			}
			if (this.bteFromWH._choosed_id < 0)
			{
				MessageBox.Show("Агуулах сонгоно уу?");
				return;
			}
			if (FormPlugin.NULL.Contains(this.lueToPartner.EditValue))
			{
				MessageBox.Show("Харилцагчаа сонгоно уу?");
				return;
			}
			ManageLine manageLine = new ManageLine();
			manageLine.full_id = this.full_id;
			manageLine.systemdate = this.systemDate;
			manageLine.isEditable = base.isEditable;
			manageLine.Conn = base.Conn;
			manageLine.parent_form = this;
			manageLine.move_date = this.deDate.DateTime;
			manageLine.CreatedUserID = this.CreatedUserID;
			manageLine.is_can_repair_others = base.is_can_repair_others;
			manageLine.ShowDialog();
			manageLine.Dispose();
		}
		/// <summary>
		/// A focused data row is required; negative handles such as the auto-filter row return
		/// early. The line form becomes read-only when the document is confirmed, the warehouse is
		/// not editable or the user is not editable. The grid reloads only when the dialog returns
		/// OK.
		/// </summary>
		private void btnEditLine_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.bteFromWH._choosed_id < 0)
			{
				MessageBox.Show("Агуулах сонгоно уу?");
				return;
			}
			int lineId = -1;
			if (this.gvGridLines.FocusedRowHandle >= 0)
			{
				lineId = System.Convert.ToInt32(this.gvGridLines.GetFocusedDataRow()["ID"]);
			}
			else
			{
				return;
			}
			ManageLine manageLine = new ManageLine();
			manageLine.i_ID = lineId;
			manageLine.systemdate = this.systemDate;
			manageLine.full_id = this.full_id;
			manageLine.Conn = base.Conn;
			manageLine.parent_form = this;
			manageLine.isEditable = (base.isEditable && !this.is_confirmed && this.isWarehouseEditable);
			manageLine.move_date = this.deDate.DateTime;
			manageLine.CreatedUserID = this.CreatedUserID;
			manageLine.is_can_repair_others = base.is_can_repair_others;
			if (manageLine.ShowDialog() == DialogResult.OK)
			{
				this.LoadTable();
				IsDBChanged = true;
			}
			manageLine.Dispose();
		}
		/// <summary>
		/// Asks for confirmation, then deletes one line by row_ID and full_id outside any
		/// transaction. row_ID is concatenated from an int, and any exception is reported without
		/// reloading the grid.
		/// </summary>
		private void btnDeleteLine_ItemClick(object sender, ItemClickEventArgs e)
		{
			int lineId = -1;
			if (this.gvGridLines.FocusedRowHandle >= 0)
			{
				lineId = System.Convert.ToInt32(this.gvGridLines.GetFocusedDataRow()["ID"]);
			}
			else
			{
				return;
			}
			if (this.full_id != string.Empty && !base.is_can_repair_others && this.CreatedUserID != FormPlugin.UserID)
			{
				MessageBox.Show("Бусдын хийсэн гүйлгээг устгах, засах боломжгүй!");
				return;
			}
			if (MessageBox.Show("Мөр устгах гэж байна. Зөвшөөрч байна уу?", "Устгах", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			SqlCommand sqlCommand = new SqlCommand("DELETE tSto_MoveButsaalt_Line_Transaction WHERE row_ID=" + lineId.ToString() + " AND full_id=@full_id", base.Conn);
			sqlCommand.Parameters.Add("full_id", SqlDbType.NVarChar, 200).Value = this.full_id;
			try
			{
				sqlCommand.ExecuteNonQuery();
			}
			catch (System.Exception ex)
			{
				sqlCommand.Parameters.Clear();
				sqlCommand.Dispose();
				FormPlugin.SetOrShowErrMsg("Гүйлгээ устгах үед Алдаа гарлаа. \nАлдааны мэдээлэл:" + ex.Message);
				return;
			}
			sqlCommand.Dispose();
			IsDBChanged = true;
			this.LoadTable();
		}
		/// <summary>
		/// Opens the line only when _static._MouseCheck accepts the click and the edit button is
		/// enabled, so the permission rules from Manage_Load also apply here.
		/// </summary>
		private void gridLines_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!_static._MouseCheck(e, this.gvGridLines))
			{
				return;
			}
			if (this.btnEditLine.Enabled)
			{
				this.btnEditLine_ItemClick(null, null);
			}
		}
		private void menuEdit_Click(object sender, System.EventArgs e)
		{
			this.btnEditLine_ItemClick(null, null);
		}
		private void menuDelete_Click(object sender, System.EventArgs e)
		{
			this.btnDeleteLine_ItemClick(null, null);
		}
		private void lueToPartner_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The plain button added in the designer has the default Ellipsis kind. It opens
			// Sto_Customer_Choose with the current partner id, or -1 if that id cannot be
			// converted.
			if (e.Button.Kind == ButtonPredefines.Ellipsis)
			{
				int partnerId = -1;
				try
				{
					partnerId = System.Convert.ToInt32(this.lueToPartner.EditValue);
				}
				catch
				{
				}
				object[] moduleResult = FormPlugin.ShowModule("Sto_Customer_Choose", new object[] { partnerId, FormPlugin.UserID }).resultList;
				if (moduleResult == null)
				{
					MessageBox.Show("Gl.dll тухайн Модуль дээр өөр дээрээ Дуудагдсан учраас өгөгдөл дамжигдсангүй!");
					return;
				}
				// resultList[1] true means the partner list changed, so it is reloaded before
				// resultList[0] is selected; an id of 0 or less is ignored.
				if (moduleResult.Length > 1)
				{
					if (!FormPlugin.NULL.Contains(moduleResult[1]) && System.Convert.ToBoolean(moduleResult[1]))
					{
						FormPlugin.DBRes.Fill(this.ds, "select ID ,Код,Нэр from tPartner where bChecked=1 and Type in (2,3) union all select -2,'-2','Дотоод шилжилт' union all select -3,'-3','Захиалга' order by Нэр", "tPartner");
						this.lueToPartner.Properties.DataSource = this.ds.Tables["tPartner"];
					}
					if (!FormPlugin.NULL.Contains(moduleResult[0]) && System.Convert.ToInt32(moduleResult[0]) > 0)
					{
						this.lueToPartner.EditValue = System.Convert.ToInt32(moduleResult[0]);
					}
				}
			}
			if (e.Button.Kind == ButtonPredefines.Delete)
			{
				this.lueToPartner.EditValue = null;
			}
		}
		private void btnExcel_ItemClick(object sender, ItemClickEventArgs e)
		{
			FormPlugin.ToExcel("Шилжилт орлогод буцаах", this.gridLines);
		}
		/// <summary>
		/// Takes the bEdit and bConfirm rights from the selected warehouse row. A missing bEdit
		/// keeps the previous isWarehouseEditable value, while a missing bConfirm disables
		/// confirming. In OF DB mode the country follows the warehouse's Улсын unless
		/// countryChanged is already set.
		/// </summary>
		private void bteFromWH_EditValueChanged(object sender, System.EventArgs e)
		{
			bool canConfirm = false;
			if (!FormPlugin.NULL.Contains(this.bteFromWH._GetColumnValue("bEdit")))
			{
				this.isWarehouseEditable = System.Convert.ToBoolean(this.bteFromWH._GetColumnValue("bEdit"));
			}
			if (!FormPlugin.NULL.Contains(this.bteFromWH._GetColumnValue("bConfirm")))
			{
				canConfirm = System.Convert.ToBoolean(this.bteFromWH._GetColumnValue("bConfirm"));
			}
			this.btnSave.Enabled = (base.isEditable && this.isWarehouseEditable);
			this.btnDeleteLine.Enabled = (base.isEditable && this.isWarehouseEditable);
			this.btnNewLine.Enabled = (base.isEditable && this.isWarehouseEditable);
			this.menuDelete.Enabled = (base.isEditable && this.isWarehouseEditable);
			this.btnConfirm.Enabled = (base.isBatlah && canConfirm);
			if (FormPlugin.DefaultSettings.is_OF_DB && !this.countryChanged && !FormPlugin.NULL.Contains(this.bteFromWH._GetColumnValue("Улсын")))
			{
				this.bteCountry._choosed_id = System.Convert.ToInt32(this.bteFromWH._GetColumnValue("Улсын"));
			}
		}
		/// <summary>
		/// Marks the country as changed once it differs from the warehouse's country. Example: the
		/// warehouse country is 5 and the user picks 7, so the flag is set; picking 5 again does
		/// not clear it.
		/// </summary>
		private void bteCountry_EditValueChanged(object sender, System.EventArgs e)
		{
			int warehouseCountry = -1;
			if (!FormPlugin.NULL.Contains(this.bteFromWH._GetColumnValue("Улсын")))
			{
				warehouseCountry = System.Convert.ToInt32(this.bteFromWH._GetColumnValue("Улсын"));
			}
			if (warehouseCountry > -1 && warehouseCountry != this.bteCountry._choosed_id)
			{
				this.countryChanged = true;
			}
		}
	}
}
