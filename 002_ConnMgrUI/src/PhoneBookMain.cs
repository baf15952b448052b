/*
 * A window that shows the SIM phonebook on the left and the PC contact store on the right. It lets
 * the user create, edit and delete SIM entries, edit a PC contact, and copy selected entries in
 * either direction. Each copy runs on its own worker thread, reads the selection back through
 * Invoke, and ends in SyncEnded on the UI thread, which turns the buttons back on and lists both
 * sides again. The selection handlers decide which buttons are on from the two copy flags,
 * bLocalInit and Module1's SIM readiness. Load must run before the SIM list appears: it sets
 * bPhoneBookFormRunning, which keeps the readiness poll going and lets a finished copy post back.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxroTro;
using Microsoft.VisualC;

namespace ConnMgrUI
{
	public partial class PhoneBookMain : System.Windows.Forms.Form
	{
		//Start of decls

        private int iInitialized;

        /// <summary>
        /// Set once the PC list has been filled; the PC-side handlers need it before they enable
        /// PC-to-SIM, and Refresh clears it while reloading.
        /// </summary>
        private bool bLocalInit;

        /// <summary>
        /// True while the search box shows the hint rather than user text; Module1's hint helpers
        /// change it by ref, and GetSearchKey gets it together with the box.
        /// </summary>
        private bool bSearchContentEmpty;

        private System.Threading.Thread tUpdateOfficePhoneBook;

        private System.Windows.Forms.Timer timer_SendEventToTray;

        /// <summary>
        /// True from Load until Closing; while it is false, the SIM readiness poll stops
        /// rescheduling and a finishing copy posts nothing back.
        /// </summary>
        private bool bPhoneBookFormRunning;

        /// <summary>
        /// Set by the worker thread once it runs and cleared in SyncEnded; the click handler
        /// refuses a new copy in this direction while it is set, and the selection handlers keep
        /// the copy buttons off.
        /// </summary>
        private bool bPC2SIM_Thread;

        private bool bSIM2PC_Thread;

        /// <summary>
        /// Frame position of the PC-to-SIM animation, cycling 0, 1, 2; it is reset to 0 before each
        /// copy so frame 1 shows first.
        /// </summary>
        private int iIndex_PC2SIM;

        private int iIndex_SIM2PC;

        private System.Threading.Thread tPC2SIM_Thread;

        private System.Windows.Forms.Timer timer_SyncAnimation_PC2SIM;

        private System.Windows.Forms.Timer timer_SyncAnimation_SIM2PC;

        private System.Drawing.Image Image_Sync_PC2SIM_1;

        private System.Drawing.Image Image_Sync_PC2SIM_2;

        private System.Drawing.Image Image_Sync_PC2SIM_3;

        private System.Drawing.Image Image_Sync_SIM2PC_1;

        private System.Drawing.Image Image_Sync_SIM2PC_2;

        private System.Drawing.Image Image_Sync_SIM2PC_3;

        private System.Windows.Forms.PictureBox pictureBox_Sync;

        private System.Windows.Forms.Timer timer_Reset;

        private System.Threading.Thread tSIM2PC_Thread;

        /// <summary>
        /// Mouse-ups on the SIM list since the last selection change or timer_Reset tick; when it
        /// reaches 2, the editor opens.
        /// </summary>
        private int countClick;

        private System.Resources.ResourceManager resources_PhoneBookMain;

        private System.Windows.Forms.Label label_Local_Contact_L;

        private System.Windows.Forms.Label label_Local_Contact_R;

        private System.Windows.Forms.Label label_Local_Contact;

        private System.Windows.Forms.Button button_PC_Refresh;

        private System.Windows.Forms.Button button_SIM2PC;

        private System.Windows.Forms.Button button_PC2SIM;

        private System.Windows.Forms.Button button_PC_Edit;

        private System.Windows.Forms.Button button_SIM_New;

        private System.Windows.Forms.Button button_SIM_Delete;

        private System.Windows.Forms.Button button_SIM_Edit;

        private System.Windows.Forms.TextBox textBox_Search;

        private System.Windows.Forms.ListView listView_Local_Phonebook;

        private System.Windows.Forms.ListView listView_SIM_Phonebook;

        private System.Windows.Forms.PictureBox pictureBox_Local;

        private System.Windows.Forms.PictureBox pictureBox_banner;

        private System.Windows.Forms.Label label_Local;

        private System.Windows.Forms.Label label_SIM;

        private System.Windows.Forms.PictureBox pictureBox_SIM;

        private System.Windows.Forms.PictureBox pictureBox1;

        private System.Windows.Forms.Label label_Count;

        private System.Windows.Forms.ColumnHeader columnHeader_Name;

        private System.Windows.Forms.ColumnHeader columnHeader_Number;

        private System.Windows.Forms.ColumnHeader columnHeader_SIM_Name;

        private System.Windows.Forms.ColumnHeader columnHeader_SIM_Number;

        private System.Windows.Forms.Label label_Search;

        private System.Windows.Forms.Timer timer_Init_SIM;

        private System.ComponentModel.IContainer components;

		//End of decls

		/// <summary>
		/// The SIM phonebook beside the PC contacts: new, edit and delete on the SIM, edit on the PC,
		/// and copies either way. Every button waits for what it works on.
		/// </summary>
		public PhoneBookMain()
		{
			// Must come first, because the caption loop and header lines below write into controls
			// created here.
			this.InitializeComponent();
			this.resources_PhoneBookMain = new System.Resources.ResourceManager(typeof(PhoneBookMain));
			this.Text = this.resources_PhoneBookMain.GetString("Title");
			// Each control takes its caption from the resource string that carries its Name; for
			// example, button_SIM_New reads the string "button_SIM_New".
			foreach (System.Windows.Forms.Control control in new System.Windows.Forms.Control[] { this.label_SIM, this.label_Local, this.button_SIM_New, this.button_SIM_Delete, this.button_SIM_Edit, this.button_PC_Edit, this.button_PC_Refresh })
			{
				control.Text = this.resources_PhoneBookMain.GetString(control.Name);
			}
			this.columnHeader_Name.Text = this.columnHeader_SIM_Name.Text = this.resources_PhoneBookMain.GetString("Column_Name");
			this.columnHeader_Number.Text = this.columnHeader_SIM_Number.Text = this.resources_PhoneBookMain.GetString("Column_Number");
			Module1.ShowSearchHint(this.textBox_Search, ref this.bSearchContentEmpty, this.resources_PhoneBookMain.GetString("Search"));
			// All buttons start off; LoadLocalPhone and the SIM poll turn on the ones whose side
			// is ready.
			this.UI_PhoneBookSync_START();
		}

		private void PhoneBookMain_Load(System.Object sender, System.EventArgs e)
		{
			// Set before the first check so that a SIM that is not yet ready keeps the poll alive.
			this.bPhoneBookFormRunning = true;
			this.LoadLocalPhone();
			// Called directly so the first readiness check happens now instead of after the 3 s
			// interval.
			this.timer_Init_SIM_Tick(sender, e);
		}

		/// <summary>Lists the PC store's contacts: name, mobile, and the GUID as Tag.</summary>
		private void LoadLocalPhone()
		{
			this.listView_Local_Phonebook.Items.Clear();
			foreach (PCStore.Contact contact in PCStore.Load().Contacts)
			{
				// The GUID kept in Tag is what button_PC_Edit_Click hands to the contact editor.
				this.listView_Local_Phonebook.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { contact.NickName, contact.Mobile })).Tag = contact.GUID;
			}
			this.label_Local_Contact.Text = string.Format(this.resources_PhoneBookMain.GetString("label_Local_Contact"), this.listView_Local_Phonebook.Items.Count);
			this.bLocalInit = true;
			// Refresh and Edit come back on here, so after a refresh or a copy they return
			// together with the list.
			this.button_PC_Refresh.Enabled = true;
			this.button_PC_Edit.Enabled = true;
		}

		/// <summary>Lists the SIM entries that match the search, with the SIM's use.</summary>
		private void ListSIM()
		{
			// The search key reaches ListSIMPhonebook only through GetSearchKey, which also gets
			// the hint flag.
			Module1.ListSIMPhonebook(this.listView_SIM_Phonebook, Module1.GetSearchKey(this.textBox_Search, this.bSearchContentEmpty));
			// Fills the two placeholders of the label_Count string; for example, 37 used out of
			// 250 gives those two numbers.
			this.label_Count.Text = string.Format(this.resources_PhoneBookMain.GetString("label_Count"), Module1.iSIMPhoneBookUsed, Module1.Device.SIMPhonebookCapacity());
			// Running the selection handler again recomputes the SIM-side buttons for the new list
			// contents and resets countClick.
			this.listView_SIM_Phonebook_SelectedIndexChanged(this, System.EventArgs.Empty);
		}

		/// <summary>Checks every 3 s until the SIM phonebook is ready, then lists it.</summary>
		private void timer_Init_SIM_Tick(System.Object sender, System.EventArgs e)
		{
			// Stopped on every tick and restarted only while the SIM is not ready and the window
			// is open, so the poll ends at the first success or on close.
			this.timer_Init_SIM.Stop();
			if (Module1.bSIMPhoneBookReady)
			{
				this.ListSIM();
				this.button_SIM_New.Enabled = true;
			}
			else if (this.bPhoneBookFormRunning)
			{
				this.timer_Init_SIM.Start();
			}
		}

		private delegate System.Windows.Forms.ListViewItem[] SelectedOf(System.Windows.Forms.ListView list);

		/// <summary>
		/// Copies the selection into an array that the workers can use after Invoke returns; they
		/// call it through Invoke with the SelectedOf delegate so the ListView is read on the UI
		/// thread.
		/// </summary>
		private static System.Windows.Forms.ListViewItem[] Selected(System.Windows.Forms.ListView list)
		{
			System.Windows.Forms.ListViewItem[] items = new System.Windows.Forms.ListViewItem[list.SelectedItems.Count];
			list.SelectedItems.CopyTo(items, 0);
			return items;
		}

		/// <summary>
		/// Runs on tSIM2PC_Thread: the selected SIM entries become PC contacts; a number the PC
		/// store already holds is skipped.
		/// </summary>
		private void SIM2PC_Sync()
		{
			this.bSIM2PC_Thread = true;
			// Invoke blocks the worker until the UI thread has copied the selection.
			System.Windows.Forms.ListViewItem[] items = (System.Windows.Forms.ListViewItem[])this.Invoke(new SelectedOf(Selected), new object[] { this.listView_SIM_Phonebook });
			PCStore store = PCStore.Load();
			foreach (System.Windows.Forms.ListViewItem item in items)
			{
				// SubItems[1] is the number column; an entry whose number the store already holds
				// is left out, and names are not compared.
				if (store.FindByMobile(item.SubItems[1].Text) == null)
				{
					store.Contacts.Add(PCStore.NewContact(item.Text, item.SubItems[1].Text));
				}
			}
			// The store is saved once, after all additions; if an exception ends the loop, Save is
			// not reached.
			store.Save();
			this.SyncDone(this.timer_SyncAnimation_SIM2PC);
		}

		/// <summary>
		/// Runs on tPC2SIM_Thread: the selected PC contacts are written to the SIM, names cut to
		/// the SIM's length; a number the SIM holds, or none, is skipped. Stops when the SIM is full.
		/// </summary>
		private void PC2SIM_Sync()
		{
			this.bPC2SIM_Thread = true;
			// Unlike SIM-to-PC, this direction turns off the buttons and starts its animation from
			// the worker, through Invoke, after the flag is set.
			this.Invoke(new System.Windows.Forms.MethodInvoker(this.PC2SIM_Start));
			System.Windows.Forms.ListViewItem[] items = (System.Windows.Forms.ListViewItem[])this.Invoke(new SelectedOf(Selected), new object[] { this.listView_Local_Phonebook });
			// The SIM contents are read once, before any write, and the duplicate check below
			// compares against this list.
			System.Collections.Generic.List<LibSyncMgrLib.SIMPhonebookEntry> entries = Module1.Device.ReadSIMPhonebook();
			int iNameLength = Module1.Device.SIMPhonebookNameLength();
			foreach (System.Windows.Forms.ListViewItem item in items)
			{
				// For example, with a name length of 10, "Christopher Lee" is stored as
				// "Christophe"; shorter names pass unchanged.
				string szName = item.Text.Length > iNameLength ? item.Text.Substring(0, iNameLength) : item.Text;
				string szNumber = item.SubItems[1].Text;
				bool bOnSIM = false;
				foreach (LibSyncMgrLib.SIMPhonebookEntry entry in entries)
				{
					// Exact ordinal string match on the number, so "0912 345" and "0912345" count
					// as different numbers.
					bOnSIM |= entry.Number == szNumber;
				}
				// The add is tried only for a non-empty number not already on the SIM; a negative
				// result ends the loop, and the remaining selected contacts are not written.
				if (szNumber.Length > 0 && !bOnSIM && Module1.Device.AddSIMPhonebookEntry(szName, szNumber) < 0)
				{
					break;
				}
			}
			this.SyncDone(this.timer_SyncAnimation_PC2SIM);
		}

		/// <summary>The PC-to-SIM copy's start on the UI thread: buttons off, animation from its first frame.</summary>
		private void PC2SIM_Start()
		{
			this.UI_PhoneBookSync_START();
			this.iIndex_PC2SIM = 0;
			this.timer_SyncAnimation_PC2SIM.Start();
		}

		/// <summary>After a copy, while the window is open: its animation stops and both sides are listed again.</summary>
		private void SyncDone(System.Windows.Forms.Timer animation)
		{
			// Runs on the worker thread; BeginInvoke posts SyncEnded to the UI thread without
			// waiting for it, and nothing is posted once Closing has cleared the flag.
			if (this.bPhoneBookFormRunning)
			{
				this.BeginInvoke(new System.EventHandler(this.SyncEnded), new object[] { animation, System.EventArgs.Empty });
			}
		}

		/// <summary>On the UI thread; sender is the copy's animation timer.</summary>
		private void SyncEnded(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.Timer)sender).Stop();
			this.pictureBox_Sync.Visible = false;
			// Both flags are cleared, although only one copy ran.
			this.bSIM2PC_Thread = this.bPC2SIM_Thread = false;
			// END leaves the copy, delete and edit buttons off; ListSIM below turns SIM-side ones
			// back on through the selection handler.
			this.UI_PhoneBookSync_END();
			// Both sides are reloaded because a copy changes its target.
			this.LoadLocalPhone();
			this.ListSIM();
		}

		private void button_SIM_New_Click(System.Object sender, System.EventArgs e)
		{
			// 0 is passed for a new entry; the list is refreshed only when the dialog returns OK.
			if (new PhoneBookCreate(0).ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.ListSIM();
			}
		}

		private void button_SIM_Edit_Click(System.Object sender, System.EventArgs e)
		{
			// The SIM item's Tag is cast to int for the dialog; Edit is enabled only with exactly
			// one selection, so SelectedItems[0] exists.
			if (new PhoneBookCreate((int)this.listView_SIM_Phonebook.SelectedItems[0].Tag).ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.ListSIM();
			}
		}

		private void button_SIM_Delete_Click(System.Object sender, System.EventArgs e)
		{
			foreach (System.Windows.Forms.ListViewItem item in this.listView_SIM_Phonebook.SelectedItems)
			{
				// One delete call for each selected entry, by its Tag; the list is rebuilt once,
				// after the loop.
				Module1.Device.DeleteSIMPhonebookEntry((int)item.Tag);
			}
			this.ListSIM();
		}

		/// <summary>Edits the selected PC contact in the contact editor.</summary>
		private void button_PC_Edit_Click(System.Object sender, System.EventArgs e)
		{
			if (this.listView_Local_Phonebook.SelectedItems.Count == 1)
			{
				// The list is reloaded whatever the dialog returns.
				new Contact_CreateContact(false, false, (string)this.listView_Local_Phonebook.SelectedItems[0].Tag, null, new System.Windows.Forms.TextBox()).ShowDialog();
				this.LoadLocalPhone();
			}
		}

		/// <summary>A second click on the same SIM entry within timer_Reset's half second edits it.</summary>
		private void listView_SIM_Phonebook_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A selection change resets the count before MouseUp, so a click on a different entry
			// counts as 1; only a second click on the entry already selected reaches 2.
			this.countClick++;
			this.timer_Reset.Start();
			if (this.countClick == 2 && this.button_SIM_Edit.Enabled)
			{
				this.button_SIM_Edit_Click(sender, e);
			}
		}

		private void label_Search_Click(System.Object sender, System.EventArgs e)
		{
			this.ListSIM();
		}

		private void textBox_Search_TextChanged(System.Object sender, System.EventArgs e)
		{
			if (!this.bSearchContentEmpty)
			{
				// Each change of typed text lists the SIM again; nothing is searched while the
				// flag marks the hint as showing.
				this.ListSIM();
			}
		}

		private void textBox_Search_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Module1.LeaveSearchHint(this.textBox_Search, ref this.bSearchContentEmpty);
		}

		private void textBox_Search_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Module1.LeaveSearchHint(this.textBox_Search, ref this.bSearchContentEmpty);
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				// Enter lists again even when the text has not changed.
				this.ListSIM();
			}
		}

		/// <summary>Nothing in the program starts this timer and no tray window takes its events; a tick only stops it.</summary>
		private void timer_SendEventToTray_Tick(System.Object sender, System.EventArgs e)
		{
			this.timer_SendEventToTray.Stop();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			return;
		}

		/// <summary>
		/// Creates and places the controls; the timer intervals set here drive the form: 3000 ms
		/// SIM poll, 200 ms per animation frame, 500 ms double-click window.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources;
			System.Windows.Forms.ColumnHeader[] headers;
			System.Windows.Forms.ColumnHeader[] localHeaders;
			
			this.components = new System.ComponentModel.Container();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneBookMain));
			this.listView_Local_Phonebook = new System.Windows.Forms.ListView();
			this.columnHeader_Name = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Number = new System.Windows.Forms.ColumnHeader();
			this.listView_SIM_Phonebook = new System.Windows.Forms.ListView();
			this.columnHeader_SIM_Name = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_SIM_Number = new System.Windows.Forms.ColumnHeader();
			this.button_SIM2PC = new System.Windows.Forms.Button();
			this.button_PC2SIM = new System.Windows.Forms.Button();
			this.button_PC_Edit = new System.Windows.Forms.Button();
			this.button_SIM_New = new System.Windows.Forms.Button();
			this.button_SIM_Delete = new System.Windows.Forms.Button();
			this.button_SIM_Edit = new System.Windows.Forms.Button();
			this.textBox_Search = new System.Windows.Forms.TextBox();
			this.pictureBox_Local = new System.Windows.Forms.PictureBox();
			this.pictureBox_banner = new System.Windows.Forms.PictureBox();
			this.label_Local = new System.Windows.Forms.Label();
			this.label_SIM = new System.Windows.Forms.Label();
			this.pictureBox_SIM = new System.Windows.Forms.PictureBox();
			this.label_Local_Contact = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label_Count = new System.Windows.Forms.Label();
			this.label_Search = new System.Windows.Forms.Label();
			this.timer_Init_SIM = new System.Windows.Forms.Timer(this.components);
			this.button_PC_Refresh = new System.Windows.Forms.Button();
			this.label_Local_Contact_L = new System.Windows.Forms.Label();
			this.label_Local_Contact_R = new System.Windows.Forms.Label();
			this.timer_SendEventToTray = new System.Windows.Forms.Timer(this.components);
			this.timer_SyncAnimation_PC2SIM = new System.Windows.Forms.Timer(this.components);
			this.timer_SyncAnimation_SIM2PC = new System.Windows.Forms.Timer(this.components);
			this.pictureBox_Sync = new System.Windows.Forms.PictureBox();
			this.timer_Reset = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Local)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_banner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SIM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Sync)).BeginInit();
			this.SuspendLayout();
			localHeaders = new System.Windows.Forms.ColumnHeader[2];
			localHeaders[0]=this.columnHeader_Name;
			localHeaders[1]=this.columnHeader_Number;
			this.listView_Local_Phonebook.Columns.AddRange(localHeaders);
			this.listView_Local_Phonebook.FullRowSelect=true;
			this.listView_Local_Phonebook.Location=new System.Drawing.Point(425, 127);
			this.listView_Local_Phonebook.Name="listView_Local_Phonebook";
			this.listView_Local_Phonebook.Size=new System.Drawing.Size(344, 223);
			this.listView_Local_Phonebook.TabIndex=1;
			this.listView_Local_Phonebook.TabStop=false;
			this.listView_Local_Phonebook.UseCompatibleStateImageBehavior=false;
			this.listView_Local_Phonebook.View=System.Windows.Forms.View.Details;
			this.listView_Local_Phonebook.SelectedIndexChanged+=new System.EventHandler(this.listView_Local_Phonebook_SelectedIndexChanged);
			this.listView_Local_Phonebook.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.listView_Local_Phonebook_MouseDown);
			this.columnHeader_Name.Text="";
			this.columnHeader_Name.Width=190;
			this.columnHeader_Number.Text="";
			this.columnHeader_Number.Width=150;
			headers = new System.Windows.Forms.ColumnHeader[2];
			headers[0]=this.columnHeader_SIM_Name;
			headers[1]=this.columnHeader_SIM_Number;
			this.listView_SIM_Phonebook.Columns.AddRange(headers);
			this.listView_SIM_Phonebook.FullRowSelect=true;
			this.listView_SIM_Phonebook.Location=new System.Drawing.Point(11, 127);
			this.listView_SIM_Phonebook.Name="listView_SIM_Phonebook";
			this.listView_SIM_Phonebook.Size=new System.Drawing.Size(344, 223);
			this.listView_SIM_Phonebook.TabIndex=2;
			this.listView_SIM_Phonebook.TabStop=false;
			this.listView_SIM_Phonebook.UseCompatibleStateImageBehavior=false;
			this.listView_SIM_Phonebook.View=System.Windows.Forms.View.Details;
			this.listView_SIM_Phonebook.SelectedIndexChanged+=new System.EventHandler(this.listView_SIM_Phonebook_SelectedIndexChanged);
			this.listView_SIM_Phonebook.MouseUp+=new System.Windows.Forms.MouseEventHandler(this.listView_SIM_Phonebook_MouseUp);
			this.columnHeader_SIM_Name.Text="";
			this.columnHeader_SIM_Name.Width=190;
			this.columnHeader_SIM_Number.Text="";
			this.columnHeader_SIM_Number.Width=150;
			this.button_SIM2PC.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
			this.button_SIM2PC.Image=((System.Drawing.Image)(resources.GetObject("button_SIM2PC.Image")));
			this.button_SIM2PC.Location=new System.Drawing.Point(359, 242);
			this.button_SIM2PC.Name="button_SIM2PC";
			this.button_SIM2PC.Size=new System.Drawing.Size(60, 24);
			this.button_SIM2PC.TabIndex=4;
			this.button_SIM2PC.TabStop=false;
			this.button_SIM2PC.Click+=new System.EventHandler(this.button_SIM2PC_Click);
			this.button_PC2SIM.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
			this.button_PC2SIM.Image=((System.Drawing.Image)(resources.GetObject("button_PC2SIM.Image")));
			this.button_PC2SIM.Location=new System.Drawing.Point(359, 212);
			this.button_PC2SIM.Name="button_PC2SIM";
			this.button_PC2SIM.Size=new System.Drawing.Size(60, 24);
			this.button_PC2SIM.TabIndex=5;
			this.button_PC2SIM.TabStop=false;
			this.button_PC2SIM.Click+=new System.EventHandler(this.button_PC2SIM_Click);
			this.button_PC_Edit.FlatStyle=System.Windows.Forms.FlatStyle.System;
			this.button_PC_Edit.Location=new System.Drawing.Point(657, 356);
			this.button_PC_Edit.Name="button_PC_Edit";
			this.button_PC_Edit.Size=new System.Drawing.Size(113, 24);
			this.button_PC_Edit.TabIndex=6;
			this.button_PC_Edit.TabStop=false;
			this.button_PC_Edit.Click+=new System.EventHandler(this.button_PC_Edit_Click);
			this.button_SIM_New.FlatStyle=System.Windows.Forms.FlatStyle.System;
			this.button_SIM_New.Location=new System.Drawing.Point(8, 356);
			this.button_SIM_New.Name="button_SIM_New";
			this.button_SIM_New.Size=new System.Drawing.Size(113, 24);
			this.button_SIM_New.TabIndex=7;
			this.button_SIM_New.TabStop=false;
			this.button_SIM_New.Click+=new System.EventHandler(this.button_SIM_New_Click);
			this.button_SIM_Delete.FlatStyle=System.Windows.Forms.FlatStyle.System;
			this.button_SIM_Delete.Location=new System.Drawing.Point(124, 356);
			this.button_SIM_Delete.Name="button_SIM_Delete";
			this.button_SIM_Delete.Size=new System.Drawing.Size(113, 24);
			this.button_SIM_Delete.TabIndex=8;
			this.button_SIM_Delete.TabStop=false;
			this.button_SIM_Delete.Click+=new System.EventHandler(this.button_SIM_Delete_Click);
			this.button_SIM_Edit.FlatStyle=System.Windows.Forms.FlatStyle.System;
			this.button_SIM_Edit.Location=new System.Drawing.Point(240, 356);
			this.button_SIM_Edit.Name="button_SIM_Edit";
			this.button_SIM_Edit.Size=new System.Drawing.Size(113, 24);
			this.button_SIM_Edit.TabIndex=9;
			this.button_SIM_Edit.TabStop=false;
			this.button_SIM_Edit.Click+=new System.EventHandler(this.button_SIM_Edit_Click);
			this.textBox_Search.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_Search.Font=new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.textBox_Search.ForeColor=System.Drawing.SystemColors.WindowText;
			this.textBox_Search.Location=new System.Drawing.Point(11, 101);
			this.textBox_Search.Name="textBox_Search";
			this.textBox_Search.Size=new System.Drawing.Size(313, 23);
			this.textBox_Search.TabIndex=3;
			this.textBox_Search.TabStop=false;
			this.textBox_Search.TextChanged+=new System.EventHandler(this.textBox_Search_TextChanged);
			this.textBox_Search.KeyDown+=new System.Windows.Forms.KeyEventHandler(this.textBox_Search_KeyDown);
			this.textBox_Search.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.textBox_Search_MouseDown);
			this.pictureBox_Local.Image=((System.Drawing.Image)(resources.GetObject("pictureBox_Local.Image")));
			this.pictureBox_Local.Location=new System.Drawing.Point(425, 60);
			this.pictureBox_Local.Name="pictureBox_Local";
			this.pictureBox_Local.Size=new System.Drawing.Size(32, 32);
			this.pictureBox_Local.TabIndex=11;
			this.pictureBox_Local.TabStop=false;
			this.pictureBox_banner.Location=new System.Drawing.Point(0, 0);
			this.pictureBox_banner.Name="pictureBox_banner";
			this.pictureBox_banner.Size=new System.Drawing.Size(778, 50);
			this.pictureBox_banner.TabIndex=12;
			this.pictureBox_banner.TabStop=false;
			this.label_Local.Location=new System.Drawing.Point(469, 60);
			this.label_Local.Name="label_Local";
			this.label_Local.Size=new System.Drawing.Size(311, 32);
			this.label_Local.TabIndex=13;
			this.label_Local.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.label_SIM.Location=new System.Drawing.Point(49, 60);
			this.label_SIM.Name="label_SIM";
			this.label_SIM.Size=new System.Drawing.Size(298, 32);
			this.label_SIM.TabIndex=0;
			this.label_SIM.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.pictureBox_SIM.Image=((System.Drawing.Image)(resources.GetObject("pictureBox_SIM.Image")));
			this.pictureBox_SIM.Location=new System.Drawing.Point(11, 60);
			this.pictureBox_SIM.Name="pictureBox_SIM";
			this.pictureBox_SIM.Size=new System.Drawing.Size(32, 32);
			this.pictureBox_SIM.TabIndex=14;
			this.pictureBox_SIM.TabStop=false;
			this.label_Local_Contact.BackColor=System.Drawing.Color.Transparent;
			this.label_Local_Contact.Location=new System.Drawing.Point(430, 101);
			this.label_Local_Contact.Name="label_Local_Contact";
			this.label_Local_Contact.Size=new System.Drawing.Size(334, 22);
			this.label_Local_Contact.TabIndex=16;
			this.label_Local_Contact.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.pictureBox1.BackColor=System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(195)), ((System.Byte)(195)));
			this.pictureBox1.Location=new System.Drawing.Point(0, 386);
			this.pictureBox1.Name="pictureBox1";
			this.pictureBox1.Size=new System.Drawing.Size(778, 1);
			this.pictureBox1.TabIndex=17;
			this.pictureBox1.TabStop=false;
			this.label_Count.BackColor=System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.label_Count.Location=new System.Drawing.Point(9, 387);
			this.label_Count.Name="label_Count";
			this.label_Count.Size=new System.Drawing.Size(431, 22);
			this.label_Count.TabIndex=18;
			this.label_Count.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.label_Search.BorderStyle=System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_Search.Image=((System.Drawing.Image)(resources.GetObject("label_Search.Image")));
			this.label_Search.Location=new System.Drawing.Point(324, 101);
			this.label_Search.Name="label_Search";
			this.label_Search.Size=new System.Drawing.Size(31, 22);
			this.label_Search.TabIndex=10;
			this.label_Search.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
			this.label_Search.Click+=new System.EventHandler(this.label_Search_Click);
			this.timer_Init_SIM.Interval=3000;
			this.timer_Init_SIM.Tick+=new System.EventHandler(this.timer_Init_SIM_Tick);
			this.button_PC_Refresh.Enabled=false;
			this.button_PC_Refresh.FlatStyle=System.Windows.Forms.FlatStyle.System;
			this.button_PC_Refresh.Location=new System.Drawing.Point(541, 356);
			this.button_PC_Refresh.Name="button_PC_Refresh";
			this.button_PC_Refresh.Size=new System.Drawing.Size(113, 24);
			this.button_PC_Refresh.TabIndex=19;
			this.button_PC_Refresh.TabStop=false;
			this.button_PC_Refresh.Click+=new System.EventHandler(this.button_PC_Refresh_Click);
			this.label_Local_Contact_L.BackColor=System.Drawing.Color.Transparent;
			this.label_Local_Contact_L.Location=new System.Drawing.Point(425, 101);
			this.label_Local_Contact_L.Name="label_Local_Contact_L";
			this.label_Local_Contact_L.Size=new System.Drawing.Size(5, 22);
			this.label_Local_Contact_L.TabIndex=20;
			this.label_Local_Contact_L.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.label_Local_Contact_R.BackColor=System.Drawing.Color.Transparent;
			this.label_Local_Contact_R.Location=new System.Drawing.Point(764, 101);
			this.label_Local_Contact_R.Name="label_Local_Contact_R";
			this.label_Local_Contact_R.Size=new System.Drawing.Size(5, 22);
			this.label_Local_Contact_R.TabIndex=21;
			this.label_Local_Contact_R.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
			this.timer_SendEventToTray.Interval=1000;
			this.timer_SendEventToTray.Tick+=new System.EventHandler(this.timer_SendEventToTray_Tick);
			this.timer_SyncAnimation_PC2SIM.Interval=200;
			this.timer_SyncAnimation_PC2SIM.Tick+=new System.EventHandler(this.timer_SyncAnimation_PC2SIM_Tick);
			this.timer_SyncAnimation_SIM2PC.Interval=200;
			this.timer_SyncAnimation_SIM2PC.Tick+=new System.EventHandler(this.timer_SyncAnimation_SIM2PC_Tick);
			this.pictureBox_Sync.BackColor=System.Drawing.Color.Transparent;
			this.pictureBox_Sync.Location=new System.Drawing.Point(695, 387);
			this.pictureBox_Sync.Name="pictureBox_Sync";
			this.pictureBox_Sync.Size=new System.Drawing.Size(65, 16);
			this.pictureBox_Sync.TabIndex=23;
			this.pictureBox_Sync.TabStop=false;
			this.timer_Reset.Interval=500;
			this.timer_Reset.Tick+=new System.EventHandler(this.timer_Reset_Tick);
			this.AutoScaleBaseSize=new System.Drawing.Size(7, 19);
			this.BackColor=System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.ClientSize=new System.Drawing.Size(778, 407);
			this.Controls.Add(this.pictureBox_Sync);
			this.Controls.Add(this.label_Local_Contact_R);
			this.Controls.Add(this.label_Local_Contact_L);
			this.Controls.Add(this.button_PC_Refresh);
			this.Controls.Add(this.label_Search);
			this.Controls.Add(this.label_Count);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label_SIM);
			this.Controls.Add(this.pictureBox_SIM);
			this.Controls.Add(this.label_Local);
			this.Controls.Add(this.pictureBox_banner);
			this.Controls.Add(this.pictureBox_Local);
			this.Controls.Add(this.textBox_Search);
			this.Controls.Add(this.button_SIM_Edit);
			this.Controls.Add(this.button_SIM_Delete);
			this.Controls.Add(this.button_SIM_New);
			this.Controls.Add(this.button_PC_Edit);
			this.Controls.Add(this.button_SIM2PC);
			this.Controls.Add(this.listView_Local_Phonebook);
			this.Controls.Add(this.label_Local_Contact);
			this.Controls.Add(this.listView_SIM_Phonebook);
			this.Controls.Add(this.button_PC2SIM);
			this.Font=new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon=((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox=false;
			this.MinimizeBox=false;
			this.Name="PhoneBookMain";
			this.ShowInTaskbar=false;
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text="PhoneBookMain";
			this.Load+=new System.EventHandler(this.PhoneBookMain_Load);
			this.Closing+=new System.ComponentModel.CancelEventHandler(this.PhoneBookMain_Closing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Local)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_banner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_SIM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Sync)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
			return;
		}

		private void button_SIM2PC_Click(System.Object sender, System.EventArgs e)
		{
			//Start of body
			if (!bSIM2PC_Thread)
			{
				// This direction turns off the buttons and starts the animation on the UI thread
				// before the worker exists; the worker sets bSIM2PC_Thread when it starts running.
				this.UI_PhoneBookSync_START();

				this.iIndex_SIM2PC=0;
				this.timer_SyncAnimation_SIM2PC.Start();
				this.tSIM2PC_Thread=new System.Threading.Thread(new System.Threading.ThreadStart(this.SIM2PC_Sync));
				this.tSIM2PC_Thread.Start();
			}

			//End of body
		}

		private void button_PC2SIM_Click(System.Object sender, System.EventArgs e)
		{
			//Start of body
			if (!bPC2SIM_Thread)
			{
				// PC2SIM_Sync does its own button and animation setup through Invoke.
				this.tPC2SIM_Thread=new System.Threading.Thread(new System.Threading.ThreadStart(this.PC2SIM_Sync));
				this.tPC2SIM_Thread.Start();
			}
			//End of body
		}

		private void listView_Local_Phonebook_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//Start of decls
			bool bSelectOne;
			System.Windows.Forms.ListView.SelectedListViewItemCollection items;

            //End of decls
			//Start of body
			bSelectOne=true;

			items = this.listView_Local_Phonebook.SelectedItems;		

			// Selecting on the PC side turns off the SIM-side actions; PC2SIM needs a selection, a
			// ready SIM, a loaded PC list and no copy in progress.
			this.button_SIM2PC.Enabled = false;
			this.button_SIM_Delete.Enabled=false;
			this.button_SIM_Edit.Enabled=false;

            if (0!=items.Count 
                && true==bSelectOne
                && true == Module1.bSIMPhoneBookReady 
                && true == this.bLocalInit
                && !bPC2SIM_Thread
                && !bSIM2PC_Thread)
            { 
			    this.button_PC2SIM.Enabled=true;
            }
			else		
            { 
			    this.button_PC2SIM.Enabled = false;
            }
		

			return;
			//End of body
		}

		private void listView_Local_Phonebook_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			//Start of decls
			bool bSelectOne;
			System.Windows.Forms.ListView.SelectedListViewItemCollection items;

			//End of decls
			//Start of body
			bSelectOne=true;

			items = this.listView_Local_Phonebook.SelectedItems;		

			// The same rules as the MouseDown handler, applied again when the selection actually
			// changes.
			this.button_SIM2PC.Enabled = false;
			this.button_SIM_Delete.Enabled=false;
			this.button_SIM_Edit.Enabled=false;

			if (0!=items.Count 
				&& true==bSelectOne
				&& true == Module1.bSIMPhoneBookReady 
				&& true == this.bLocalInit
				&& !bPC2SIM_Thread
				&& !bSIM2PC_Thread)
			{ 
				this.button_PC2SIM.Enabled=true;
			}
			else		
			{ 
				this.button_PC2SIM.Enabled = false;
			}

			return;
			//End of body
		}

		private void listView_SIM_Phonebook_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			//Start of decls
			bool bSelectOne;
			System.Windows.Forms.ListView.SelectedListViewItemCollection items;

			//End of decls
			//Start of body
			bSelectOne=true;
			// Resets the double-click count, so the click that changes the selection starts from
			// 0.
			countClick=0;
			items = this.listView_SIM_Phonebook.SelectedItems;		

			this.button_PC2SIM.Enabled=false;

			if (0 == items.Count)
			{
				this.button_SIM2PC.Enabled=false;
				this.button_SIM_Delete.Enabled=false;
				this.button_SIM_Edit.Enabled=false;
			}
			else if (1==items.Count)
			{
				// With one entry, Delete and Edit turn on whenever the SIM is ready and not empty,
				// even during a copy, while SIM2PC also needs both copy flags clear; if the SIM
				// check fails, the three buttons keep their earlier state.
				if (true == Module1.bSIMPhoneBookReady 
					&& Module1.iSIMPhoneBookUsed > 0)
				{
					if (!bPC2SIM_Thread
						&& !bSIM2PC_Thread)
					{
						this.button_SIM2PC.Enabled=true;
					}
				
					this.button_SIM_Delete.Enabled=true;
					this.button_SIM_Edit.Enabled=true;
				}  
			}
			else
			{    
				// With several entries, SIM2PC and Delete need a ready, non-empty SIM and no copy,
				// and otherwise keep their earlier state; Edit is always off because the editor
				// takes one entry.
				if (true == Module1.bSIMPhoneBookReady 
					&& Module1.iSIMPhoneBookUsed > 0
					&& !bPC2SIM_Thread
					&& !bSIM2PC_Thread)
				{
					this.button_SIM2PC.Enabled=true;
					this.button_SIM_Delete.Enabled=true;
				}
				this.button_SIM_Edit.Enabled=false;
			}

			return;
			//End of body
		}

		private void button_PC_Refresh_Click(System.Object sender, System.EventArgs e)
		{
			//Start of body
			this.bLocalInit=false;
			// With bLocalInit false and these buttons off, nothing acts on the PC list while it
			// reloads; LoadLocalPhone sets bLocalInit again.
			this.button_PC2SIM.Enabled=false;
			this.button_SIM2PC.Enabled=false;
			this.button_SIM_Delete.Enabled=false;
			this.button_SIM_Edit.Enabled=false;

			this.LoadLocalPhone();

			return;
			//End of body
		}

		/// <summary>
		/// Clearing bPhoneBookFormRunning first stops the SIM poll and keeps a finishing copy from
		/// posting to the closing form; each thread is aborted only if it is set and its
		/// ThreadState is exactly Running.
		/// </summary>
		private void PhoneBookMain_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Start of body
			bPhoneBookFormRunning=false;

			if (null != tUpdateOfficePhoneBook)

			{
				if ((System.Threading.ThreadState.Running == tUpdateOfficePhoneBook.ThreadState))
				{
					tUpdateOfficePhoneBook.Abort();
				}
			}

			if (true == bPC2SIM_Thread)
			{
				if (null != tPC2SIM_Thread)
				{
					if ((System.Threading.ThreadState.Running == tPC2SIM_Thread.ThreadState))
					{
						tPC2SIM_Thread.Abort();
					}

				}
			}

			if (true == bSIM2PC_Thread)
			{
				if (null != tSIM2PC_Thread)
				{
					if ((System.Threading.ThreadState.Running == tSIM2PC_Thread.ThreadState))
					{
						tSIM2PC_Thread.Abort();
					}
				}
			}

			return;
			//End of body
		}

		/// <summary>
		/// Each tick shows the next of three frames, 0→1→2→0, so a cycle takes 600 ms at 200 ms per
		/// tick; a null frame leaves the previous image, and the box is made visible on every tick.
		/// </summary>
		private void timer_SyncAnimation_PC2SIM_Tick(System.Object sender, System.EventArgs e)
		{
			//Start of body
			if (0==iIndex_PC2SIM)
			{
				iIndex_PC2SIM=iIndex_PC2SIM+1;
				if (null != Image_Sync_PC2SIM_1)
				{
					this.pictureBox_Sync.Image=Image_Sync_PC2SIM_1;
				}				
			}
			else if (1==iIndex_PC2SIM)
			{
				iIndex_PC2SIM=iIndex_PC2SIM+1;
				if (null != Image_Sync_PC2SIM_2)
				{
					this.pictureBox_Sync.Image=Image_Sync_PC2SIM_2;
				}
			}
			else if (2==iIndex_PC2SIM)
			{
				iIndex_PC2SIM=0;
				if (null != Image_Sync_PC2SIM_3)
				{
					this.pictureBox_Sync.Image=Image_Sync_PC2SIM_3;
				}
			}

			this.pictureBox_Sync.Visible=true;
			return;
			//End of body
		}

		/// <summary>
		/// The same three-frame cycle for SIM-to-PC, with its own counter, so the two animations
		/// keep separate positions.
		/// </summary>
		private void timer_SyncAnimation_SIM2PC_Tick(System.Object sender, System.EventArgs e)
		{
			//Start of body
			if (0 == iIndex_SIM2PC)
			{
				iIndex_SIM2PC=iIndex_SIM2PC+1;
				if (null != Image_Sync_SIM2PC_1)
				{
					this.pictureBox_Sync.Image=Image_Sync_SIM2PC_1;
				}
			}
			else if (1==iIndex_SIM2PC)
			{
				iIndex_SIM2PC=iIndex_SIM2PC+1;
				if (null != Image_Sync_SIM2PC_2)
				{
					this.pictureBox_Sync.Image=Image_Sync_SIM2PC_2;
				}
			}
			else if (2==iIndex_SIM2PC)
			{
				iIndex_SIM2PC=0;
				if (null != Image_Sync_SIM2PC_3)
				{
					this.pictureBox_Sync.Image=Image_Sync_SIM2PC_3;
				}
			}

			this.pictureBox_Sync.Visible=true;
			return;
			//End of body
		}

		/// <summary>
		/// Turns all seven action buttons off; called at construction and at the start of each
		/// copy.
		/// </summary>
		private void UI_PhoneBookSync_START()
		{
			//Start of body
			this.button_PC2SIM.Enabled=false;
			this.button_SIM2PC.Enabled=false;

			this.button_SIM_New.Enabled=false;
			this.button_SIM_Delete.Enabled=false;
			this.button_SIM_Edit.Enabled=false;
			this.button_PC_Edit.Enabled=false;
			this.button_PC_Refresh.Enabled=false;

			return;
			//End of body
		}

		/// <summary>
		/// Turns back on only the buttons that need no selection; the selection handlers decide the
		/// rest.
		/// </summary>
		private void UI_PhoneBookSync_END()
		{
			//Start of body
			this.button_PC2SIM.Enabled=false;			
			this.button_SIM2PC.Enabled=false;

			this.button_SIM_New.Enabled=true;
			this.button_SIM_Delete.Enabled=false;
			this.button_SIM_Edit.Enabled=false;
			this.button_PC_Edit.Enabled=true;
			this.button_PC_Refresh.Enabled=true;

			return;
			//End of body
		}

		/// <summary>
		/// Ends the double-click window: a click after this tick counts as a first click again.
		/// </summary>
		private void timer_Reset_Tick(System.Object sender, System.EventArgs e)
		{
			//Start of body
			this.countClick=0;
			this.timer_Reset.Stop();

			return;
			//End of body
		}
	}
}
