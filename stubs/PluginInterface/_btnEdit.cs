// Stand-in for the host's lookup box (PluginInterface._btnEdit): a LookUpEdit that loads its own list from an SQL
// text through the host's DBRes, is driven by an integer id, and opens the host's module behind its "..." button.
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace PluginInterface
{
	public class _btnEdit : LookUpEdit
	{
		public delegate void topmost();
		public delegate void dbchange(object sender, EventArgs e);
		public event topmost _topmost;
		public event dbchange _dbchange;

		public DataSet ds = new DataSet();
		public string _moduleName = string.Empty;
		public int _user_id = -1;
		public bool IsForBarcode;
		private string sql = string.Empty;
		private string viewValue = string.Empty;

		public _btnEdit()
		{
			ds.Tables.Add("Table");
			ButtonClick += new ButtonPressedEventHandler(OnButton);
		}

		public string _sSQL
		{
			get { return sql; }
			set
			{
				sql = value;
				if (sql != string.Empty)
				{
					FormPlugin.DBRes.Fill(ds, sql, ds.Tables[0].TableName);
				}
				Bind();
			}
		}

		public string _sViewValue
		{
			get { return viewValue; }
			set
			{
				viewValue = value;
				Bind();
			}
		}

		public void SetWithoutLoad(DataTable table, string text)
		{
			ds.Tables.Clear();
			ds.Tables.Add(table.Copy());
			sql = text;
			Bind();
		}

		public int _choosed_id
		{
			get { return FormPlugin.NULL.Contains(EditValue) ? -1 : Convert.ToInt32(EditValue); }
			set
			{
				DataRow row = FindRow(value);
				EditValue = row == null ? null : row[Properties.ValueMember];
			}
		}

		public object _GetColumnValue(string column)
		{
			return GetColumnValue(column);
		}

		private DataColumn Column(params string[] names)
		{
			foreach (string name in names)
			{
				if (ds.Tables[0].Columns.Contains(name))
				{
					return ds.Tables[0].Columns[name];
				}
			}
			return null;
		}

		private DataRow FindRow(int id)
		{
			DataColumn idColumn = Column("ID");
			if (id == -1 || idColumn == null)
			{
				return null;
			}
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				if (Convert.ToString(row[idColumn]) == id.ToString())
				{
					return row;
				}
			}
			return null;
		}

		private void Bind()
		{
			DataTable table = ds.Tables[0];
			DataColumn shown = IsForBarcode ? Column("barcode") : Column("Нэр", "name");
			Properties.Columns.Clear();
			foreach (DataColumn column in table.Columns)
			{
				LookUpColumnInfo info = new LookUpColumnInfo(column.ColumnName, 100, column.ColumnName);
				info.Visible = column == shown;
				Properties.Columns.Add(info);
			}
			foreach (string part in viewValue.Split(';', ','))
			{
				string[] field = part.Split(new string[] { " AS " }, StringSplitOptions.None);
				LookUpColumnInfo info = Properties.Columns[field[0].Trim().Trim('[', ']')];
				if (info != null)
				{
					info.Visible = true;
					info.Caption = field[field.Length - 1].Trim().Trim('[', ']');
				}
			}
			Properties.ValueMember = Column("ID") == null ? string.Empty : Column("ID").ColumnName;
			Properties.DisplayMember = shown == null ? string.Empty : shown.ColumnName;
			Properties.DataSource = table;
		}

		private void OnButton(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == ButtonPredefines.Delete || e.Button.Kind == ButtonPredefines.Close)
			{
				_choosed_id = -1;
			}
			if (e.Button.Kind != ButtonPredefines.Ellipsis)
			{
				return;
			}
			if (_topmost != null)
			{
				_topmost();
			}
			object[] result = FormPlugin.ShowModule(_moduleName, new object[] { _choosed_id, FormPlugin.UserID }).resultList;
			if (result != null && result.Length > 1 && !FormPlugin.NULL.Contains(result[1]) && Convert.ToBoolean(result[1]))
			{
				_sSQL = sql;
				if (_dbchange != null)
				{
					_dbchange(this, EventArgs.Empty);
				}
			}
		}
	}
}
