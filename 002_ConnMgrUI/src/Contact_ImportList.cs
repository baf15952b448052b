/*
 * Shows a checkable list of contacts for the direction chosen in Contact_ImportExport. On export
 * the constructor fills it at once from PCStore, through a native contact list held in
 * vLocal_ContactList. On import, timer_CheckSIM checks Module1.bSIMPhoneBookReady every 2 seconds
 * and lists the SIM entries once it is set. Each row carries a hidden id. OK passes the list
 * control itself to Contact_ImportProgress and then lets timer_Action close the window. Closing
 * stops the polling through bFormRunning and frees the native list.
 */
using Std;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LunarCBLComponents.Controls;
namespace ConnMgrUI
{
	public partial class Contact_ImportList : Form
	{
		/// <summary>
		/// Direction, source type and source name from the caller, kept for ListContacts, the timer
		/// and the progress window.
		/// </summary>
		private bool bIn_Import;
		private int iIn_SrcType;
		private string szIn_SourceName;
		/// <summary>
		/// Cleared on closing so that timer_CheckSIM stops re-arming itself.
		/// </summary>
		private bool bFormRunning;
		private bool bImportExportCancelled;
		private bool bImportExport_Thread;
		private int iHandle;
		private int iSyncTotalCount;
		/// <summary>
		/// True while ListContacts rebuilds the rows; the click handler keeps OK disabled while it
		/// is set.
		/// </summary>
		private bool bContactInitializing;
		/// <summary>
		/// Native contact list owned by this form. It is null until the first export listing,
		/// replaced on each refresh and freed on close.
		/// </summary>
		private unsafe ContactListHandle* vLocal_ContactList;
		private System.Threading.Thread tUpdateOfficePhoneBook;
		private Button button_Refresh;
		private Label label_SIMSize;
		private Button button_ViewSIM;
		private PictureBox pictureBox_Banner;
		private Label label2;
		private Timer timer_SendEventToTray;
		private System.Threading.Thread tImportExport_Thread;
		public ResourceManager resources_Contact_ImportList;
		private LunarCBList lunarCBList_Contacts;
		private ImageList imageList1;
		private Button button_OK;
		private Button button_Cancel;
		private IContainer components;
		private Timer timer_CheckSIM;
		private Timer timer_Action;
		/// <summary>
		/// Lists the SIM card's entries to import (once the SIM phonebook is ready) or the PC's
		/// contacts to export. No listing or copy runs on a thread of this window (the copy runs in
		/// Contact_ImportProgress); the closing code checks both thread fields, so they hold threads
		/// that are never started.
		/// </summary>
		public Contact_ImportList(bool bImport, int iSrcType, string szSourceName)
		{
			this.InitializeComponent();
			this.resources_Contact_ImportList = new ResourceManager(typeof(Contact_ImportList));
			this.bIn_Import = bImport;
			this.iIn_SrcType = iSrcType;
			this.szIn_SourceName = szSourceName;
			// The title resource is a format string; its {0} placeholder receives the source name.
			this.Text = string.Format(this.resources_Contact_ImportList.GetString(bImport ? "Title_Import" : "Title_Export"), szSourceName);
			this.lunarCBList_Contacts.Columns[1].Text = this.resources_Contact_ImportList.GetString("Column_Name");
			this.lunarCBList_Contacts.Columns[2].Text = this.resources_Contact_ImportList.GetString("Column_Number");
			this.button_OK.Text = this.resources_Contact_ImportList.GetString("button_OK");
			this.button_Cancel.Text = this.resources_Contact_ImportList.GetString("button_Cancel");
			this.button_Refresh.Text = this.resources_Contact_ImportList.GetString("button_Refresh");
			this.button_ViewSIM.Text = this.resources_Contact_ImportList.GetString("button_ViewSIM");
			// The list is laid out over the size label; the label is brought up so the size shows.
			this.label_SIMSize.BringToFront();
			this.tUpdateOfficePhoneBook = new System.Threading.Thread(delegate() { });
			this.tImportExport_Thread = new System.Threading.Thread(delegate() { });
			this.bFormRunning = true;
			// Export can list at once, while import waits for timer_CheckSIM to see that the SIM
			// phonebook is ready.
			if (!bImport)
			{
				this.ListContacts();
			}
			// Started in both directions; on export its ticks only show the View SIM button.
			this.timer_CheckSIM.Start();
		}
		/// <summary>Fills the list: the SIM card's entries (id = SIM index) on import, the PC contacts (id = GUID) on export.</summary>
		private unsafe void ListContacts()
		{
			this.bContactInitializing = true;
			this.button_OK.Enabled = false;
			// The header tick is cleared along with the rows, so it does not stay ticked over an
			// empty or new list.
			this.lunarCBList_Contacts.Columns[0].Checked = false;
			this.lunarCBList_Contacts.Items.Clear();
			if (this.bIn_Import)
			{
				foreach (LibSyncMgrLib.SIMPhonebookEntry entry in Module1.Device.ReadSIMPhonebook())
				{
					this.AddItemToList(entry.Name, entry.Number, entry.Index.ToString());
				}
			}
			else
			{
				// The previous native list is cleared and deleted before the pointer is
				// overwritten; once overwritten, it could no longer be passed to
				// DeleteContactList.
				Module1.ClearContactList(this.vLocal_ContactList);
				if (this.vLocal_ContactList != null)
				{
					Module1.DeleteContactList(this.vLocal_ContactList, 1u);
				}
				this.vLocal_ContactList = Module1.NewContactList(PCStore.Load().Contacts);
				foreach (PCStore.Contact contact in Module1.GetContacts(this.vLocal_ContactList))
				{
					this.AddItemToList(contact.NickName, contact.Mobile, contact.GUID);
				}
			}
			// The size label is updated only when the SIM phonebook is ready, and shows the used
			// count and the capacity.
			if (Module1.bSIMPhoneBookReady)
			{
				this.label_SIMSize.Text = string.Format(this.resources_Contact_ImportList.GetString("label_SIMSize"), Module1.iSIMPhoneBookUsed, Module1.Device.SIMPhonebookCapacity());
			}
			this.bContactInitializing = false;
			// Re-enabled here because a click on Refresh disables it while the list is rebuilt.
			this.button_Refresh.Enabled = true;
		}
		/// <summary>Copies the ticked rows in Contact_ImportProgress, then closes.</summary>
		private void button_OK_Click(object sender, EventArgs e)
		{
			Contact_ImportProgress contact_ImportProgress = new Contact_ImportProgress(this.bIn_Import, this.iIn_SrcType, this.szIn_SourceName, this.lunarCBList_Contacts);
			contact_ImportProgress.ShowDialog();
			// Closing waits for timer_Action's first tick, which comes after ShowDialog has
			// returned and this handler has finished; the timer keeps the default Interval of 100
			// ms.
			this.timer_Action.Start();
		}
		/// <summary>Nothing in the program starts this timer and no tray window takes its events; a tick only stops it.</summary>
		private void timer_SendEventToTray_Tick(object sender, EventArgs e)
		{
			this.timer_SendEventToTray.Stop();
		}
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
			this.components = new Container();
			LunarCBLComponents.Controls.GLColumn gLColumn = new LunarCBLComponents.Controls.GLColumn();
			LunarCBLComponents.Controls.GLColumn gLColumn2 = new LunarCBLComponents.Controls.GLColumn();
			LunarCBLComponents.Controls.GLColumn gLColumn3 = new LunarCBLComponents.Controls.GLColumn();
			this.imageList1 = new ImageList(this.components);
			this.button_OK = new Button();
			this.button_Cancel = new Button();
			this.timer_CheckSIM = new Timer(this.components);
			this.timer_Action = new Timer(this.components);
			this.button_Refresh = new Button();
			this.label_SIMSize = new Label();
			this.button_ViewSIM = new Button();
			this.pictureBox_Banner = new PictureBox();
			this.label2 = new Label();
			this.lunarCBList_Contacts = new LunarCBList();
			this.timer_SendEventToTray = new Timer(this.components);
			((ISupportInitialize)this.pictureBox_Banner).BeginInit();
			base.SuspendLayout();
			this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new Size(16, 16);
			this.imageList1.TransparentColor = Color.Transparent;
			this.button_OK.AutoSize = true;
			this.button_OK.Enabled = false;
			this.button_OK.FlatStyle = FlatStyle.System;
			this.button_OK.Location = new Point(238, 326);
			this.button_OK.MinimumSize = new Size(118, 24);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new Size(118, 24);
			this.button_OK.TabIndex = 3;
			this.button_OK.Click += new EventHandler(this.button_OK_Click);
			this.button_Cancel.AutoSize = true;
			this.button_Cancel.FlatStyle = FlatStyle.System;
			this.button_Cancel.Location = new Point(375, 326);
			this.button_Cancel.MinimumSize = new Size(118, 24);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new Size(118, 24);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
			this.timer_CheckSIM.Interval = 2000;
			this.timer_CheckSIM.Tick += new EventHandler(this.timer_CheckSIM_Tick);
			this.timer_Action.Tick += new EventHandler(this.timer_Action_Tick);
			this.button_Refresh.AutoSize = true;
			this.button_Refresh.Enabled = false;
			this.button_Refresh.FlatStyle = FlatStyle.System;
			this.button_Refresh.Location = new Point(9, 326);
			this.button_Refresh.MinimumSize = new Size(118, 24);
			this.button_Refresh.Name = "button_Refresh";
			this.button_Refresh.Size = new Size(118, 24);
			this.button_Refresh.TabIndex = 6;
			this.button_Refresh.Visible = false;
			this.button_Refresh.Click += new EventHandler(this.button_Refresh_Click);
			this.label_SIMSize.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.label_SIMSize.Location = new Point(9, 263);
			this.label_SIMSize.Name = "label_SIMSize";
			this.label_SIMSize.Size = new Size(488, 20);
			this.label_SIMSize.TabIndex = 7;
			this.label_SIMSize.TextAlign = ContentAlignment.TopRight;
			this.button_ViewSIM.AutoSize = true;
			this.button_ViewSIM.Enabled = false;
			this.button_ViewSIM.FlatStyle = FlatStyle.System;
			this.button_ViewSIM.Location = new Point(9, 326);
			this.button_ViewSIM.MinimumSize = new Size(118, 24);
			this.button_ViewSIM.Name = "button_ViewSIM";
			this.button_ViewSIM.Size = new Size(118, 24);
			this.button_ViewSIM.TabIndex = 8;
			this.button_ViewSIM.Visible = false;
			this.button_ViewSIM.Click += new EventHandler(this.button_ViewSIM_Click);
			this.pictureBox_Banner.Location = new Point(0, 0);
			this.pictureBox_Banner.Name = "pictureBox_Banner";
			this.pictureBox_Banner.Size = new Size(506, 50);
			this.pictureBox_Banner.TabIndex = 9;
			this.pictureBox_Banner.TabStop = false;
			this.label2.BackColor = Color.FromArgb(168, 168, 168);
			this.label2.Location = new Point(0, 300);
			this.label2.Name = "label2";
			this.label2.Size = new Size(506, 1);
			this.label2.TabIndex = 38;
			this.lunarCBList_Contacts.AllowColumnResize = true;
			this.lunarCBList_Contacts.AllowMultiselect = false;
			this.lunarCBList_Contacts.AlternateBackground = Color.DarkGreen;
			this.lunarCBList_Contacts.AlternatingColors = false;
			this.lunarCBList_Contacts.AutoHeight = false;
			this.lunarCBList_Contacts.BackColor = SystemColors.ControlLightLight;
			this.lunarCBList_Contacts.BackgroundStretchToFit = true;
			gLColumn.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
			gLColumn.CheckBoxes = true;
			gLColumn.Checked = false;
			gLColumn.ColumnHeaderCheckBox = true;
			gLColumn.ImageIndex = -1;
			gLColumn.Name = "Column1";
			gLColumn.NumericSort = false;
			gLColumn.Text = "";
			gLColumn.TextAlignment = ContentAlignment.MiddleCenter;
			gLColumn.Width = 30;
			gLColumn2.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
			gLColumn2.CheckBoxes = false;
			gLColumn2.Checked = false;
			gLColumn2.ColumnHeaderCheckBox = false;
			gLColumn2.ImageIndex = -1;
			gLColumn2.Name = "Column2";
			gLColumn2.NumericSort = false;
			gLColumn2.Text = "Column";
			gLColumn2.TextAlignment = ContentAlignment.MiddleLeft;
			gLColumn2.Width = 218;
			gLColumn3.ActivatedEmbeddedType = GLActivatedEmbeddedTypes.None;
			gLColumn3.CheckBoxes = false;
			gLColumn3.Checked = false;
			gLColumn3.ColumnHeaderCheckBox = false;
			gLColumn3.ImageIndex = -1;
			gLColumn3.Name = "Column3";
			gLColumn3.NumericSort = false;
			gLColumn3.Text = "Column";
			gLColumn3.TextAlignment = ContentAlignment.MiddleLeft;
			gLColumn3.Width = 239;
			GLColumn[] value = new LunarCBLComponents.Controls.GLColumn[]
			{
				gLColumn,
				gLColumn2,
				gLColumn3
			};
			this.lunarCBList_Contacts.Columns.AddRange(value);
			this.lunarCBList_Contacts.ControlStyle = GLControlStyles.XP;
			this.lunarCBList_Contacts.FullRowSelect = true;
			this.lunarCBList_Contacts.GridColor = Color.LightGray;
			this.lunarCBList_Contacts.GridLines = GLGridLines.gridBoth;
			this.lunarCBList_Contacts.GridLineStyle = GLGridLineStyles.gridSolid;
			this.lunarCBList_Contacts.GridTypes = GLGridTypes.gridOnExists;
			this.lunarCBList_Contacts.HeaderHeight = 20;
			this.lunarCBList_Contacts.HeaderVisible = true;
			this.lunarCBList_Contacts.HeaderWordWrap = false;
			this.lunarCBList_Contacts.HotColumnTracking = false;
			this.lunarCBList_Contacts.HotItemTracking = false;
			this.lunarCBList_Contacts.HotTrackingColor = Color.LightGray;
			this.lunarCBList_Contacts.HoverEvents = false;
			this.lunarCBList_Contacts.HoverTime = 1;
			this.lunarCBList_Contacts.ImageList = this.imageList1;
			this.lunarCBList_Contacts.ItemHeight = 20;
			this.lunarCBList_Contacts.ItemWordWrap = false;
			this.lunarCBList_Contacts.Location = new Point(9, 60);
			this.lunarCBList_Contacts.Name = "lunarCBList_Contacts";
			this.lunarCBList_Contacts.Selectable = true;
			this.lunarCBList_Contacts.SelectedTextColor = Color.Black;
			this.lunarCBList_Contacts.SelectionColor = Color.FromArgb(187, 233, 254);
			this.lunarCBList_Contacts.ShowBorder = true;
			this.lunarCBList_Contacts.ShowFocusRect = false;
			this.lunarCBList_Contacts.Size = new Size(488, 223);
			this.lunarCBList_Contacts.SortType = SortTypes.None;
			this.lunarCBList_Contacts.SuperFlatHeaderColor = Color.White;
			this.lunarCBList_Contacts.TabIndex = 0;
			this.lunarCBList_Contacts.Text = "lunarCBList_List";
			this.lunarCBList_Contacts.ColumnClickedEvent += new LunarCBList.ClickedEventHandler(this.lunarCBList_Contacts_ColumnClickedEvent);
			this.lunarCBList_Contacts.Click += new EventHandler(this.lunarCBList_Contacts_Click);
			this.timer_SendEventToTray.Interval = 1000;
			this.timer_SendEventToTray.Tick += new EventHandler(this.timer_SendEventToTray_Tick);
			base.ClientSize = new Size(506, 360);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.pictureBox_Banner);
			base.Controls.Add(this.button_ViewSIM);
			base.Controls.Add(this.lunarCBList_Contacts);
			base.Controls.Add(this.label_SIMSize);
			base.Controls.Add(this.button_Refresh);
			base.Controls.Add(this.button_OK);
			base.Controls.Add(this.button_Cancel);
			this.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Contact_ImportList";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Contact_ImportList";
			base.FormClosing += new FormClosingEventHandler(this.Contact_ImportList_FormClosing);
			((ISupportInitialize)this.pictureBox_Banner).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		/// <summary>
		/// Copies s into an unmanaged UTF-16 buffer for Module1.AssignNativeString and frees it as
		/// soon as AssignNativeString returns, so anything still pointing at chars afterwards would read freed memory.
		/// </summary>
		private unsafe void MarshalString(string s, NativeStringBuffer* os)
		{
			// StringToHGlobalUni copies the text as UTF-16 with a terminating null character.
			char* chars = (char*)Marshal.StringToHGlobalUni(s).ToPointer();
			Module1.AssignNativeString(os, chars);
			Marshal.FreeHGlobal(new IntPtr(chars));
		}
		private void AddItemToList(string szName, string szPhoneNumber, string szGUID)
		{
			// Each row has four subitems but the list has only three columns. The fourth subitem
			// holds the id (SIM index or GUID), which stays in the row without being shown.
			LCBLItem lCBLItem = new LunarCBLComponents.Controls.LCBLItem();
			LunarCBLComponents.Controls.LCBLSubItem lCBLSubItem_Check = new LunarCBLComponents.Controls.LCBLSubItem();
			LunarCBLComponents.Controls.LCBLSubItem lCBLSubItem_Name = new LunarCBLComponents.Controls.LCBLSubItem();
			LunarCBLComponents.Controls.LCBLSubItem lCBLSubItem_Number = new LunarCBLComponents.Controls.LCBLSubItem();
			LunarCBLComponents.Controls.LCBLSubItem lCBLSubItem_GUID = new LunarCBLComponents.Controls.LCBLSubItem();
			lCBLItem.BackColor = Color.White;
			lCBLItem.ForeColor = Color.Black;
			lCBLItem.RowBorderColor = Color.Black;
			lCBLItem.RowBorderSize = 0;
			lCBLSubItem_Check.BackColor = Color.Empty;
			lCBLSubItem_Check.Checked = false;
			lCBLSubItem_Check.ForceText = false;
			lCBLSubItem_Check.ForeColor = Color.Black;
			lCBLSubItem_Check.ImageAlignment = HorizontalAlignment.Left;
			lCBLSubItem_Check.ImageIndex = -1;
			lCBLSubItem_Check.Text = "";
			lCBLSubItem_Name.BackColor = Color.Empty;
			lCBLSubItem_Name.Checked = false;
			lCBLSubItem_Name.ForceText = false;
			lCBLSubItem_Name.ForeColor = Color.Black;
			lCBLSubItem_Name.ImageAlignment = HorizontalAlignment.Left;
			lCBLSubItem_Name.ImageIndex = -1;
			lCBLSubItem_Name.Text = szName;
			lCBLSubItem_Number.BackColor = Color.Empty;
			lCBLSubItem_Number.Checked = false;
			lCBLSubItem_Number.ForceText = false;
			lCBLSubItem_Number.ForeColor = Color.Black;
			lCBLSubItem_Number.ImageAlignment = HorizontalAlignment.Left;
			lCBLSubItem_Number.ImageIndex = -1;
			lCBLSubItem_Number.Text = szPhoneNumber;
			lCBLSubItem_GUID.BackColor = Color.Empty;
			lCBLSubItem_GUID.Checked = false;
			lCBLSubItem_GUID.ForceText = false;
			lCBLSubItem_GUID.ForeColor = Color.Black;
			lCBLSubItem_GUID.ImageAlignment = HorizontalAlignment.Left;
			lCBLSubItem_GUID.ImageIndex = -1;
			lCBLSubItem_GUID.Text = szGUID;
			LCBLSubItem[] value = new LunarCBLComponents.Controls.LCBLSubItem[]
			{
				lCBLSubItem_Check,
				lCBLSubItem_Name,
				lCBLSubItem_Number,
				lCBLSubItem_GUID
			};
			lCBLItem.SubItems.AddRange(value);
			lCBLItem.Text = "";
			LCBLItem[] value2 = new LunarCBLComponents.Controls.LCBLItem[]
			{
				lCBLItem
			};
			this.lunarCBList_Contacts.Items.AddRange(value2);
			// The list is repainted after every row, so listing N entries repaints it N times.
			this.lunarCBList_Contacts.Refresh();
		}
		private void button_Cancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}
		private void timer_CheckSIM_Tick(object sender, EventArgs e)
		{
			// The timer is stopped first and started again only while the phonebook is not ready
			// and the form is still open, which gives one check every 2000 ms.
			this.timer_CheckSIM.Stop();
			if (Module1.bSIMPhoneBookReady)
			{
				// Source type 0 is the SIM card entry, the only item the chooser offers.
				if (this.bIn_Import && 0 == this.iIn_SrcType)
				{
					this.ListContacts();
				}
				if (!this.bIn_Import && 0 == this.iIn_SrcType)
				{
					this.button_ViewSIM.Visible = true;
					this.button_ViewSIM.Enabled = true;
				}
			}
			else if (this.bFormRunning)
			{
				this.timer_CheckSIM.Start();
			}
		}
		private void timer_Action_Tick(object sender, EventArgs e)
		{
			this.timer_Action.Stop();
			base.Close();
		}
		private unsafe void Contact_ImportList_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.bFormRunning = false;
			Module1.Sleep(200u);
			// A thread that was never started reports Unstarted, not Running, so Abort is skipped
			// for it.
			if (this.tUpdateOfficePhoneBook.ThreadState == System.Threading.ThreadState.Running)
			{
				this.tUpdateOfficePhoneBook.Abort();
			}
			if (this.tImportExport_Thread.ThreadState == System.Threading.ThreadState.Running)
			{
				this.tImportExport_Thread.Abort();
			}
			// Module1.ClearContactList is called before the null check, so it receives the pointer
			// even when it is null.
			Module1.ClearContactList(this.vLocal_ContactList);
			if (this.vLocal_ContactList != null)
			{
				Module1.DeleteContactList(this.vLocal_ContactList, 1u);
			}
		}
		private void lunarCBList_Contacts_ColumnClickedEvent(object source, ClickEventArgs e)
		{
			// A click on the header checkbox of column 0 toggles every row. For example, if 3 rows
			// are unticked and the header is clear, one click ticks all three, ticks the header
			// and enables OK.
			if (0 == e.ColumnIndex)
			{
				int count = this.lunarCBList_Contacts.Items.Count;
				if (this.lunarCBList_Contacts.Columns[0].Checked)
				{
					for (int i = 0; i < count; i++)
					{
						this.lunarCBList_Contacts.Items[i].SubItems[0].Checked = false;
					}
					this.lunarCBList_Contacts.Columns[0].Checked = false;
					this.button_OK.Enabled = false;
				}
				else
				{
					for (int i = 0; i < count; i++)
					{
						this.lunarCBList_Contacts.Items[i].SubItems[0].Checked = true;
					}
					this.lunarCBList_Contacts.Columns[0].Checked = true;
					this.button_OK.Enabled = true;
				}
			}
		}
		/// <summary>
		/// Checks the rows until it finds the first ticked one. OK is enabled only if a row is
		/// ticked and no listing is in progress. The header tick is not updated here.
		/// </summary>
		private void lunarCBList_Contacts_Click(object sender, EventArgs e)
		{
			bool bChecked = false;
			int count = this.lunarCBList_Contacts.Items.Count;
			int i;
			for (i = 0; i < count; i++)
			{
				if (this.lunarCBList_Contacts.Items[i].SubItems[0].Checked)
				{
					bChecked = true;
					break;
				}
			}
			if (bChecked && !this.bContactInitializing)
			{
				this.button_OK.Enabled = true;
				return;
			}
			this.button_OK.Enabled = false;
		}
		private void button_Refresh_Click(object sender, EventArgs e)
		{
			this.button_Refresh.Enabled = false;
			this.ListContacts();
		}
		private void button_ViewSIM_Click(object sender, EventArgs e)
		{
			// The view window gets the source type. It is disposed explicitly because a form shown
			// with ShowDialog is not disposed when it closes.
			Contact_ViewList contact_ViewList = new Contact_ViewList(this.iIn_SrcType);
			contact_ViewList.ShowDialog();
			contact_ViewList.Dispose();
		}
	}
}
