// Stand-in for the host's partner chooser module Sto_Customer_Choose (the host program is not rebuilt): a list of the
// active partners of tPartner that the document offers (types 2 and 3) to pick from. paramList = [partner id, user id]; OK gives resultList = [chosen ID, false].
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace PluginInterface
{
	public class Sto_Customer_Choose : FormPlugin
	{
		private readonly DataSet ds = new DataSet();
		private readonly GridControl grid = new GridControl();
		private readonly GridView view = new GridView();

		public Sto_Customer_Choose()
		{
			Text = "Харилцагч сонгох";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(420, 320);
			grid.MainView = view;
			view.GridControl = grid;
			grid.Dock = DockStyle.Fill;
			grid.MouseDoubleClick += delegate { Choose(); };
			Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
			ok.Click += delegate { Choose(); };
			Button cancel = new Button { Text = "Cancel", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
			Controls.Add(grid);
			Controls.Add(ok);
			Controls.Add(cancel);
			CancelButton = cancel;
			Load += delegate
			{
				DBRes.Fill(ds, "select ID, Код, Нэр from tPartner where bChecked=1 and Type in (2,3) order by Нэр", "tPartner");
				grid.DataSource = ds.Tables["tPartner"];
				if (paramList != null && paramList.Length > 0 && !NULL.Contains(paramList[0]))
				{
					SetFocusNewRow_OnGrid(view, ds.Tables["tPartner"], Convert.ToInt32(paramList[0]), "ID");
				}
			};
		}

		private void Choose()
		{
			if (view.FocusedRowHandle < 0)
			{
				return;
			}
			resultList = new object[] { view.GetFocusedDataRow()["ID"], false };
			DialogResult = DialogResult.OK;
		}
	}
}
