// Test host: resets the sample database, opens Manage as example/ does on a UI thread of its own, and plays the user:
// it clicks, types and presses keys in the real controls and answers each modal window in turn; a window that no
// answer awaits is cancelled and fails the test.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Sto_Move_Butsaalt;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public static class Host
	{
		// Each test process has a database of its own, so that two runs never reset each other's data.
		private static readonly string database = "butsaalt_t" + Process.GetCurrentProcess().Id;
		public static readonly string Connection = "Data Source=127.0.0.1,14330;Initial Catalog=" + database + ";User ID=sa;Password=sa;Encrypt=false;Pooling=false";
		public static readonly List<string> Messages = new List<string>();
		private static readonly List<string> unexpected = new List<string>();
		private static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
		private static readonly HashSet<Form> seen = new HashSet<Form>();
		private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static NameValueCollection Settings(bool ofDb)
		{
			return new NameValueCollection { { "ConnectionString", Connection }, { "UserID", "1" }, { "is_OF_DB", ofDb.ToString() },
				{ "active_warehouse_id", "1" }, { "is_only_import_price_from_0", "true" },
				{ "isEditable", "true" }, { "is_can_see_cost", "true" }, { "is_can_repair_others", "false" }, { "isBatlah", "true" } };
		}

		// Runs the test body on an STA thread with a fresh sample database; every window left open is closed after it.
		public static void Run(Action body)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs/SqlServer/start.sh")))
			{
				dir = Path.GetDirectoryName(dir);
			}
			Process reset = Process.Start(new ProcessStartInfo("bash", Path.Combine(dir, "stubs/SqlServer/start.sh") + " " + database) { UseShellExecute = false, RedirectStandardOutput = true });
			reset.StandardOutput.ReadToEnd();
			reset.WaitForExit();
			Messages.Clear();
			unexpected.Clear();
			answers.Clear();
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
				timer.Tick += Tick;
				timer.Start();
				try
				{
					body();
				}
				catch (Exception e)
				{
					error = e;
				}
				timer.Dispose();
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				{
					form.Dispose();
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(120000), "the test's windows did not finish");
			if (error != null)
			{
				ExceptionDispatchInfo.Capture(error).Throw();
			}
			Assert.Empty(answers);
			Assert.Empty(unexpected);
		}

		public static Manage Open(NameValueCollection settings, params object[] paramList)
		{
			Manage manage = Example.Program.Open(settings, paramList.Length == 0 ? null : paramList);
			manage.Show();
			Pump();
			return manage;
		}

		public static void Pump()
		{
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		private static void Tick(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				if (form.Modal && form.Visible && seen.Add(form))
				{
					if (answers.Count == 0)
					{
						unexpected.Add(Text(form));
						Messages.Add("unexpected window: " + Text(form));
						form.DialogResult = DialogResult.Cancel;
						continue;
					}
					Action<Form> answer = answers.Dequeue();
					form.BeginInvoke((Action)(() => answer(form)));
				}
			}
		}

		// The next modal window is handed to answer; a message box's text goes to Messages.
		public static void Answer(Action<Form> answer)
		{
			answers.Enqueue(answer);
		}

		public static void Reply(DialogResult result)
		{
			Answer(form => { Messages.Add(Text(form)); form.DialogResult = result; });
		}

		public static string Text(Form form)
		{
			FieldInfo text = form.GetType().GetField("msgbox_text", Any);
			return text == null ? form.Text : (string)text.GetValue(form);
		}

		public static T Get<T>(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, Any | BindingFlags.DeclaredOnly);
				if (field != null)
				{
					return (T)field.GetValue(owner);
				}
			}
			throw new MissingFieldException(name);
		}

		// The control that takes the user's keys: an editor's text box, a grid's inner grid, else the control itself.
		private static Control Target(Control control)
		{
			return control is TextEdit ? Get<Control>(control, "box") : control is DevExpress.XtraGrid.GridControl ? Get<Control>(control, "grid") : control;
		}

		public static void Key(Control control, Keys key)
		{
			typeof(Control).GetMethod("OnKeyDown", Any).Invoke(Target(control), new object[] { new KeyEventArgs(key) });
			Pump();
		}

		public static void Type(TextEdit edit, string text)
		{
			Target(edit).Text = text;
		}

		public static void Click(Control control)
		{
			((IButtonControl)control).PerformClick();
			Pump();
		}

		// Clicks the toolbar button with that caption.
		public static bool Bar(Control form, string caption)
		{
			foreach (Control control in form.Controls)
			{
				ToolStripItem item = (control as ToolStrip)?.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Text == caption);
				if (item != null)
				{
					item.PerformClick();
					Pump();
					return true;
				}
				if (Bar(control, caption))
				{
					return true;
				}
			}
			return false;
		}

		public static void DoubleClickRow(DevExpress.XtraGrid.GridControl grid, int row)
		{
			DataGridView inner = (DataGridView)Target(grid);
			Rectangle cell = inner.GetCellDisplayRectangle(0, row, false);
			typeof(Control).GetMethod("OnMouseDoubleClick", Any).Invoke(inner, new object[] { new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0) });
			Pump();
		}

		public static DataTable Query(string sql, params object[] values)
		{
			using (SqlConnection conn = new SqlConnection(Connection))
			{
				SqlCommand command = new SqlCommand(sql, conn);
				for (int i = 0; i < values.Length; i++)
				{
					command.Parameters.AddWithValue("@p" + i, values[i]);
				}
				DataTable table = new DataTable();
				new SqlDataAdapter(command).Fill(table);
				return table;
			}
		}
	}
}
