// Stand-in for DevExpress XtraBars (BarManager, Bar, BarButtonItem): the items linked in the bars become buttons of a
// ToolStrip at the top of the manager's Form control; item shortcuts work through the top-level form's key preview.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public enum BarItemPaintStyle { CaptionGlyph }
	public enum BarItemLinkAlignment { Default, Right }
	public enum BarDockStyle { Top }
	public enum BarMdiMenuMergeStyle { Never }
	public class BarShortcut { public BarShortcut(Keys key) { Key = key; } public Keys Key { get; } }
	public class ItemClickEventArgs : EventArgs { }
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
	public class BarItem
	{
		bool enabled = true;
		internal ToolStripItem Button;
		public string Caption { get; set; }
		public Image Glyph { get; set; }
		public int Id { get; set; }
		public string Name { get; set; }
		public BarItemPaintStyle PaintStyle { get; set; }
		public BarShortcut ItemShortcut { get; set; }
		public BarItemLinkAlignment Alignment { get; set; }
		public bool Enabled { get { return enabled; } set { enabled = value; if (Button != null) Button.Enabled = value; } }
		public event ItemClickEventHandler ItemClick;
		internal void PerformClick() { if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs()); }
	}
	public class BarButtonItem : BarItem { }
	public class LinkPersistInfo { public LinkPersistInfo(BarItem item) { Item = item; } public BarItem Item { get; } }
	public class OptionsBar { public bool AllowQuickCustomization { get; set; } public bool DisableClose { get; set; } public bool DisableCustomization { get; set; } public bool DrawDragBorder { get; set; } public bool MultiLine { get; set; } public bool UseWholeRow { get; set; } }
	public class Bar
	{
		public string BarName { get; set; }
		public string Text { get; set; }
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public BarDockStyle DockStyle { get; set; }
		public Size FloatSize { get; set; }
		public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
		public OptionsBar OptionsBar { get; } = new OptionsBar();
	}
	public class BarDockControl : Control { }
	public class BarManager : Component, ISupportInitialize, IDXMenuManager
	{
		Form hooked;
		public BarManager(IContainer container) { container.Add(this); }
		public List<Bar> Bars { get; } = new List<Bar>();
		public List<BarItem> Items { get; } = new List<BarItem>();
		public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
		public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
		public Control Form { get; set; }
		public Bar MainMenu { get; set; }
		public int MaxItemId { get; set; }
		public bool AllowCustomization { get; set; }
		public bool ShowFullMenus { get; set; }
		public BarMdiMenuMergeStyle MdiMenuMergeStyle { get; set; }
		public void BeginInit() { }
		/// <summary>
		/// All bars here become one ToolStrip, built once at this call with DockRow, DockCol and
		/// OptionsBar ignored. Each button takes Caption, Glyph and Alignment only now, so later
		/// changes to them do not show. DevExpress docks every bar on its own and redraws an item
		/// when these change.
		/// </summary>
		public void EndInit()
		{
			ToolStrip strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
			foreach (Bar bar in Bars)
			{
				foreach (LinkPersistInfo link in bar.LinksPersistInfo)
				{
					BarItem item = link.Item;
					item.Button = new ToolStripButton(item.Caption, item.Glyph) { Enabled = item.Enabled, Alignment = item.Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left };
					item.Button.Click += delegate { item.PerformClick(); };
					strip.Items.Add(item.Button);
				}
			}
			Control host = DockControls.Find(d => d.Dock == DockStyle.Top);
			if (host == null)
			{
				host = Form;
			}
			else
			{
				host.Height = strip.PreferredSize.Height;
			}
			host.Controls.Add(strip);
			Form.HandleCreated += Hook;
			if (Form.IsHandleCreated)
			{
				Hook(null, null);
			}
		}
		void Hook(object sender, EventArgs e)
		{
			Form form = Form.FindForm();
			if (form == null || form == hooked)
			{
				return;
			}
			hooked = form;
			form.KeyPreview = true;
			form.KeyDown += (s, k) =>
			{
				BarItem item = Items.Find(i => i.ItemShortcut != null && i.ItemShortcut.Key == k.KeyData && i.Enabled);
				if (item != null)
				{
					k.Handled = true;
					item.PerformClick();
				}
			};
		}
	}
}
