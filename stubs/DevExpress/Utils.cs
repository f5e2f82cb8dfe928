// Stand-in for DevExpress.Utils / DevExpress.Data (shared appearance, format and shortcut types) on System.Windows.Forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum FormatType { None, Numeric, DateTime }
	public enum HorzAlignment { Default, Center, Far }
	public enum WordWrap { Wrap }
	/// <summary>
	/// The key is dropped here, unlike the DevExpress KeyShortcut, which keeps it and returns it
	/// from its Key property.
	/// </summary>
	public class KeyShortcut { public KeyShortcut(Keys key) { } }
	public class AppearanceOptions { public bool UseTextOptions { get; set; } public bool UseBackColor { get; set; } public bool UseFont { get; set; } }
	public class TextOptions { public HorzAlignment HAlignment { get; set; } public WordWrap WordWrap { get; set; } }
	public class AppearanceObject
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Font Font { get; set; }
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();
	}
	public class FormatInfo
	{
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; } = "";
		public string GetDisplayText(object value)
		{
			if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString) || !(value is IFormattable))
			{
				return Convert.ToString(value);
			}
			return FormatString.Contains("{0") ? string.Format(FormatString, value) : ((IFormattable)value).ToString(FormatString, null);
		}
	}
}

namespace DevExpress.Utils.Menu
{
	public interface IDXMenuManager { }
}

namespace DevExpress.Data
{
	public enum SummaryItemType { Sum, Count }
}
