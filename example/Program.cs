// The host's part and no more: reads the host's settings, opens the database connection, sets the plug-in base's
// shared members, opens the document window with paramList from the command line and prints resultList.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SqlClient;
using PluginInterface;
using Sto_Move_Butsaalt;

namespace Example
{
	public static class Program
	{
		/// <summary>
		/// Each setting is read by key and parsed with int.Parse or bool.Parse, so a missing or
		/// malformed entry throws before the window opens. The connection is opened here and shared
		/// by DBRes and the returned Manage, and the caller closes it through manage.Conn.
		/// </summary>
		public static Manage Open(NameValueCollection settings, object[] paramList)
		{
			SqlConnection conn = new SqlConnection(settings["ConnectionString"]);
			conn.Open();
			FormPlugin.UserID = int.Parse(settings["UserID"]);
			FormPlugin.DefaultSettings.is_OF_DB = bool.Parse(settings["is_OF_DB"]);
			FormPlugin.DefaultSettings.active_warehouse_id = int.Parse(settings["active_warehouse_id"]);
			FormPlugin.DefaultSettings.is_only_import_price_from_0 = bool.Parse(settings["is_only_import_price_from_0"]);
			FormPlugin.DBRes = new DBRes(conn);
			Manage manage = new Manage();
			manage.paramList = paramList;
			manage.Conn = conn;
			manage.isEditable = bool.Parse(settings["isEditable"]);
			manage.is_can_see_cost = bool.Parse(settings["is_can_see_cost"]);
			manage.is_can_repair_others = bool.Parse(settings["is_can_repair_others"]);
			manage.isBatlah = bool.Parse(settings["isBatlah"]);
			return manage;
		}

		[STAThread]
		public static void Main(string[] args)
		{
			object[] paramList = null;
			if (args.Length > 0)
			{
				paramList = new object[args.Length];
				for (int i = 0; i < args.Length; i++)
				{
					int number;
					// Turns each argument into a parameter: the literal "null" gives null, text
					// that parses as an int gives a boxed int, and anything else stays a string.
					// For example, args 7 null abc give [7, null, "abc"].
					paramList[i] = args[i] == "null" ? null : int.TryParse(args[i], out number) ? (object)number : args[i];
				}
			}
			Manage manage = Open(ConfigurationManager.AppSettings, paramList);
			// The dialog is modal, so the connection stays open until the window closes.
			manage.ShowDialog();
			manage.Conn.Close();
			Console.WriteLine(manage.resultList == null ? "resultList: null" : "resultList: [" + string.Join(", ", manage.resultList) + "]");
		}
	}
}
