using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PluginInterface;
namespace Sto_Move_Butsaalt
{
	public partial class Manage : FormPlugin
	{
		private IContainer components;
		private PanelControl bottomPanel;
		private SimpleButton btnExit;
		private SimpleButton btnSave;
		private LabelControl lblStatus;
		private LabelControl lblDescription;
		private MemoEdit memoDescription;
		private LabelControl lblDate;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlTop;
		private BarManager barManager;
		private Bar mainMenuBar;
		private BarButtonItem btnNewLine;
		private BarButtonItem btnEditLine;
		private BarButtonItem btnDeleteLine;
		private LabelControl lblWarehouse;
		private LabelControl lblPartner;
		private SimpleButton btnConfirm;
		private BarDockControl barDockControlRight;
		private LabelControl lblNumber;
		private TextEdit txtNumber;
		private ContextMenuStrip gridContextMenu;
		private ToolStripMenuItem menuEdit;
		private ToolStripMenuItem menuDelete;
		public _btnEdit bteFromWH;
		public RepositoryItemComboBox repositoryItemComboBox1;
		private BarButtonItem btnConfirmItem;
		public DateEdit deDate;
		private BarButtonItem btnUnconfirmItem;
		private GridControl gridLines;
		public BandedGridView gvGridLines;
		private BandedGridColumn colRowNumber;
		private BandedGridColumn colBarcode;
		private BandedGridColumn colBarcode2;
		private BandedGridColumn colName;
		private BandedGridColumn colPrice;
		private BandedGridColumn colUom;
		private BandedGridColumn colStoTulult;
		private BandedGridColumn colStoTulultSum;
		private BandedGridColumn colToRemainder;
		private BandedGridColumn colToRemainderSum;
		private BandedGridColumn colDescription;
		private BandedGridColumn colSysDescription;
		private Panel descriptionPanel;
		private Panel headerPanel;
		private BarButtonItem btnExcel;
		private BandedGridColumn colCreatedDate;
		private BandedGridColumn colCreatedUser;
		private BandedGridColumn colUpdatedDate;
		private BandedGridColumn colUpdatedUser;
		private BandedGridColumn colConfirmedDate;
		private BandedGridColumn colConfirmedUser;
		private BandedGridColumn colUnconfirmedDate;
		private BandedGridColumn colUnconfirmedUser;
		private BandedGridColumn colDeletedDate;
		private BandedGridColumn colDeletedUser;
		private BandedGridColumn colFromRemainder;
		private BandedGridColumn colFromRemainderSum;
		public LookUpEdit lueToPartner;
		private LabelControl lblCountry;
		private _btnEdit bteCountry;
		private GridBand bandGeneral;
		private GridBand bandColumnMove;
		private BandedGridColumn colTulult;
		private BandedGridColumn colTulultSum;
		private GridBand bandWarehouseMove;
		private GridBand bandFromRemainder;
		private GridBand bandToRemainder;
		private GridBand bandCreated;
		private GridBand bandExtra;
		private Panel gridPanel;
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
			this.btnExit = new DevExpress.XtraEditors.SimpleButton();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.lblStatus = new DevExpress.XtraEditors.LabelControl();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.mainMenuBar = new DevExpress.XtraBars.Bar();
			this.btnNewLine = new DevExpress.XtraBars.BarButtonItem();
			this.btnEditLine = new DevExpress.XtraBars.BarButtonItem();
			this.btnDeleteLine = new DevExpress.XtraBars.BarButtonItem();
			this.btnExcel = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.gridPanel = new System.Windows.Forms.Panel();
			this.gridLines = new DevExpress.XtraGrid.GridControl();
			this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.gvGridLines = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
			this.bandGeneral = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colRowNumber = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colBarcode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colBarcode2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colPrice = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandColumnMove = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colTulult = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colTulultSum = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandWarehouseMove = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colStoTulult = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colStoTulultSum = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandFromRemainder = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colFromRemainder = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colFromRemainderSum = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandToRemainder = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colToRemainder = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colToRemainderSum = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandCreated = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colCreatedDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colCreatedUser = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUpdatedDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUpdatedUser = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colConfirmedDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colConfirmedUser = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUnconfirmedDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colUnconfirmedUser = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colDeletedDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colDeletedUser = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.bandExtra = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.colDescription = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.colSysDescription = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.descriptionPanel = new System.Windows.Forms.Panel();
			this.memoDescription = new DevExpress.XtraEditors.MemoEdit();
			this.lblDescription = new DevExpress.XtraEditors.LabelControl();
			this.btnConfirmItem = new DevExpress.XtraBars.BarButtonItem();
			this.btnUnconfirmItem = new DevExpress.XtraBars.BarButtonItem();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.deDate = new DevExpress.XtraEditors.DateEdit();
			this.lueToPartner = new DevExpress.XtraEditors.LookUpEdit();
			this.lblNumber = new DevExpress.XtraEditors.LabelControl();
			this.txtNumber = new DevExpress.XtraEditors.TextEdit();
			this.lblPartner = new DevExpress.XtraEditors.LabelControl();
			this.lblWarehouse = new DevExpress.XtraEditors.LabelControl();
			this.bteFromWH = new PluginInterface._btnEdit();
			this.lblDate = new DevExpress.XtraEditors.LabelControl();
			this.headerPanel = new System.Windows.Forms.Panel();
			this.bteCountry = new PluginInterface._btnEdit();
			this.lblCountry = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
			this.bottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			this.gridPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridLines)).BeginInit();
			this.gridContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gvGridLines)).BeginInit();
			this.descriptionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lueToPartner.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bteFromWH.Properties)).BeginInit();
			this.headerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bteCountry.Properties)).BeginInit();
			base.SuspendLayout();
			this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.bottomPanel.Controls.Add(this.btnConfirm);
			this.bottomPanel.Controls.Add(this.btnExit);
			this.bottomPanel.Controls.Add(this.btnSave);
			this.bottomPanel.Controls.Add(this.lblStatus);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 576);
			this.bottomPanel.Name = "panelControl2";
			this.bottomPanel.Size = new System.Drawing.Size(759, 40);
			this.bottomPanel.TabIndex = 0;
			this.btnConfirm.Location = new System.Drawing.Point(8, 9);
			this.btnConfirm.Name = "simpleButton3";
			this.btnConfirm.Size = new System.Drawing.Size(108, 23);
			this.btnConfirm.TabIndex = 46;
			this.btnConfirm.Text = "Батлах";
			this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
			this.btnExit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Location = new System.Drawing.Point(660, 9);
			this.btnExit.Name = "simpleButton2";
			this.btnExit.Size = new System.Drawing.Size(91, 23);
			this.btnExit.TabIndex = 3;
			this.btnExit.Text = "Гарах";
			this.btnSave.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnSave.Location = new System.Drawing.Point(563, 9);
			this.btnSave.Name = "simpleButton1";
			this.btnSave.Size = new System.Drawing.Size(91, 23);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Хадгалах";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.lblStatus.Location = new System.Drawing.Point(131, 13);
			this.lblStatus.Name = "labelControl2";
			this.lblStatus.Size = new System.Drawing.Size(50, 13);
			this.lblStatus.TabIndex = 25;
			this.lblStatus.Text = "Баталгаажаагүй";
			this.barManager.AllowCustomization = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[]
			{
				this.mainMenuBar
			});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this.gridPanel;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[]
			{
				this.btnNewLine,
				this.btnEditLine,
				this.btnDeleteLine,
				this.btnConfirmItem,
				this.btnUnconfirmItem,
				this.btnExcel
			});
			this.barManager.MainMenu = this.mainMenuBar;
			this.barManager.MaxItemId = 16;
			this.barManager.MdiMenuMergeStyle = DevExpress.XtraBars.BarMdiMenuMergeStyle.Never;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
			{
				this.repositoryItemComboBox1
			});
			this.barManager.ShowFullMenus = true;
			this.mainMenuBar.BarName = "Main menu";
			this.mainMenuBar.DockCol = 0;
			this.mainMenuBar.DockRow = 0;
			this.mainMenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.mainMenuBar.FloatSize = new System.Drawing.Size(0, 40);
			this.mainMenuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
			{
				new DevExpress.XtraBars.LinkPersistInfo(this.btnNewLine),
				new DevExpress.XtraBars.LinkPersistInfo(this.btnEditLine),
				new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteLine),
				new DevExpress.XtraBars.LinkPersistInfo(this.btnExcel)
			});
			this.mainMenuBar.OptionsBar.AllowQuickCustomization = false;
			this.mainMenuBar.OptionsBar.DisableClose = true;
			this.mainMenuBar.OptionsBar.DisableCustomization = true;
			this.mainMenuBar.OptionsBar.DrawDragBorder = false;
			this.mainMenuBar.OptionsBar.MultiLine = true;
			this.mainMenuBar.OptionsBar.UseWholeRow = true;
			this.mainMenuBar.Text = "Main menu";
			this.btnNewLine.Caption = "Шинэ мөр";
			this.btnNewLine.Id = 0;
			this.btnNewLine.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N);
			this.btnNewLine.Name = "New_ID";
			this.btnNewLine.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnNewLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewLine_ItemClick);
			this.btnEditLine.Caption = "Засах";
			this.btnEditLine.Id = 1;
			this.btnEditLine.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
			this.btnEditLine.Name = "Edit";
			this.btnEditLine.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnEditLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEditLine_ItemClick);
			this.btnDeleteLine.Caption = "Устгах";
			this.btnDeleteLine.Id = 2;
			this.btnDeleteLine.Name = "Delete_ID";
			this.btnDeleteLine.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.btnDeleteLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteLine_ItemClick);
			this.btnExcel.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.btnExcel.Caption = "Excel ";
			this.btnExcel.Id = 15;
			this.btnExcel.Name = "export";
			this.btnExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExcel_ItemClick);
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(759, 22);
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 496);
			this.barDockControlBottom.Size = new System.Drawing.Size(759, 0);
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 474);
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(759, 22);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 474);
			this.gridPanel.Controls.Add(this.gridLines);
			this.gridPanel.Controls.Add(this.descriptionPanel);
			this.gridPanel.Controls.Add(this.barDockControlLeft);
			this.gridPanel.Controls.Add(this.barDockControlRight);
			this.gridPanel.Controls.Add(this.barDockControlBottom);
			this.gridPanel.Controls.Add(this.barDockControlTop);
			this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPanel.Location = new System.Drawing.Point(0, 80);
			this.gridPanel.Name = "panel3";
			this.gridPanel.Size = new System.Drawing.Size(759, 496);
			this.gridPanel.TabIndex = 28;
			this.gridLines.ContextMenuStrip = this.gridContextMenu;
			this.gridLines.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridLines.Location = new System.Drawing.Point(0, 22);
			this.gridLines.MainView = this.gvGridLines;
			this.gridLines.MenuManager = this.barManager;
			this.gridLines.Name = "dataGridView";
			this.gridLines.Size = new System.Drawing.Size(759, 409);
			this.gridLines.TabIndex = 18;
			this.gridLines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]
			{
				this.gvGridLines
			});
			this.gridLines.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridLines_MouseDoubleClick);
			this.gridContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.menuEdit,
				this.menuDelete
			});
			this.gridContextMenu.Name = "contextMenuStrip1";
			this.gridContextMenu.Size = new System.Drawing.Size(110, 48);
			this.menuEdit.Name = "menu_edit";
			this.menuEdit.Size = new System.Drawing.Size(109, 22);
			this.menuEdit.Text = "Засах";
			this.menuEdit.Click += new System.EventHandler(this.menuEdit_Click);
			this.menuDelete.Name = "menu_delete";
			this.menuDelete.Size = new System.Drawing.Size(109, 22);
			this.menuDelete.Text = "Устгах";
			this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
			this.gvGridLines.Appearance.EvenRow.BackColor = System.Drawing.Color.AliceBlue;
			this.gvGridLines.Appearance.EvenRow.Options.UseBackColor = true;
			this.gvGridLines.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[]
			{
				this.bandGeneral,
				this.bandColumnMove,
				this.bandWarehouseMove,
				this.bandFromRemainder,
				this.bandToRemainder,
				this.bandCreated,
				this.bandExtra
			});
			this.gvGridLines.ColumnPanelRowHeight = 35;
			this.gvGridLines.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[]
			{
				this.colRowNumber,
				this.colBarcode,
				this.colBarcode2,
				this.colName,
				this.colPrice,
				this.colUom,
				this.colTulult,
				this.colTulultSum,
				this.colStoTulult,
				this.colStoTulultSum,
				this.colFromRemainder,
				this.colFromRemainderSum,
				this.colDescription,
				this.colSysDescription,
				this.colToRemainder,
				this.colToRemainderSum,
				this.colCreatedDate,
				this.colCreatedUser,
				this.colUpdatedDate,
				this.colUpdatedUser,
				this.colConfirmedDate,
				this.colConfirmedUser,
				this.colUnconfirmedDate,
				this.colUnconfirmedUser,
				this.colDeletedDate,
				this.colDeletedUser
			});
			this.gvGridLines.GridControl = this.gridLines;
			this.gvGridLines.Name = "GridLines";
			this.gvGridLines.OptionsBehavior.Editable = false;
			this.gvGridLines.OptionsPrint.AutoWidth = false;
			this.gvGridLines.OptionsSelection.MultiSelect = true;
			this.gvGridLines.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
			this.gvGridLines.OptionsView.ColumnAutoWidth = false;
			this.gvGridLines.OptionsView.EnableAppearanceEvenRow = true;
			this.gvGridLines.OptionsView.ShowAutoFilterRow = true;
			this.gvGridLines.OptionsView.ShowFooter = true;
			this.gvGridLines.OptionsView.ShowGroupPanel = false;
			this.bandGeneral.Columns.Add(this.colRowNumber);
			this.bandGeneral.Columns.Add(this.colBarcode);
			this.bandGeneral.Columns.Add(this.colBarcode2);
			this.bandGeneral.Columns.Add(this.colName);
			this.bandGeneral.Columns.Add(this.colPrice);
			this.bandGeneral.Columns.Add(this.colUom);
			this.bandGeneral.Name = "Ерөнхий мэдээлэл";
			this.bandGeneral.VisibleIndex = 0;
			this.bandGeneral.Width = 575;
			this.colRowNumber.AppearanceHeader.Options.UseTextOptions = true;
			this.colRowNumber.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colRowNumber.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colRowNumber.Caption = "Баримтын №";
			this.colRowNumber.FieldName = "Мөр дугаар";
			this.colRowNumber.Name = "gc_full_id";
			this.colRowNumber.OptionsColumn.AllowEdit = false;
			this.colRowNumber.Visible = true;
			this.colRowNumber.Width = 100;
			this.colBarcode.AppearanceHeader.Options.UseTextOptions = true;
			this.colBarcode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colBarcode.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colBarcode.Caption = "Бараа код";
			this.colBarcode.FieldName = "Бараа код";
			this.colBarcode.Name = "Barcode";
			this.colBarcode.OptionsColumn.AllowEdit = false;
			this.colBarcode.SummaryItem.DisplayFormat = "{0:n0}";
			this.colBarcode.SummaryItem.FieldName = "Бараа код";
			this.colBarcode.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
			this.colBarcode.Visible = true;
			this.colBarcode.Width = 100;
			this.colBarcode2.AppearanceHeader.Options.UseTextOptions = true;
			this.colBarcode2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colBarcode2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colBarcode2.Caption = "Бараа код2";
			this.colBarcode2.FieldName = "Бараа код2";
			this.colBarcode2.Name = "Barcode2";
			this.colBarcode2.OptionsColumn.AllowEdit = false;
			this.colBarcode2.Visible = true;
			this.colBarcode2.Width = 100;
			this.colName.AppearanceHeader.Options.UseTextOptions = true;
			this.colName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colName.Caption = "Бараа нэр";
			this.colName.FieldName = "Нэр";
			this.colName.Name = "Name";
			this.colName.OptionsColumn.AllowEdit = false;
			this.colName.Visible = true;
			this.colName.Width = 150;
			this.colPrice.AppearanceHeader.Options.UseTextOptions = true;
			this.colPrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colPrice.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colPrice.Caption = "Үнэ";
			this.colPrice.DisplayFormat.FormatString = "n2";
			this.colPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colPrice.FieldName = "Үнэ";
			this.colPrice.Name = "cPrice";
			this.colPrice.OptionsColumn.AllowEdit = false;
			this.colPrice.SummaryItem.DisplayFormat = "n2";
			this.colPrice.SummaryItem.FieldName = "Үнэ";
			this.colPrice.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colPrice.Visible = true;
			this.colUom.AppearanceHeader.Options.UseTextOptions = true;
			this.colUom.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colUom.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colUom.Caption = "Хэмжих нэгж";
			this.colUom.FieldName = "Үндсэн нэгж";
			this.colUom.Name = "UomCode";
			this.colUom.OptionsColumn.AllowEdit = false;
			this.colUom.Visible = true;
			this.colUom.Width = 50;
			this.bandColumnMove.AppearanceHeader.Options.UseTextOptions = true;
			this.bandColumnMove.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.bandColumnMove.Caption = "Баганын шилжилтийн төсөв";
			this.bandColumnMove.Columns.Add(this.colTulult);
			this.bandColumnMove.Columns.Add(this.colTulultSum);
			this.bandColumnMove.Name = "Бaганын шилжилтийн төсөв";
			this.bandColumnMove.VisibleIndex = 1;
			this.bandColumnMove.Width = 200;
			this.colTulult.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.colTulult.AppearanceCell.Options.UseBackColor = true;
			this.colTulult.AppearanceHeader.Options.UseTextOptions = true;
			this.colTulult.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colTulult.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colTulult.Caption = "Баганын шилжилтийн төсөв";
			this.colTulult.DisplayFormat.FormatString = "n0";
			this.colTulult.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colTulult.FieldName = "Баганын шилжилт";
			this.colTulult.Name = "Tulult";
			this.colTulult.Visible = true;
			this.colTulult.Width = 100;
			this.colTulultSum.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.colTulultSum.AppearanceCell.Options.UseBackColor = true;
			this.colTulultSum.AppearanceHeader.Options.UseTextOptions = true;
			this.colTulultSum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colTulultSum.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colTulultSum.Caption = "Баганын шилжилтийн төсөв дүн";
			this.colTulultSum.DisplayFormat.FormatString = "n0";
			this.colTulultSum.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colTulultSum.FieldName = "Баганын шилжилт дүн";
			this.colTulultSum.Name = "TulultDun";
			this.colTulultSum.SummaryItem.DisplayFormat = "{0:n0}";
			this.colTulultSum.SummaryItem.FieldName = "Баганын шилжилт дүн";
			this.colTulultSum.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colTulultSum.Visible = true;
			this.colTulultSum.Width = 100;
			this.bandWarehouseMove.AppearanceHeader.Options.UseTextOptions = true;
			this.bandWarehouseMove.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.bandWarehouseMove.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.bandWarehouseMove.Caption = "Агуулахын шилжилтийн салбар";
			this.bandWarehouseMove.Columns.Add(this.colStoTulult);
			this.bandWarehouseMove.Columns.Add(this.colStoTulultSum);
			this.bandWarehouseMove.Name = "Aгуулахын шилжилтийн төсөв";
			this.bandWarehouseMove.VisibleIndex = 2;
			this.bandWarehouseMove.Width = 200;
			this.colStoTulult.AppearanceHeader.Options.UseTextOptions = true;
			this.colStoTulult.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colStoTulult.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colStoTulult.Caption = "Агуулахын шилжилт шижилтийн төсөв";
			this.colStoTulult.DisplayFormat.FormatString = "n0";
			this.colStoTulult.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colStoTulult.FieldName = "Агуулахын шилжилт";
			this.colStoTulult.Name = "StoTulult";
			this.colStoTulult.OptionsColumn.AllowEdit = false;
			this.colStoTulult.Visible = true;
			this.colStoTulult.Width = 100;
			this.colStoTulultSum.AppearanceHeader.Options.UseTextOptions = true;
			this.colStoTulultSum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colStoTulultSum.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colStoTulultSum.Caption = "Агуулахын шилжилт дүн";
			this.colStoTulultSum.DisplayFormat.FormatString = "n0";
			this.colStoTulultSum.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colStoTulultSum.FieldName = "Агуулахын шилжилт дүн";
			this.colStoTulultSum.Name = "StoTulultDun";
			this.colStoTulultSum.OptionsColumn.AllowEdit = false;
			this.colStoTulultSum.SummaryItem.DisplayFormat = "{0:n0}";
			this.colStoTulultSum.SummaryItem.FieldName = "Агуулахын шилжилт дүн";
			this.colStoTulultSum.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colStoTulultSum.Visible = true;
			this.colStoTulultSum.Width = 100;
			this.bandFromRemainder.AppearanceHeader.Options.UseTextOptions = true;
			this.bandFromRemainder.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.bandFromRemainder.Caption = "Өртөгдөж буй агуулахын үлдэгдэл";
			this.bandFromRemainder.Columns.Add(this.colFromRemainder);
			this.bandFromRemainder.Columns.Add(this.colFromRemainderSum);
			this.bandFromRemainder.Name = "Өртөгдөж буй агуулахын үлдэгдэл";
			this.bandFromRemainder.VisibleIndex = 3;
			this.bandFromRemainder.Width = 200;
			this.colFromRemainder.AppearanceHeader.Options.UseTextOptions = true;
			this.colFromRemainder.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colFromRemainder.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colFromRemainder.Caption = "Өртөгдөж буй агуулахын үлдэгдэл";
			this.colFromRemainder.DisplayFormat.FormatString = "n0";
			this.colFromRemainder.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colFromRemainder.FieldName = "Өртөгдөж буй агуулахын үлдэгдэл";
			this.colFromRemainder.Name = "FromRemainder";
			this.colFromRemainder.OptionsColumn.AllowEdit = false;
			this.colFromRemainder.Visible = true;
			this.colFromRemainder.Width = 100;
			this.colFromRemainderSum.AppearanceHeader.Options.UseTextOptions = true;
			this.colFromRemainderSum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colFromRemainderSum.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colFromRemainderSum.Caption = "Өртөгдөж буй агуулсвал";
			this.colFromRemainderSum.DisplayFormat.FormatString = "n0";
			this.colFromRemainderSum.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colFromRemainderSum.FieldName = "Өртөгдөж буй агуулсвал";
			this.colFromRemainderSum.Name = "FromRemainderDun";
			this.colFromRemainderSum.OptionsColumn.AllowEdit = false;
			this.colFromRemainderSum.SummaryItem.DisplayFormat = "{0:n0}";
			this.colFromRemainderSum.SummaryItem.FieldName = "Өртөгдөж буй агуулсвал";
			this.colFromRemainderSum.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colFromRemainderSum.Visible = true;
			this.colFromRemainderSum.Width = 100;
			this.bandToRemainder.AppearanceHeader.Options.UseTextOptions = true;
			this.bandToRemainder.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.bandToRemainder.Columns.Add(this.colToRemainder);
			this.bandToRemainder.Columns.Add(this.colToRemainderSum);
			this.bandToRemainder.Name = "Хүлээгдэж буй агуулахын үлдэгдэл";
			this.bandToRemainder.VisibleIndex = 4;
			this.bandToRemainder.Width = 175;
			this.colToRemainder.AppearanceHeader.Options.UseTextOptions = true;
			this.colToRemainder.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colToRemainder.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colToRemainder.Caption = "Хүлээгдэж буй агуулахын үлдэгдэл";
			this.colToRemainder.FieldName = "Хүлээгдэж буй агуулахын үлдэгдэл";
			this.colToRemainder.Name = "ToStoTulult";
			this.colToRemainder.OptionsColumn.AllowEdit = false;
			this.colToRemainder.Visible = true;
			this.colToRemainder.Width = 100;
			this.colToRemainderSum.AppearanceHeader.Options.UseTextOptions = true;
			this.colToRemainderSum.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colToRemainderSum.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colToRemainderSum.Caption = "Хүлээгдэж буй агуулахын үлөдгэл дүн";
			this.colToRemainderSum.DisplayFormat.FormatString = "n0";
			this.colToRemainderSum.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colToRemainderSum.FieldName = "Хүлээгдэж буй агуулахын үлдэгдэл дүн";
			this.colToRemainderSum.Name = "ToStoTulultDun";
			this.colToRemainderSum.OptionsColumn.AllowEdit = false;
			this.colToRemainderSum.Visible = true;
			this.bandCreated.AppearanceHeader.Options.UseTextOptions = true;
			this.bandCreated.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.bandCreated.Caption = "Шилжилт үүссэн огноо, хэрэглэгч";
			this.bandCreated.Columns.Add(this.colCreatedDate);
			this.bandCreated.Columns.Add(this.colCreatedUser);
			this.bandCreated.Columns.Add(this.colUpdatedDate);
			this.bandCreated.Columns.Add(this.colUpdatedUser);
			this.bandCreated.Columns.Add(this.colConfirmedDate);
			this.bandCreated.Columns.Add(this.colConfirmedUser);
			this.bandCreated.Columns.Add(this.colUnconfirmedDate);
			this.bandCreated.Columns.Add(this.colUnconfirmedUser);
			this.bandCreated.Columns.Add(this.colDeletedDate);
			this.bandCreated.Columns.Add(this.colDeletedUser);
			this.bandCreated.Name = "Шилжилт үүссэн";
			this.bandCreated.VisibleIndex = 5;
			this.bandCreated.Width = 800;
			this.colCreatedDate.AppearanceHeader.Options.UseTextOptions = true;
			this.colCreatedDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colCreatedDate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colCreatedDate.Caption = "Үүсгэсэн огноо";
			this.colCreatedDate.FieldName = "Үүсгэсэн огноо";
			this.colCreatedDate.Name = "ttsCreatedDate";
			this.colCreatedDate.Visible = true;
			this.colCreatedDate.Width = 80;
			this.colCreatedUser.AppearanceHeader.Options.UseTextOptions = true;
			this.colCreatedUser.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colCreatedUser.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colCreatedUser.Caption = "Үүсгэсэн хэрэглэгч";
			this.colCreatedUser.FieldName = "Үүсгэсэн хэрэглэгч";
			this.colCreatedUser.Name = "CreatedUserName";
			this.colCreatedUser.Visible = true;
			this.colCreatedUser.Width = 80;
			this.colUpdatedDate.AppearanceHeader.Options.UseTextOptions = true;
			this.colUpdatedDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colUpdatedDate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colUpdatedDate.Caption = "Өөрчлөгдсөн огноо";
			this.colUpdatedDate.FieldName = "Өөрчлөгдсөн огноо";
			this.colUpdatedDate.Name = "ttsLAstUpdatedDate";
			this.colUpdatedDate.Visible = true;
			this.colUpdatedDate.Width = 80;
			this.colUpdatedUser.AppearanceHeader.Options.UseTextOptions = true;
			this.colUpdatedUser.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colUpdatedUser.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colUpdatedUser.Caption = "Өөрчлөгдсөн хэрэглэгч";
			this.colUpdatedUser.FieldName = "Өөрчлөгдсөн хэрэглэгч";
			this.colUpdatedUser.Name = "LastUpdatedUserName";
			this.colUpdatedUser.Visible = true;
			this.colUpdatedUser.Width = 80;
			this.colConfirmedDate.AppearanceHeader.Options.UseTextOptions = true;
			this.colConfirmedDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colConfirmedDate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colConfirmedDate.Caption = "Баталсан огноо";
			this.colConfirmedDate.FieldName = "Баталсан огноо";
			this.colConfirmedDate.Name = "ttsConfirmedDate";
			this.colConfirmedDate.Visible = true;
			this.colConfirmedDate.Width = 80;
			this.colConfirmedUser.AppearanceHeader.Options.UseTextOptions = true;
			this.colConfirmedUser.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colConfirmedUser.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colConfirmedUser.Caption = "Баталсан хэрэглэгч";
			this.colConfirmedUser.FieldName = "Баталсан хэрэглэгч";
			this.colConfirmedUser.Name = "ConfirmedUserName";
			this.colConfirmedUser.Visible = true;
			this.colConfirmedUser.Width = 80;
			this.colUnconfirmedDate.AppearanceHeader.Options.UseTextOptions = true;
			this.colUnconfirmedDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colUnconfirmedDate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colUnconfirmedDate.Caption = "Баталгаажуулалт хүчингүй болгосон огноо";
			this.colUnconfirmedDate.FieldName = "Баталгаажуулалт хүчингүй болгосон огноо";
			this.colUnconfirmedDate.Name = "ttsUnConfirmedDate";
			this.colUnconfirmedDate.Visible = true;
			this.colUnconfirmedDate.Width = 80;
			this.colUnconfirmedUser.AppearanceHeader.Options.UseTextOptions = true;
			this.colUnconfirmedUser.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colUnconfirmedUser.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colUnconfirmedUser.Caption = "Баталгаажуулалт хүчингүй болгосон хэрэглэгч";
			this.colUnconfirmedUser.FieldName = "Баталгаажуулалт хүчингүй болгосон хэрэглэгч";
			this.colUnconfirmedUser.Name = "UnConfirmedUserName";
			this.colUnconfirmedUser.Visible = true;
			this.colUnconfirmedUser.Width = 80;
			this.colDeletedDate.AppearanceHeader.Options.UseTextOptions = true;
			this.colDeletedDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colDeletedDate.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colDeletedDate.Caption = "Устгасан огноо";
			this.colDeletedDate.FieldName = "Устгасан огноо";
			this.colDeletedDate.Name = "ttsDeletedDate";
			this.colDeletedDate.Visible = true;
			this.colDeletedDate.Width = 80;
			this.colDeletedUser.AppearanceHeader.Options.UseTextOptions = true;
			this.colDeletedUser.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colDeletedUser.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colDeletedUser.Caption = "Устгасан хэрэглэгч";
			this.colDeletedUser.FieldName = "Устгасан хэрэглэгч";
			this.colDeletedUser.Name = "DeletedUserName";
			this.colDeletedUser.Visible = true;
			this.colDeletedUser.Width = 80;
			this.bandExtra.Columns.Add(this.colDescription);
			this.bandExtra.Columns.Add(this.colSysDescription);
			this.bandExtra.Name = "Нэмэлт мэдээлэл";
			this.bandExtra.VisibleIndex = 6;
			this.bandExtra.Width = 250;
			this.colDescription.AppearanceHeader.Options.UseTextOptions = true;
			this.colDescription.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colDescription.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colDescription.Caption = "Мөрийн тайлбар";
			this.colDescription.FieldName = "Тайлбар";
			this.colDescription.Name = "Description";
			this.colDescription.OptionsColumn.AllowEdit = false;
			this.colDescription.Visible = true;
			this.colDescription.Width = 150;
			this.colSysDescription.AppearanceHeader.Options.UseTextOptions = true;
			this.colSysDescription.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colSysDescription.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.colSysDescription.Caption = "Мөрийн системийн тайлбар";
			this.colSysDescription.FieldName = "Системийн тайлбар";
			this.colSysDescription.Name = "SysDesc";
			this.colSysDescription.OptionsColumn.AllowEdit = false;
			this.colSysDescription.Visible = true;
			this.colSysDescription.Width = 100;
			this.descriptionPanel.Controls.Add(this.memoDescription);
			this.descriptionPanel.Controls.Add(this.lblDescription);
			this.descriptionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.descriptionPanel.Location = new System.Drawing.Point(0, 431);
			this.descriptionPanel.Name = "panel5";
			this.descriptionPanel.Size = new System.Drawing.Size(759, 65);
			this.descriptionPanel.TabIndex = 23;
			this.memoDescription.EditValue = "";
			this.memoDescription.Location = new System.Drawing.Point(91, 12);
			this.memoDescription.Name = "Тайлбар";
			this.memoDescription.Size = new System.Drawing.Size(438, 41);
			this.memoDescription.TabIndex = 10;
			this.lblDescription.Location = new System.Drawing.Point(27, 14);
			this.lblDescription.Name = "labelControl5";
			this.lblDescription.Size = new System.Drawing.Size(58, 13);
			this.lblDescription.TabIndex = 5;
			this.lblDescription.Text = "Тайлбар:";
			this.btnConfirmItem.Caption = "Баталгаажуулалт";
			this.btnConfirmItem.Id = 10;
			this.btnConfirmItem.Name = "Confirm";
			this.btnUnconfirmItem.Caption = "UnConfirm";
			this.btnUnconfirmItem.Id = 12;
			this.btnUnconfirmItem.Name = "UnConfirm";
			this.repositoryItemComboBox1.AutoHeight = false;
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.repositoryItemComboBox1.Items.AddRange(new object[]
			{
				"Принтэр 1",
				"Принтэр 2"
			});
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.deDate.EditValue = null;
			this.deDate.Location = new System.Drawing.Point(282, 10);
			this.deDate.MenuManager = this.barManager;
			this.deDate.Name = "dateEdit1";
			this.deDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			this.deDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton()
			});
			this.deDate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
			this.deDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.deDate.Properties.EditFormat.FormatString = "yyyy-MM-dd";
			this.deDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.deDate.Properties.Mask.EditMask = "yyyy-MM-dd";
			this.deDate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
			this.deDate.Size = new System.Drawing.Size(131, 20);
			this.deDate.TabIndex = 1;
			this.lueToPartner.Location = new System.Drawing.Point(109, 32);
			this.lueToPartner.MenuManager = this.barManager;
			this.lueToPartner.Name = "searchLookUpEdit1";
			this.lueToPartner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
				new DevExpress.XtraEditors.Controls.EditorButton(),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
			});
			this.lueToPartner.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]
			{
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Нэр", 150, "Нэр"),
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Код", 100, "Код"),
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Type", 100, "Төрөл")
			});
			this.lueToPartner.Properties.DisplayMember = "Нэр";
			this.lueToPartner.Properties.NullText = "";
			this.lueToPartner.Properties.PopupWidth = 350;
			this.lueToPartner.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.lueToPartner.Properties.ValueMember = "ID";
			this.lueToPartner.Size = new System.Drawing.Size(304, 20);
			this.lueToPartner.TabIndex = 3;
			this.lueToPartner.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lueToPartner_ButtonClick);
			this.lblNumber.Location = new System.Drawing.Point(10, 13);
			this.lblNumber.Name = "labelControl14";
			this.lblNumber.Size = new System.Drawing.Size(93, 13);
			this.lblNumber.TabIndex = 58;
			this.lblNumber.Text = "Баримтын дугаар:";
			this.txtNumber.Location = new System.Drawing.Point(109, 10);
			this.txtNumber.MenuManager = this.barManager;
			this.txtNumber.Name = "PlanNumber";
			this.txtNumber.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
			this.txtNumber.Properties.Appearance.Options.UseFont = true;
			this.txtNumber.Properties.ReadOnly = true;
			this.txtNumber.Size = new System.Drawing.Size(71, 20);
			this.txtNumber.TabIndex = 0;
			this.lblPartner.Location = new System.Drawing.Point(43, 34);
			this.lblPartner.Name = "labelControl11";
			this.lblPartner.Size = new System.Drawing.Size(60, 13);
			this.lblPartner.TabIndex = 28;
			this.lblPartner.Text = "Харилцагч:";
			this.lblWarehouse.Location = new System.Drawing.Point(54, 56);
			this.lblWarehouse.Name = "labelControl4";
			this.lblWarehouse.Size = new System.Drawing.Size(48, 13);
			this.lblWarehouse.TabIndex = 30;
			this.lblWarehouse.Text = "Агуулах:";
			this.bteFromWH._choosed_id = -1;
			this.bteFromWH._moduleName = "";
			this.bteFromWH._sSQL = "";
			this.bteFromWH._sViewValue = "";
			this.bteFromWH._user_id = -1;
			this.bteFromWH.IsForBarcode = false;
			this.bteFromWH.Location = new System.Drawing.Point(109, 54);
			this.bteFromWH.MenuManager = this.barManager;
			this.bteFromWH.Name = "FromWHSTList";
			this.bteFromWH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
				new DevExpress.XtraEditors.Controls.EditorButton(),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
			});
			this.bteFromWH.Properties.NullText = "";
			this.bteFromWH.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.bteFromWH.Properties.ShowHeader = false;
			this.bteFromWH.Size = new System.Drawing.Size(304, 20);
			this.bteFromWH.TabIndex = 2;
			this.bteFromWH.EditValueChanged += new System.EventHandler(this.bteFromWH_EditValueChanged);
			this.lblDate.Location = new System.Drawing.Point(186, 13);
			this.lblDate.Name = "labelControl7";
			this.lblDate.Size = new System.Drawing.Size(92, 13);
			this.lblDate.TabIndex = 8;
			this.lblDate.Text = "Баримтын огноо:";
			this.headerPanel.Controls.Add(this.bteCountry);
			this.headerPanel.Controls.Add(this.lblCountry);
			this.headerPanel.Controls.Add(this.lblNumber);
			this.headerPanel.Controls.Add(this.lblDate);
			this.headerPanel.Controls.Add(this.deDate);
			this.headerPanel.Controls.Add(this.bteFromWH);
			this.headerPanel.Controls.Add(this.lueToPartner);
			this.headerPanel.Controls.Add(this.lblWarehouse);
			this.headerPanel.Controls.Add(this.lblPartner);
			this.headerPanel.Controls.Add(this.txtNumber);
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel.Location = new System.Drawing.Point(0, 0);
			this.headerPanel.Name = "IDPanel";
			this.headerPanel.Size = new System.Drawing.Size(759, 80);
			this.headerPanel.TabIndex = 60;
			this.bteCountry._choosed_id = -1;
			this.bteCountry._moduleName = "";
			this.bteCountry._sSQL = "";
			this.bteCountry._sViewValue = "";
			this.bteCountry._user_id = -1;
			this.bteCountry.IsForBarcode = false;
			this.bteCountry.Location = new System.Drawing.Point(492, 53);
			this.bteCountry.MenuManager = this.barManager;
			this.bteCountry.Name = "OTSTList";
			this.bteCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
				new DevExpress.XtraEditors.Controls.EditorButton(),
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
			});
			this.bteCountry.Properties.NullText = "";
			this.bteCountry.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.bteCountry.Properties.ShowHeader = false;
			this.bteCountry.Size = new System.Drawing.Size(227, 20);
			this.bteCountry.TabIndex = 65;
			this.bteCountry.ToolTip = "Улс";
			this.bteCountry.EditValueChanged += new System.EventHandler(this.bteCountry_EditValueChanged);
			this.lblCountry.Location = new System.Drawing.Point(454, 56);
			this.lblCountry.Name = "labelControl6";
			this.lblCountry.Size = new System.Drawing.Size(32, 13);
			this.lblCountry.TabIndex = 64;
			this.lblCountry.Text = "Улс:";
			base.AcceptButton = this.btnSave;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.btnExit;
			base.ClientSize = new System.Drawing.Size(759, 616);
			base.Controls.Add(this.gridPanel);
			base.Controls.Add(this.headerPanel);
			base.Controls.Add(this.bottomPanel);
			base.Name = "Sto_Move_ButsaaltManage";
			base.ShowIcon = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sto_Move_ButsaaltManage";
			base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Manage_FormClosed);
			base.Load += new System.EventHandler(this.Manage_Load);
			((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
			this.bottomPanel.ResumeLayout(false);
			this.bottomPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			this.gridPanel.ResumeLayout(false);
			this.gridPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridLines)).EndInit();
			this.gridContextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gvGridLines)).EndInit();
			this.descriptionPanel.ResumeLayout(false);
			this.descriptionPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lueToPartner.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bteFromWH.Properties)).EndInit();
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bteCountry.Properties)).EndInit();
			base.ResumeLayout(false);
		}
	}
}
