// Stand-in for the host's plug-in library (PluginInterface): the base form of every plug-in window, with the
// host's shared state (user, settings, database helper) and services (modules, Excel export, loading window).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace PluginInterface
{
	public class DefaultSettings
	{
		public bool is_OF_DB;
		public int active_warehouse_id = -1;
		public bool is_only_import_price_from_0;
	}

	public class FormPlugin : Form
	{
		public static int UserID = -1;
		public static DefaultSettings DefaultSettings = new DefaultSettings();
		public static DBRes DBRes;
		public static readonly List<object> NULL = new List<object> { null, DBNull.Value, string.Empty };

		public object[] paramList;
		public object[] resultList;
		public bool IsDBChanged;
		public bool isLoading = true;
		public bool isEditable;
		public bool is_can_see_cost;
		public bool is_can_repair_others;
		public bool isBatlah;
		public SqlConnection Conn;

		public DateTime ReviseDateTime(DateTime date, DateTime sessionTime, bool flag)
		{
			return date.Date + sessionTime.TimeOfDay;
		}

		public void SetFocusNewRow_OnGrid(GridView view, DataTable table, int id, string column)
		{
			for (int i = 0; i < table.DefaultView.Count; i++)
			{
				if (Convert.ToString(table.DefaultView[i][column]) == id.ToString())
				{
					view.FocusedRowHandle = i;
					return;
				}
			}
		}

		public static FormPlugin ShowModule(string name, object[] parameters)
		{
			FormPlugin module = name == "Sto_Customer_Choose" ? new Sto_Customer_Choose() : new FormPlugin();
			module.paramList = parameters;
			if (module is Sto_Customer_Choose)
			{
				module.ShowDialog();
			}
			return module;
		}

		public static void ToExcel(string title, GridControl grid)
		{
			GridView view = (GridView)grid.MainView;
			StringBuilder text = new StringBuilder();
			for (int row = -1; row < view.RowCount; row++)
			{
				List<string> cells = new List<string>();
				foreach (GridColumn column in view.VisibleColumns)
				{
					string cell = row < 0 ? column.Caption : view.GetRowCellDisplayText(row, column);
					cells.Add("\"" + cell.Replace("\"", "\"\"") + "\"");
				}
				text.AppendLine(string.Join(",", cells));
			}
			string path = Path.Combine(Path.GetTempPath(), title + " " + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".csv");
			File.WriteAllText(path, text.ToString(), new UTF8Encoding(true));
			MessageBox.Show(path, title);
		}

		public static void ShowLoading(FLoadingForm.TheProcess process)
		{
			ShowLoading(process, null);
		}

		public static void ShowLoading(FLoadingForm.TheProcess process, FLoadingForm.TheProcess done)
		{
			// Under Mono a closed window stays on screen while a modal dialog runs, so it is disposed; the control it took
			// the keyboard focus from gets it back.
			Control focused = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1].ActiveControl : null;
			FLoadingForm loading = new FLoadingForm();
			loading.Show();
			loading.Refresh();
			try
			{
				process();
			}
			catch (Exception ex)
			{
				loading.Dispose();
				focused?.Focus();
				SetOrShowErrMsg(ex.Message);
				return;
			}
			loading.Dispose();
			focused?.Focus();
			if (done != null)
			{
				done();
			}
		}

		public static string EscapeLikeValue(string value)
		{
			StringBuilder text = new StringBuilder();
			foreach (char c in value)
			{
				text.Append(c == '[' || c == ']' || c == '*' || c == '%' ? "[" + c + "]" : c == '\'' ? "''" : c.ToString());
			}
			return text.ToString();
		}

		public static string EscapeEqualOperator(string value)
		{
			return value.Replace("'", "''");
		}

		public static void SetOrShowErrMsg(string text)
		{
			MessageBox.Show(text);
		}
	}

	public class FLoadingForm : Form
	{
		public delegate void TheProcess();

		public FLoadingForm()
		{
			Text = "Loading";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new System.Drawing.Size(200, 40);
			Controls.Add(new Label { Text = "Түр хүлээнэ үү...", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
		}
	}

	public class DBRes
	{
		private readonly SqlConnection conn;
		private readonly List<SqlParameter> parameters = new List<SqlParameter>();

		public DBRes(SqlConnection conn)
		{
			this.conn = conn;
		}

		public SqlParameter AddParam(SqlParameter parameter)
		{
			parameters.Add(parameter);
			return parameter;
		}

		public void Fill(DataSet ds, string text, string table)
		{
			Fill(ds, text, table, CommandType.Text);
		}

		public void Fill(DataSet ds, string text, string table, CommandType type)
		{
			SqlCommand command = new SqlCommand(text, conn);
			command.CommandType = type;
			command.Parameters.AddRange(parameters.ToArray());
			parameters.Clear();
			try
			{
				if (ds.Tables.Contains(table))
				{
					ds.Tables[table].Clear();
				}
				new SqlDataAdapter(command).Fill(ds, table);
			}
			finally
			{
				command.Parameters.Clear();
				command.Dispose();
			}
		}
	}

	public static class _static
	{
		public static readonly System.Resources.ResourceManager rm = new BlankImages();

		public static bool _MouseCheck(MouseEventArgs e, GridView view)
		{
			return view.CalcHitInfo(e.Location).InRow;
		}

		private class BlankImages : System.Resources.ResourceManager
		{
			public override object GetObject(string name)
			{
				return new System.Drawing.Bitmap(16, 16);
			}
		}
	}
}
