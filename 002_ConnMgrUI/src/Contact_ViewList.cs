/*
 * Shows the SIM card phonebook as a checked list and deletes ticked entries from it. A one-second
 * timer polls Module1.bSIMPhoneBookReady and fills the list once the phonebook is ready. Each row
 * holds a check box, name, number and the entry's SIM index; the index is what deletion uses.
 * Delete runs on its own thread with the list disabled, then re-lists the SIM card on the UI
 * thread through BeginInvoke. The header check box ticks or clears every row. The row click
 * handler enables Delete while any row is ticked and the list is not being rebuilt. bFormRunning,
 * cleared on closing, stops both the polling and the re-listing.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using LunarCBLComponents.Controls;

namespace ConnMgrUI
{
	public partial class Contact_ViewList : System.Windows.Forms.Form
	{
		/// <summary>
		/// Cleared in Contact_ViewList_FormClosing; while false, timer_CheckSIM_Tick does not
		/// restart the timer and DeleteSIM does not re-list.
		/// </summary>
		private bool bFormRunning;

		/// <summary>
		/// True only while ListContacts rebuilds the rows, so a click during that time cannot
		/// enable Delete.
		/// </summary>
		private bool bContactInitializing;

		private int iIn_SrcType;

		private System.String szIn_SourceName;

		private Thread tThread_DelSIM;

		private System.Windows.Forms.PictureBox pictureBox_Banner;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer timer_SendEventToTray;
		private System.Windows.Forms.Button button_DeleteSIM;
		private System.Windows.Forms.Timer timer_Action;
		private System.Windows.Forms.Label label_SIMSize;
		/// <summary>
		/// Used as a one-shot poll: each tick stops it, and it is restarted only while the
		/// phonebook is not ready.
		/// </summary>
		private System.Windows.Forms.Timer timer_CheckSIM;

		/// <summary>
		/// Lists the SIM card's entries (check, name, number, SIM index) once its phonebook is ready.
		/// </summary>
		public Contact_ViewList(int iSrcType)
		{
			InitializeComponent();
			resources_Contact_ViewList = new System.Resources.ResourceManager(typeof(Contact_ViewList));
			iIn_SrcType = iSrcType;
			this.Text = resources_Contact_ViewList.GetString("Title");
			lunarCBList_Contacts.Columns[1].Text = resources_Contact_ViewList.GetString("Column_Name");
			lunarCBList_Contacts.Columns[2].Text = resources_Contact_ViewList.GetString("Column_Number");
			button_DeleteSIM.Text = resources_Contact_ViewList.GetString("button_DeleteSIM");
			// The list is laid out over the size label; the label is brought up so the size shows.
			label_SIMSize.BringToFront();
			bFormRunning = true;
			timer_CheckSIM.Start();
		}

		private void ListContacts()
		{
			bContactInitializing = true;
			// Delete and the header check box are reset because every row is about to be replaced
			// unticked.
			button_DeleteSIM.Enabled = false;
			lunarCBList_Contacts.Columns[0].Checked = false;
			lunarCBList_Contacts.Items.Clear();
			foreach (LibSyncMgrLib.SIMPhonebookEntry entry in Module1.Device.ReadSIMPhonebook())
			{
				// The SIM index is passed in the szGUID slot and stored as text in the fourth
				// sub-item, where DeleteSIM reads it back.
				AddItemToList(entry.Name, entry.Number, entry.Index.ToString());
			}
			// The format gets the used count from Module1.iSIMPhoneBookUsed, not from the rows
			// just read, as argument 0 and the capacity as argument 1.
			label_SIMSize.Text = String.Format(resources_Contact_ViewList.GetString("label_SIMSize"), Module1.iSIMPhoneBookUsed, Module1.Device.SIMPhonebookCapacity());
			// Re-enables the list that button_DeleteSIM_Click disabled before deleting.
			lunarCBList_Contacts.Enabled = true;
			bContactInitializing = false;
		}

		/// <summary>
		/// Delete is enabled while at least one row is checked and the list is not being filled.
		/// </summary>
		private void lunarCBList_Contacts_Click(object sender, System.EventArgs e)
		{
			bool bChecked = false;
			// Stops at the first ticked row; one is enough to enable Delete.
			for (int check_index = 0; check_index < lunarCBList_Contacts.Items.Count; check_index++)
			{
				if (lunarCBList_Contacts.Items[check_index].SubItems[0].Checked == true)
				{
					bChecked = true;
					break;
				}
			}
			button_DeleteSIM.Enabled = bChecked && !bContactInitializing;
		}

		/// <summary>
		/// Runs on tThread_DelSIM: deletes the checked entries from the SIM card by their index,
		/// then lists the SIM card again.
		/// </summary>
		private void DeleteSIM()
		{
			// Walks every row and deletes each ticked one by the index parsed from its fourth
			// sub-item; int.Parse throws if that text is not a whole number.
			for (int check_index = 0; check_index < lunarCBList_Contacts.Items.Count; check_index++)
			{
				if (lunarCBList_Contacts.Items[check_index].SubItems[0].Checked == true)
					Module1.Device.DeleteSIMPhonebookEntry(int.Parse(lunarCBList_Contacts.Items[check_index].SubItems[3].Text));
			}
			// The refresh is posted to the UI thread, and only while the form is still open.
			if (bFormRunning == true)
				BeginInvoke(new MethodInvoker(ListContacts));
		}

		/// <summary>Nothing in the program starts this timer and no tray window takes its events; a tick only stops it.</summary>
		private void timer_SendEventToTray_Tick(object sender, System.EventArgs e)
		{
			timer_SendEventToTray.Stop();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			LunarCBLComponents.Controls.GLColumn glColumn1 = new LunarCBLComponents.Controls.GLColumn();
			LunarCBLComponents.Controls.GLColumn glColumn2 = new LunarCBLComponents.Controls.GLColumn();
			LunarCBLComponents.Controls.GLColumn glColumn3 = new LunarCBLComponents.Controls.GLColumn();
			this.lunarCBList_Contacts = new LunarCBLComponents.Controls.LunarCBList();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.button_DeleteSIM = new System.Windows.Forms.Button();
			this.timer_Action = new System.Windows.Forms.Timer(this.components);
			this.label_SIMSize = new System.Windows.Forms.Label();
			this.timer_CheckSIM = new System.Windows.Forms.Timer(this.components);
			this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.timer_SendEventToTray = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).BeginInit();
			this.SuspendLayout();
			// 
			// lunarCBList_Contacts
			// 
			this.lunarCBList_Contacts.AllowColumnResize = true;
			this.lunarCBList_Contacts.AllowMultiselect = false;
			this.lunarCBList_Contacts.AlternateBackground = System.Drawing.Color.DarkGreen;
			this.lunarCBList_Contacts.AlternatingColors = false;
			this.lunarCBList_Contacts.AutoHeight = false;
			this.lunarCBList_Contacts.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lunarCBList_Contacts.BackgroundStretchToFit = true;
			glColumn1.ActivatedEmbeddedType = LunarCBLComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn1.CheckBoxes = true;
			glColumn1.Checked = false;
			glColumn1.ColumnHeaderCheckBox = true;
			glColumn1.ImageIndex = -1;
			glColumn1.Name = "Column1";
			glColumn1.NumericSort = false;
			glColumn1.Text = "";
			glColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			glColumn1.Width = 30;
			glColumn2.ActivatedEmbeddedType = LunarCBLComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn2.CheckBoxes = false;
			glColumn2.Checked = false;
			glColumn2.ColumnHeaderCheckBox = false;
			glColumn2.ImageIndex = -1;
			glColumn2.Name = "Column2";
			glColumn2.NumericSort = false;
			glColumn2.Text = "Column";
			glColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn2.Width = 219;
			glColumn3.ActivatedEmbeddedType = LunarCBLComponents.Controls.GLActivatedEmbeddedTypes.None;
			glColumn3.CheckBoxes = false;
			glColumn3.Checked = false;
			glColumn3.ColumnHeaderCheckBox = false;
			glColumn3.ImageIndex = -1;
			glColumn3.Name = "Column3";
			glColumn3.NumericSort = false;
			glColumn3.Text = "Column";
			glColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			glColumn3.Width = 239;
			this.lunarCBList_Contacts.Columns.AddRange(new LunarCBLComponents.Controls.GLColumn[] {glColumn1, glColumn2, 
				glColumn3});
			this.lunarCBList_Contacts.ControlStyle = LunarCBLComponents.Controls.GLControlStyles.Flat;
			this.lunarCBList_Contacts.FullRowSelect = true;
			this.lunarCBList_Contacts.GridColor = System.Drawing.Color.LightGray;
			this.lunarCBList_Contacts.GridLines = LunarCBLComponents.Controls.GLGridLines.None;
			this.lunarCBList_Contacts.GridLineStyle = LunarCBLComponents.Controls.GLGridLineStyles.Horizontal;
			this.lunarCBList_Contacts.GridTypes = LunarCBLComponents.Controls.GLGridTypes.Row;
			this.lunarCBList_Contacts.HeaderHeight = 20;
			this.lunarCBList_Contacts.HeaderVisible = true;
			this.lunarCBList_Contacts.HeaderWordWrap = false;
			this.lunarCBList_Contacts.HotColumnTracking = false;
			this.lunarCBList_Contacts.HotItemTracking = false;
			this.lunarCBList_Contacts.HotTrackingColor = System.Drawing.Color.LightGray;
			this.lunarCBList_Contacts.HoverEvents = false;
			this.lunarCBList_Contacts.HoverTime = 1;
			this.lunarCBList_Contacts.ImageList = this.imageList1;
			this.lunarCBList_Contacts.ItemHeight = 20;
			this.lunarCBList_Contacts.ItemWordWrap = false;
			this.lunarCBList_Contacts.Location = new System.Drawing.Point(9, 60);
			this.lunarCBList_Contacts.Name = "lunarCBList_Contacts";
			this.lunarCBList_Contacts.Selectable = true;
			this.lunarCBList_Contacts.SelectedTextColor = System.Drawing.Color.Black;
			this.lunarCBList_Contacts.SelectionColor = System.Drawing.Color.FromArgb(187, 233, 254);
			this.lunarCBList_Contacts.ShowBorder = true;
			this.lunarCBList_Contacts.ShowFocusRect = false;
			this.lunarCBList_Contacts.Size = new System.Drawing.Size(488, 223);
			this.lunarCBList_Contacts.SortType = LunarCBLComponents.Controls.SortTypes.None;
			this.lunarCBList_Contacts.SuperFlatHeaderColor = System.Drawing.Color.White;
			this.lunarCBList_Contacts.TabIndex = 8;
			this.lunarCBList_Contacts.Text = "lunarCBList_List";
			this.lunarCBList_Contacts.ColumnClickedEvent += new LunarCBLComponents.Controls.LunarCBList.ClickedEventHandler(this.lunarCBList_Contacts_ColumnClickedEvent);
			this.lunarCBList_Contacts.Click += new System.EventHandler(this.lunarCBList_Contacts_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// button_DeleteSIM
			// 
			this.button_DeleteSIM.Enabled = false;
			this.button_DeleteSIM.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_DeleteSIM.Location = new System.Drawing.Point(375, 326);
			this.button_DeleteSIM.Name = "button_DeleteSIM";
			this.button_DeleteSIM.Size = new System.Drawing.Size(118, 24);
			this.button_DeleteSIM.TabIndex = 11;
			this.button_DeleteSIM.Click += new System.EventHandler(this.button_DeleteSIM_Click);
			// 
			// pictureBox_Banner
			// 
			this.pictureBox_Banner.Location = new System.Drawing.Point(0, 0);
			this.pictureBox_Banner.Name = "pictureBox_Banner";
			this.pictureBox_Banner.Size = new System.Drawing.Size(506, 50);
			this.pictureBox_Banner.TabIndex = 14;
			this.pictureBox_Banner.TabStop = false;
			// 
			// label_SIMSize
			// 
			this.label_SIMSize.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 
				((byte)(0)));
			this.label_SIMSize.Location = new System.Drawing.Point(9, 263);
			this.label_SIMSize.Name = "label_SIMSize";
			this.label_SIMSize.Size = new System.Drawing.Size(488, 20);
			this.label_SIMSize.TabIndex = 13;
			this.label_SIMSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// timer_CheckSIM
			// 
			this.timer_CheckSIM.Interval = 1000;
			this.timer_CheckSIM.Tick += new System.EventHandler(this.timer_CheckSIM_Tick);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(168, 168, 168);
			this.label2.Location = new System.Drawing.Point(0, 300);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(506, 1);
			this.label2.TabIndex = 39;
			// 
			// timer_SendEventToTray
			// 
			this.timer_SendEventToTray.Interval = 1000;
			this.timer_SendEventToTray.Tick += new System.EventHandler(this.timer_SendEventToTray_Tick);
			// 
			// Contact_ViewList
			// 
			this.ClientSize = new System.Drawing.Size(506, 360);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBox_Banner);
			this.Controls.Add(this.lunarCBList_Contacts);
			this.Controls.Add(this.button_DeleteSIM);
			this.Controls.Add(this.label_SIMSize);
			this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 
				((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Contact_ViewList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Contact_ViewList";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Contact_ViewList_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public System.Resources.ResourceManager resources_Contact_ViewList;

		private LunarCBLComponents.Controls.LunarCBList lunarCBList_Contacts;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;

		private void timer_CheckSIM_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped first so no further ticks arrive while the list is filled; once
			// the phonebook is ready, polling ends for good.
			timer_CheckSIM.Stop();

			if (Module1.bSIMPhoneBookReady == true)
			{
				ListContacts();
			}
			else
			if (bFormRunning == true)
			{
				timer_CheckSIM.Start();
			}
		}

		/// <summary>
		/// Builds one unticked row whose sub-items are, in order, the check box, name, number and
		/// the value passed as szGUID; the other methods rely on these positions.
		/// </summary>
		private void AddItemToList(System.String szName, System.String szPhoneNumber, System.String szGUID)
		{
			LunarCBLComponents.Controls.LCBLItem LCBLItem_Row = new LunarCBLComponents.Controls.LCBLItem();
			LunarCBLComponents.Controls.LCBLSubItem LCBLSubItem_Check = new LunarCBLComponents.Controls.LCBLSubItem();
			LunarCBLComponents.Controls.LCBLSubItem LCBLSubItem_Name = new LunarCBLComponents.Controls.LCBLSubItem();
			LunarCBLComponents.Controls.LCBLSubItem LCBLSubItem_Number = new LunarCBLComponents.Controls.LCBLSubItem();
			LunarCBLComponents.Controls.LCBLSubItem LCBLSubItem_GUID = new LunarCBLComponents.Controls.LCBLSubItem();

			// 
			// LCBLItem_Row
			// 
			LCBLItem_Row.BackColor = System.Drawing.Color.White;
			LCBLItem_Row.ForeColor = System.Drawing.Color.Black;
			LCBLItem_Row.RowBorderColor = System.Drawing.Color.Black;
			LCBLItem_Row.RowBorderSize = 0;
			// 
			// LCBLSubItem_Check
			// 
			LCBLSubItem_Check.BackColor = System.Drawing.Color.Empty;
			LCBLSubItem_Check.Checked = false;
			LCBLSubItem_Check.ForceText = false;
			LCBLSubItem_Check.ForeColor = System.Drawing.Color.Black;
			LCBLSubItem_Check.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			LCBLSubItem_Check.ImageIndex = -1;
			LCBLSubItem_Check.Text = "";
			// 
			// LCBLSubItem_Name
			// 
			LCBLSubItem_Name.BackColor = System.Drawing.Color.Empty;
			LCBLSubItem_Name.Checked = false;
			LCBLSubItem_Name.ForceText = false;
			LCBLSubItem_Name.ForeColor = System.Drawing.Color.Black;
			LCBLSubItem_Name.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			LCBLSubItem_Name.ImageIndex = -1;
			LCBLSubItem_Name.Text = szName;
			// 
			// LCBLSubItem_Number
			// 
			LCBLSubItem_Number.BackColor = System.Drawing.Color.Empty;
			LCBLSubItem_Number.Checked = false;
			LCBLSubItem_Number.ForceText = false;
			LCBLSubItem_Number.ForeColor = System.Drawing.Color.Black;
			LCBLSubItem_Number.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			LCBLSubItem_Number.ImageIndex = -1;
			LCBLSubItem_Number.Text = szPhoneNumber;
			// 
			// LCBLSubItem_GUID
			// 
			LCBLSubItem_GUID.BackColor = System.Drawing.Color.Empty;
			LCBLSubItem_GUID.Checked = false;
			LCBLSubItem_GUID.ForceText = false;
			LCBLSubItem_GUID.ForeColor = System.Drawing.Color.Black;
			LCBLSubItem_GUID.ImageAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			LCBLSubItem_GUID.ImageIndex = -1;
			LCBLSubItem_GUID.Text = szGUID;
			// 
			// lunarCBList_Contacts
			LCBLItem_Row.SubItems.AddRange(new LunarCBLComponents.Controls.LCBLSubItem[] {LCBLSubItem_Check, LCBLSubItem_Name, LCBLSubItem_Number, LCBLSubItem_GUID});
			LCBLItem_Row.Text = "";

			this.lunarCBList_Contacts.Items.AddRange(new LunarCBLComponents.Controls.LCBLItem[] {LCBLItem_Row});
			// The list is repainted after each row, so a full SIM card triggers one repaint per
			// entry.
			lunarCBList_Contacts.Refresh();
		}

		private void Contact_ViewList_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			bFormRunning = false;
		}

		private void button_DeleteSIM_Click(object sender, System.EventArgs e)
		{
			// The list is disabled while DeleteSIM reads the tick boxes, and stays disabled until
			// ListContacts finishes.
			button_DeleteSIM.Enabled = false;
			lunarCBList_Contacts.Enabled = false;

			tThread_DelSIM = new Thread(new ThreadStart(this.DeleteSIM));
			tThread_DelSIM.Start();
		}

		private void lunarCBList_Contacts_ColumnClickedEvent(object source, LunarCBLComponents.Controls.ClickEventArgs e)
		{

			// Only the check-box column reacts. Its header state decides the action: ticked clears
			// every row, unticked ticks every row, and Delete follows the new state.
			if (0 == e.ColumnIndex)
			{
				int iItems = lunarCBList_Contacts.Items.Count;

				if (lunarCBList_Contacts.Columns[0].Checked == true)
				{
					for (int check_index = 0; check_index < iItems; check_index++)
						lunarCBList_Contacts.Items[check_index].SubItems[0].Checked = false;
					lunarCBList_Contacts.Columns[0].Checked = false;
					button_DeleteSIM.Enabled = false;
				}
				else
				{
					for (int check_index = 0; check_index < iItems; check_index++)
						lunarCBList_Contacts.Items[check_index].SubItems[0].Checked = true;

					lunarCBList_Contacts.Columns[0].Checked = true;
					// Delete is enabled here without checking the row count, so an empty list
					// still enables it.
					button_DeleteSIM.Enabled = true;
				}
			}
		}
	}
}
