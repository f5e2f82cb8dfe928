// Stand-in for the maker's shared dialogs (PluginForms) that the line dialog opens: the barcode choice FD1, adding a
// barcode to a product, creating a product, the quantity calculator, a price typed by hand and the series chooser.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace PluginForms
{
	public class FDialog : Form
	{
		private int top = 10;

		public FDialog(string text)
		{
			Text = text;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			Button ok = new Button { Text = "OK", Location = new Point(150, 8), Size = new Size(80, 23) };
			ok.Click += delegate { if (Accept()) { DialogResult = DialogResult.OK; } };
			Button cancel = new Button { Text = "Cancel", Location = new Point(240, 8), Size = new Size(80, 23), DialogResult = DialogResult.Cancel };
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(340, 60);
		}

		protected T Row<T>(string label, T control) where T : Control
		{
			Controls.Add(new Label { Text = label, Location = new Point(10, top + 3), Size = new Size(120, 20) });
			control.Location = new Point(135, top);
			control.Size = new Size(190, 20);
			Controls.Add(control);
			top += 26;
			ClientSize = new Size(340, top + 45);
			return control;
		}

		protected virtual bool Accept()
		{
			return true;
		}

		protected static void Execute(SqlConnection conn, string text, params SqlParameter[] parameters)
		{
			SqlCommand command = new SqlCommand(text, conn);
			command.Parameters.AddRange(parameters);
			command.ExecuteNonQuery();
			command.Parameters.Clear();
			command.Dispose();
		}
	}

	public class FD1 : FDialog
	{
		public int answer_is = 1;
		private readonly RadioButton add;

		public FD1() : base("Штрихкод не найден")
		{
			add = Row("1", new RadioButton { Text = "Добавить штрихкод к товару", Checked = true });
			Row("2", new RadioButton { Text = "Создать новый товар" });
		}

		protected override bool Accept()
		{
			answer_is = add.Checked ? 1 : 2;
			return true;
		}
	}

	public class FAddBarcode : FDialog
	{
		public SqlConnection Conn;
		public TextEdit tbBarcode;
		public LookUpEdit lueProductCode;
		public LookUpEdit lueProductName;

		public FAddBarcode() : base("Добавить штрихкод")
		{
			tbBarcode = Row("Штрихкод:", new TextEdit());
			lueProductCode = Row("Код товара:", new LookUpEdit());
			lueProductName = Row("Товар:", new LookUpEdit());
			lueProductCode.Properties.DisplayMember = "barcode";
			lueProductName.Properties.DisplayMember = "name";
			lueProductCode.Properties.ValueMember = lueProductName.Properties.ValueMember = "id";
			lueProductCode.EditValueChanged += delegate { lueProductName.EditValue = lueProductCode.EditValue; };
			lueProductName.EditValueChanged += delegate { lueProductCode.EditValue = lueProductName.EditValue; };
		}

		protected override bool Accept()
		{
			if (lueProductName.EditValue == null || tbBarcode.Text.Trim() == string.Empty)
			{
				MessageBox.Show("Выберите товар и введите штрихкод.");
				return false;
			}
			Execute(Conn, "INSERT INTO product (id, barcode, [name]) VALUES (@id, @barcode, @name)",
				new SqlParameter("@id", SqlDbType.Int) { Value = lueProductName.EditValue },
				new SqlParameter("@barcode", SqlDbType.NVarChar, 200) { Value = tbBarcode.Text.Trim() },
				new SqlParameter("@name", SqlDbType.NVarChar, 200) { Value = lueProductName.GetColumnValue("name") });
			return true;
		}
	}

	public class FCreateProduct : FDialog
	{
		public SqlConnection Conn;
		public bool isEditable;
		public int warehouse_id;
		public TextEdit tbBarCode;
		public TextEdit tbName;

		public FCreateProduct() : base("Новый товар")
		{
			tbBarCode = Row("Штрихкод:", new TextEdit());
			tbName = Row("Наименование:", new TextEdit());
		}

		protected override bool Accept()
		{
			if (!isEditable || tbBarCode.Text.Trim() == string.Empty || tbName.Text.Trim() == string.Empty)
			{
				MessageBox.Show("Введите штрихкод и наименование.");
				return false;
			}
			Execute(Conn, "INSERT INTO product (barcode, [name]) VALUES (@barcode, @name)",
				new SqlParameter("@barcode", SqlDbType.NVarChar, 200) { Value = tbBarCode.Text.Trim() },
				new SqlParameter("@name", SqlDbType.NVarChar, 200) { Value = tbName.Text.Trim() });
			return true;
		}
	}

	public class FQtyCalc : FDialog
	{
		public CalcEdit tbWeightPure;

		public FQtyCalc() : base("Подсчет количества")
		{
			tbWeightPure = Row("Вес нетто:", new CalcEdit());
		}
	}

	public class FSetPriceUnit : FDialog
	{
		public CalcEdit tbPriceUnit;

		public FSetPriceUnit() : base("Цена")
		{
			tbPriceUnit = Row("Цена един.:", new CalcEdit());
		}
	}

	public class FChooseSeriesNo : FDialog
	{
		public SqlConnection Conn;
		public string group_num;
		public int warehouse_id;
		public DateTime date_end;
		public GridView gvSeries = new GridView();
		private readonly GridControl grid = new GridControl();

		public FChooseSeriesNo() : base("Серии")
		{
			grid.MainView = gvSeries;
			gvSeries.GridControl = grid;
			grid.Dock = DockStyle.Fill;
			Controls.Add(grid);
			grid.BringToFront();
			ClientSize = new Size(420, 260);
			grid.MouseDoubleClick += delegate { if (Accept()) { DialogResult = DialogResult.OK; } };
			Load += delegate
			{
				SqlDataAdapter adapter = new SqlDataAdapter(SeriesSql, Conn);
				adapter.SelectCommand.Parameters.Add("@barcode", SqlDbType.NVarChar, 200).Value = group_num;
				adapter.SelectCommand.Parameters.Add("@warehouse_id", SqlDbType.Int).Value = warehouse_id;
				adapter.SelectCommand.Parameters.Add("@date_end", SqlDbType.DateTime).Value = date_end;
				DataTable table = new DataTable();
				adapter.Fill(table);
				grid.DataSource = table;
			};
		}

		private const string SeriesSql = "SELECT r.revenue, r.earn_information_num, r.earn_information_date, r.days_left, r.quantity - isnull((SELECT sum(m.quantity) FROM tSto_Move_Butsaalt_Transaction m"
			+ " WHERE m.product_id=r.product_id AND m.warehouse_id=r.warehouse_id AND m.earn_information_num=r.earn_information_num AND m.date<=@date_end),0) AS unit_value"
			+ " FROM receipt r INNER JOIN product p ON p.id=r.product_id WHERE p.barcode=@barcode AND r.warehouse_id=@warehouse_id AND r.date<=@date_end ORDER BY r.date";

		protected override bool Accept()
		{
			return gvSeries.FocusedRowHandle >= 0;
		}
	}
}
