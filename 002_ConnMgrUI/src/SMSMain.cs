/*
 * Runs the SMS window. Four tab labels switch between a compose panel and one shared list panel
 * that shows the inbox, outbox or drafts held by PCStore, filtered by the search box. SwitchPanel
 * sets pCurrentPanel and selectDB, then ListMessages fills listView_Inbox from Module1.GetAllSms
 * and keeps each PCStore.Sms in its item's Tag for the detail view and the Reply, Forward and
 * Delete handlers. Two one-second timers poll Module1: one relists once the SIM's SMS storage is
 * ready, the other swaps numbers for phonebook names. Sending runs the SMS_Sending dialog; saving
 * or closing keeps the text as a draft in place of the draft being edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace ConnMgrUI
{
	public partial class SMSMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Panel shown now, 1 to 4 as in SwitchPanel; the SIM-ready timer relists only when it is
		/// not 1.
		/// </summary>
		private int pCurrentPanel = 1;
		/// <summary>
		/// PCStore box that the list panel filters on, set by SwitchPanel and compared with each
		/// message's SrcDB in ListMessages.
		/// </summary>
		private int selectDB = 0;
		/// <summary>
		/// True while SelectName has a whole "Name &lt;number&gt;" entry selected, so that the next
		/// Left key first collapses the selection.
		/// </summary>
		private bool bSelect = false;
		/// <summary>
		/// Passed by ref to Module1's search-hint helpers, which set it; while it is true the
		/// search box's TextChanged does not relist, and GetSearchKey is told the text is the hint.
		/// </summary>
		private bool bSearchContentEmpty = true;
		/// <summary>
		/// Set when closing starts, so that a late SIM-ready tick does not relist a closing form.
		/// </summary>
		private bool bSMSMainClosing = false;
		/// <summary>
		/// Timestamp of the draft opened for editing, set by Reply_Click in the drafts box; saving
		/// or sending deletes the draft with this timestamp before storing the new text.
		/// </summary>
		private string szSMS_NewID = "";
		private System.Drawing.Image Image_Forward = null;
		private System.Drawing.Image Image_Send = null;
		private System.Drawing.Image Image_Edit = null;
		private System.Drawing.Image Image_Reply = null;
		private System.Drawing.Image Image_TAB_N = null;
		private System.Drawing.Image Image_TAB_P = null;
		/// <summary>
		/// Runtime string table for this form; every caption, column header and format string below
		/// is read from it by key.
		/// </summary>
		private System.Resources.ResourceManager resources_SMSMain = new System.Resources.ResourceManager(typeof(ConnMgrUI.SMSMain));
		private System.Windows.Forms.Label button_NewMessage;
		private System.Windows.Forms.Label button_Inbox;
		private System.Windows.Forms.Label button_Outbox;
		private System.Windows.Forms.Label button_Draft;
		private System.Windows.Forms.Label button_NewMsg_Send;
		private System.Windows.Forms.Label button_NewMsg_To;
		private System.Windows.Forms.Label button_NewMsg_SaveDraft;
		private System.Windows.Forms.Label button_NewMsg_Clear;
		private System.Windows.Forms.Label button_Inbox_Reply;
		private System.Windows.Forms.Label button_Inbox_Forward;
		private System.Windows.Forms.Label button_Inbox_Delete;
		private System.Windows.Forms.Label label_TestLen;
		private System.Windows.Forms.Label label_Button_1;
		private System.Windows.Forms.Label label_Button_2;
		private System.Windows.Forms.Label label_Button_3;
		private System.Windows.Forms.Panel panel_NewMessage;
		private System.Windows.Forms.Panel panel_Inbox;
		private System.Windows.Forms.Timer timer_SIMSMSReady;
		private System.Windows.Forms.Timer timer_UpdateContactName;
		private System.Windows.Forms.TextBox textBox_NewMsg_To;
		private System.Windows.Forms.TextBox textBox_NewMsg_Content;
		private System.Windows.Forms.TextBox textBox_Inbox_Search;
		private System.Windows.Forms.TextBox textBox_Inbox_Content;
		private System.Windows.Forms.Button button_Inbox_Search;
		private System.Windows.Forms.ListView listView_Inbox;
		private System.Windows.Forms.ColumnHeader columnHeader_Inbox_Contact;
		private System.Windows.Forms.ColumnHeader columnHeader_Inbox_Message;
		private System.Windows.Forms.ColumnHeader columnHeader_Inbox_ICON;
		private System.Windows.Forms.ColumnHeader columnHeader_Inbox_Date;
		private System.Windows.Forms.Label label_NewMsg_ExistDraft;
		private System.Windows.Forms.Label label_Inbox_Date_Index;
		private System.Windows.Forms.Label label_Inbox_From_Index;
		private System.Windows.Forms.Label label_Inbox_From;
		private System.Windows.Forms.Label label_Inbox_Date;
		private System.Windows.Forms.PictureBox pictureBox_Banner;
		private System.Windows.Forms.PictureBox pictureBox_Info;
		private System.Windows.Forms.Label label_Line;
		private System.Windows.Forms.Label label_Info;
		private System.Windows.Forms.Label label_Storage;
		private System.Windows.Forms.Label label_BG;
		private System.Windows.Forms.Label label_Line2;
		private System.Windows.Forms.Label label_BG1;
		private System.Windows.Forms.ImageList imageList_ICON;

		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The older SMS window: a new message, and the inbox, outbox and drafts of the PC store
		/// and the SIM. It opens on a new message and lists the SIM's messages once they are ready.
		/// </summary>
		public SMSMain()
		{
			// Every caption in the designer code is empty; the loop below fills them at runtime.
			InitializeComponent();
			// Each label's Name doubles as its resource key, so renaming a control also means
			// renaming its resource string.
			foreach( Label label in new Label[] { button_NewMessage, button_Inbox, button_Outbox, button_Draft, button_NewMsg_Send, button_NewMsg_To,
				button_NewMsg_SaveDraft, button_NewMsg_Clear, label_NewMsg_ExistDraft, button_Inbox_Forward, button_Inbox_Delete, label_Inbox_Date_Index } )
			{
				label.Text = resources_SMSMain.GetString( label.Name );
			}
			this.Text = resources_SMSMain.GetString( "Title" );
			// The hidden auto-size label takes the To caption so that SMSMain_Load can size the To
			// button from its width.
			label_TestLen.Text = button_NewMsg_To.Text;
			columnHeader_Inbox_Contact.Text = resources_SMSMain.GetString( "columnHeader_Inbox_Contact" );
			columnHeader_Inbox_Message.Text = resources_SMSMain.GetString( "columnHeader_Inbox_Message" );
			columnHeader_Inbox_Date.Text = resources_SMSMain.GetString( "columnHeader_Inbox_Date" );
			// Puts the hint text in the search box and sets bSearchContentEmpty to match.
			Module1.ShowSearchHint( textBox_Inbox_Search, ref bSearchContentEmpty, resources_SMSMain.GetString( "Search" ) );
			// Opens on the compose panel, which lists nothing; ShowInfo then shows the letter
			// count of the empty message.
			SwitchPanel( 1 );
			ShowInfo();
			// The SIM messages are listed only after timer_SIMSMSReady_Tick sees the storage
			// ready.
			timer_SIMSMSReady.Start();
		}

		/// <summary>
		/// Disposes the designer's component container, which owns the two timers and the image
		/// list.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Lays out the form with empty captions. Both panels sit at (9,116) with the same size, so
		/// only their Visible flags decide which shows, and panel_Inbox starts hidden. The three
		/// send buttons and the three list buttons start disabled until the TextChanged and
		/// selection handlers enable them. Each timer ticks every 1000 ms, and the list's small
		/// icons come from imageList_ICON, indexed as IconOf returns.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSMain));
			this.panel_NewMessage = new System.Windows.Forms.Panel();
			this.label_Button_3 = new System.Windows.Forms.Label();
			this.label_Button_2 = new System.Windows.Forms.Label();
			this.label_Button_1 = new System.Windows.Forms.Label();
			this.label_TestLen = new System.Windows.Forms.Label();
			this.button_NewMsg_Clear = new System.Windows.Forms.Label();
			this.button_NewMsg_SaveDraft = new System.Windows.Forms.Label();
			this.button_NewMsg_Send = new System.Windows.Forms.Label();
			this.button_NewMsg_To = new System.Windows.Forms.Label();
			this.label_NewMsg_ExistDraft = new System.Windows.Forms.Label();
			this.textBox_NewMsg_To = new System.Windows.Forms.TextBox();
			this.textBox_NewMsg_Content = new System.Windows.Forms.TextBox();
			this.label_BG1 = new System.Windows.Forms.Label();
			this.panel_Inbox = new System.Windows.Forms.Panel();
			this.textBox_Inbox_Content = new System.Windows.Forms.TextBox();
			this.button_Inbox_Delete = new System.Windows.Forms.Label();
			this.button_Inbox_Forward = new System.Windows.Forms.Label();
			this.button_Inbox_Reply = new System.Windows.Forms.Label();
			this.label_Inbox_Date = new System.Windows.Forms.Label();
			this.label_Inbox_From = new System.Windows.Forms.Label();
			this.label_Inbox_Date_Index = new System.Windows.Forms.Label();
			this.label_Inbox_From_Index = new System.Windows.Forms.Label();
			this.button_Inbox_Search = new System.Windows.Forms.Button();
			this.textBox_Inbox_Search = new System.Windows.Forms.TextBox();
			this.listView_Inbox = new System.Windows.Forms.ListView();
			this.columnHeader_Inbox_ICON = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Inbox_Contact = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Inbox_Message = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Inbox_Date = new System.Windows.Forms.ColumnHeader();
			this.imageList_ICON = new System.Windows.Forms.ImageList(this.components);
			this.label_BG = new System.Windows.Forms.Label();
			this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
			this.pictureBox_Info = new System.Windows.Forms.PictureBox();
			this.label_Line = new System.Windows.Forms.Label();
			this.label_Info = new System.Windows.Forms.Label();
			this.label_Storage = new System.Windows.Forms.Label();
			this.label_Line2 = new System.Windows.Forms.Label();
			this.timer_UpdateContactName = new System.Windows.Forms.Timer(this.components);
			this.button_NewMessage = new System.Windows.Forms.Label();
			this.button_Inbox = new System.Windows.Forms.Label();
			this.button_Outbox = new System.Windows.Forms.Label();
			this.button_Draft = new System.Windows.Forms.Label();
			this.timer_SIMSMSReady = new System.Windows.Forms.Timer(this.components);
			this.panel_NewMessage.SuspendLayout();
			this.panel_Inbox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Info)).BeginInit();
			this.SuspendLayout();
			// 
			// panel_NewMessage
			// 
			this.panel_NewMessage.BackColor = System.Drawing.Color.White;
			this.panel_NewMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_NewMessage.Controls.Add(this.label_Button_3);
			this.panel_NewMessage.Controls.Add(this.label_Button_2);
			this.panel_NewMessage.Controls.Add(this.label_Button_1);
			this.panel_NewMessage.Controls.Add(this.label_TestLen);
			this.panel_NewMessage.Controls.Add(this.button_NewMsg_Clear);
			this.panel_NewMessage.Controls.Add(this.button_NewMsg_SaveDraft);
			this.panel_NewMessage.Controls.Add(this.button_NewMsg_Send);
			this.panel_NewMessage.Controls.Add(this.button_NewMsg_To);
			this.panel_NewMessage.Controls.Add(this.label_NewMsg_ExistDraft);
			this.panel_NewMessage.Controls.Add(this.textBox_NewMsg_To);
			this.panel_NewMessage.Controls.Add(this.textBox_NewMsg_Content);
			this.panel_NewMessage.Controls.Add(this.label_BG1);
			this.panel_NewMessage.Location = new System.Drawing.Point(9, 116);
			this.panel_NewMessage.Name = "panel_NewMessage";
			this.panel_NewMessage.Size = new System.Drawing.Size(636, 327);
			this.panel_NewMessage.TabIndex = 6;
			// 
			// label_Button_3
			// 
			this.label_Button_3.AutoSize = true;
			this.label_Button_3.Location = new System.Drawing.Point(504, 40);
			this.label_Button_3.Name = "label_Button_3";
			this.label_Button_3.Size = new System.Drawing.Size(0, 19);
			this.label_Button_3.TabIndex = 16;
			this.label_Button_3.Visible = false;
			// 
			// label_Button_2
			// 
			this.label_Button_2.AutoSize = true;
			this.label_Button_2.Location = new System.Drawing.Point(456, 40);
			this.label_Button_2.Name = "label_Button_2";
			this.label_Button_2.Size = new System.Drawing.Size(0, 19);
			this.label_Button_2.TabIndex = 15;
			this.label_Button_2.Visible = false;
			// 
			// label_Button_1
			// 
			this.label_Button_1.AutoSize = true;
			this.label_Button_1.Location = new System.Drawing.Point(408, 40);
			this.label_Button_1.Name = "label_Button_1";
			this.label_Button_1.Size = new System.Drawing.Size(0, 19);
			this.label_Button_1.TabIndex = 14;
			this.label_Button_1.Visible = false;
			// 
			// label_TestLen
			// 
			this.label_TestLen.AutoSize = true;
			this.label_TestLen.Location = new System.Drawing.Point(504, 40);
			this.label_TestLen.Name = "label_TestLen";
			this.label_TestLen.Size = new System.Drawing.Size(0, 19);
			this.label_TestLen.TabIndex = 13;
			this.label_TestLen.Visible = false;
			// 
			// button_NewMsg_Clear
			// 
			this.button_NewMsg_Clear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.button_NewMsg_Clear.Enabled = false;
			this.button_NewMsg_Clear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_NewMsg_Clear.Location = new System.Drawing.Point(258, 4);
			this.button_NewMsg_Clear.Name = "button_NewMsg_Clear";
			this.button_NewMsg_Clear.Size = new System.Drawing.Size(120, 25);
			this.button_NewMsg_Clear.TabIndex = 12;
			this.button_NewMsg_Clear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_NewMsg_Clear.MouseLeave += new System.EventHandler(this.button_NewMsg_Clear_MouseLeave);
			this.button_NewMsg_Clear.Click += new System.EventHandler(this.button_NewMsg_Clear_Click);
			this.button_NewMsg_Clear.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_NewMsg_Clear_MouseDown);
			this.button_NewMsg_Clear.MouseEnter += new System.EventHandler(this.button_NewMsg_Clear_MouseEnter);
			// 
			// button_NewMsg_SaveDraft
			// 
			this.button_NewMsg_SaveDraft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.button_NewMsg_SaveDraft.Enabled = false;
			this.button_NewMsg_SaveDraft.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_NewMsg_SaveDraft.Location = new System.Drawing.Point(134, 4);
			this.button_NewMsg_SaveDraft.Name = "button_NewMsg_SaveDraft";
			this.button_NewMsg_SaveDraft.Size = new System.Drawing.Size(120, 25);
			this.button_NewMsg_SaveDraft.TabIndex = 11;
			this.button_NewMsg_SaveDraft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_NewMsg_SaveDraft.MouseLeave += new System.EventHandler(this.button_NewMsg_SaveDraft_MouseLeave);
			this.button_NewMsg_SaveDraft.Click += new System.EventHandler(this.button_NewMsg_SaveDraft_Click);
			this.button_NewMsg_SaveDraft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_NewMsg_SaveDraft_MouseDown);
			this.button_NewMsg_SaveDraft.MouseEnter += new System.EventHandler(this.button_NewMsg_SaveDraft_MouseEnter);
			// 
			// button_NewMsg_Send
			// 
			this.button_NewMsg_Send.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.button_NewMsg_Send.Enabled = false;
			this.button_NewMsg_Send.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_NewMsg_Send.Location = new System.Drawing.Point(6, 4);
			this.button_NewMsg_Send.Name = "button_NewMsg_Send";
			this.button_NewMsg_Send.Size = new System.Drawing.Size(120, 25);
			this.button_NewMsg_Send.TabIndex = 10;
			this.button_NewMsg_Send.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_NewMsg_Send.MouseLeave += new System.EventHandler(this.button_NewMsg_Send_MouseLeave);
			this.button_NewMsg_Send.Click += new System.EventHandler(this.button_NewMsg_Send_Click);
			this.button_NewMsg_Send.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_NewMsg_Send_MouseDown);
			this.button_NewMsg_Send.MouseEnter += new System.EventHandler(this.button_NewMsg_Send_MouseEnter);
			// 
			// button_NewMsg_To
			// 
			this.button_NewMsg_To.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.button_NewMsg_To.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_NewMsg_To.Location = new System.Drawing.Point(3, 35);
			this.button_NewMsg_To.Name = "button_NewMsg_To";
			this.button_NewMsg_To.Size = new System.Drawing.Size(60, 25);
			this.button_NewMsg_To.TabIndex = 9;
			this.button_NewMsg_To.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.button_NewMsg_To.MouseLeave += new System.EventHandler(this.button_NewMsg_To_MouseLeave);
			this.button_NewMsg_To.Click += new System.EventHandler(this.button_NewMsg_To_Click);
			this.button_NewMsg_To.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_NewMsg_To_MouseDown);
			this.button_NewMsg_To.MouseEnter += new System.EventHandler(this.button_NewMsg_To_MouseEnter);
			// 
			// label_NewMsg_ExistDraft
			// 
			this.label_NewMsg_ExistDraft.Location = new System.Drawing.Point(384, 7);
			this.label_NewMsg_ExistDraft.Name = "label_NewMsg_ExistDraft";
			this.label_NewMsg_ExistDraft.Size = new System.Drawing.Size(100, 20);
			this.label_NewMsg_ExistDraft.TabIndex = 7;
			this.label_NewMsg_ExistDraft.Visible = false;
			// 
			// textBox_NewMsg_To
			// 
			this.textBox_NewMsg_To.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_NewMsg_To.Location = new System.Drawing.Point(66, 35);
			this.textBox_NewMsg_To.Name = "textBox_NewMsg_To";
			this.textBox_NewMsg_To.Size = new System.Drawing.Size(300, 26);
			this.textBox_NewMsg_To.TabIndex = 5;
			this.textBox_NewMsg_To.TextChanged += new System.EventHandler(this.textBox_NewMsg_To_TextChanged);
			this.textBox_NewMsg_To.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_NewMsg_To_KeyDown);
			this.textBox_NewMsg_To.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_NewMsg_To_KeyUp);
			this.textBox_NewMsg_To.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_NewMsg_To_MouseDown);
			this.textBox_NewMsg_To.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_NewMsg_To_KeyPress);
			this.textBox_NewMsg_To.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_NewMsg_To_MouseUp);
			// 
			// textBox_NewMsg_Content
			// 
			this.textBox_NewMsg_Content.BackColor = System.Drawing.Color.White;
			this.textBox_NewMsg_Content.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_NewMsg_Content.Location = new System.Drawing.Point(0, 62);
			this.textBox_NewMsg_Content.MaxLength = 1224;
			this.textBox_NewMsg_Content.Multiline = true;
			this.textBox_NewMsg_Content.Name = "textBox_NewMsg_Content";
			this.textBox_NewMsg_Content.Size = new System.Drawing.Size(637, 264);
			this.textBox_NewMsg_Content.TabIndex = 6;
			this.textBox_NewMsg_Content.TextChanged += new System.EventHandler(this.textBox_NewMsg_Content_TextChanged);
			// 
			// label_BG1
			// 
			this.label_BG1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label_BG1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_BG1.Location = new System.Drawing.Point(1, 32);
			this.label_BG1.Name = "label_BG1";
			this.label_BG1.Size = new System.Drawing.Size(637, 31);
			this.label_BG1.TabIndex = 8;
			// 
			// panel_Inbox
			// 
			this.panel_Inbox.BackColor = System.Drawing.Color.White;
			this.panel_Inbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_Inbox.Controls.Add(this.textBox_Inbox_Content);
			this.panel_Inbox.Controls.Add(this.button_Inbox_Delete);
			this.panel_Inbox.Controls.Add(this.button_Inbox_Forward);
			this.panel_Inbox.Controls.Add(this.button_Inbox_Reply);
			this.panel_Inbox.Controls.Add(this.label_Inbox_Date);
			this.panel_Inbox.Controls.Add(this.label_Inbox_From);
			this.panel_Inbox.Controls.Add(this.label_Inbox_Date_Index);
			this.panel_Inbox.Controls.Add(this.label_Inbox_From_Index);
			this.panel_Inbox.Controls.Add(this.button_Inbox_Search);
			this.panel_Inbox.Controls.Add(this.textBox_Inbox_Search);
			this.panel_Inbox.Controls.Add(this.listView_Inbox);
			this.panel_Inbox.Controls.Add(this.label_BG);
			this.panel_Inbox.Location = new System.Drawing.Point(9, 116);
			this.panel_Inbox.Name = "panel_Inbox";
			this.panel_Inbox.Size = new System.Drawing.Size(636, 327);
			this.panel_Inbox.TabIndex = 7;
			this.panel_Inbox.Visible = false;
			// 
			// textBox_Inbox_Content
			// 
			this.textBox_Inbox_Content.BackColor = System.Drawing.Color.White;
			this.textBox_Inbox_Content.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_Inbox_Content.Location = new System.Drawing.Point(0, 214);
			this.textBox_Inbox_Content.Multiline = true;
			this.textBox_Inbox_Content.Name = "textBox_Inbox_Content";
			this.textBox_Inbox_Content.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_Inbox_Content.Size = new System.Drawing.Size(637, 113);
			this.textBox_Inbox_Content.TabIndex = 8;
			this.textBox_Inbox_Content.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Inbox_Content_KeyPress);
			// 
			// button_Inbox_Delete
			// 
			this.button_Inbox_Delete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.button_Inbox_Delete.Enabled = false;
			this.button_Inbox_Delete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Inbox_Delete.Location = new System.Drawing.Point(258, 4);
			this.button_Inbox_Delete.Name = "button_Inbox_Delete";
			this.button_Inbox_Delete.Size = new System.Drawing.Size(120, 25);
			this.button_Inbox_Delete.TabIndex = 15;
			this.button_Inbox_Delete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_Inbox_Delete.MouseLeave += new System.EventHandler(this.button_Inbox_Delete_MouseLeave);
			this.button_Inbox_Delete.Click += new System.EventHandler(this.button_Inbox_Delete_Click);
			this.button_Inbox_Delete.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Inbox_Delete_MouseDown);
			this.button_Inbox_Delete.MouseEnter += new System.EventHandler(this.button_Inbox_Delete_MouseEnter);
			// 
			// button_Inbox_Forward
			// 
			this.button_Inbox_Forward.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.button_Inbox_Forward.Enabled = false;
			this.button_Inbox_Forward.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Inbox_Forward.Location = new System.Drawing.Point(134, 4);
			this.button_Inbox_Forward.Name = "button_Inbox_Forward";
			this.button_Inbox_Forward.Size = new System.Drawing.Size(120, 25);
			this.button_Inbox_Forward.TabIndex = 14;
			this.button_Inbox_Forward.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_Inbox_Forward.MouseLeave += new System.EventHandler(this.button_Inbox_Forward_MouseLeave);
			this.button_Inbox_Forward.Click += new System.EventHandler(this.button_Inbox_Forward_Click);
			this.button_Inbox_Forward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Inbox_Forward_MouseDown);
			this.button_Inbox_Forward.MouseEnter += new System.EventHandler(this.button_Inbox_Forward_MouseEnter);
			// 
			// button_Inbox_Reply
			// 
			this.button_Inbox_Reply.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.button_Inbox_Reply.Enabled = false;
			this.button_Inbox_Reply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_Inbox_Reply.Location = new System.Drawing.Point(6, 4);
			this.button_Inbox_Reply.Name = "button_Inbox_Reply";
			this.button_Inbox_Reply.Size = new System.Drawing.Size(120, 25);
			this.button_Inbox_Reply.TabIndex = 13;
			this.button_Inbox_Reply.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_Inbox_Reply.MouseLeave += new System.EventHandler(this.button_Inbox_Reply_MouseLeave);
			this.button_Inbox_Reply.Click += new System.EventHandler(this.button_Inbox_Reply_Click);
			this.button_Inbox_Reply.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_Inbox_Reply_MouseDown);
			this.button_Inbox_Reply.MouseEnter += new System.EventHandler(this.button_Inbox_Reply_MouseEnter);
			// 
			// label_Inbox_Date
			// 
			this.label_Inbox_Date.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label_Inbox_Date.Location = new System.Drawing.Point(56, 194);
			this.label_Inbox_Date.Name = "label_Inbox_Date";
			this.label_Inbox_Date.Size = new System.Drawing.Size(450, 20);
			this.label_Inbox_Date.TabIndex = 10;
			this.label_Inbox_Date.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Inbox_From
			// 
			this.label_Inbox_From.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label_Inbox_From.Location = new System.Drawing.Point(56, 174);
			this.label_Inbox_From.Name = "label_Inbox_From";
			this.label_Inbox_From.Size = new System.Drawing.Size(450, 20);
			this.label_Inbox_From.TabIndex = 9;
			this.label_Inbox_From.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Inbox_Date_Index
			// 
			this.label_Inbox_Date_Index.AutoSize = true;
			this.label_Inbox_Date_Index.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label_Inbox_Date_Index.Location = new System.Drawing.Point(5, 196);
			this.label_Inbox_Date_Index.Name = "label_Inbox_Date_Index";
			this.label_Inbox_Date_Index.Size = new System.Drawing.Size(0, 19);
			this.label_Inbox_Date_Index.TabIndex = 7;
			this.label_Inbox_Date_Index.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Inbox_From_Index
			// 
			this.label_Inbox_From_Index.AutoSize = true;
			this.label_Inbox_From_Index.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label_Inbox_From_Index.Location = new System.Drawing.Point(5, 176);
			this.label_Inbox_From_Index.Name = "label_Inbox_From_Index";
			this.label_Inbox_From_Index.Size = new System.Drawing.Size(0, 19);
			this.label_Inbox_From_Index.TabIndex = 6;
			this.label_Inbox_From_Index.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_Inbox_Search
			// 
			this.button_Inbox_Search.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.button_Inbox_Search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_Inbox_Search.Location = new System.Drawing.Point(599, 4);
			this.button_Inbox_Search.Name = "button_Inbox_Search";
			this.button_Inbox_Search.Size = new System.Drawing.Size(31, 25);
			this.button_Inbox_Search.TabIndex = 4;
			this.button_Inbox_Search.UseVisualStyleBackColor = false;
			this.button_Inbox_Search.Click += new System.EventHandler(this.button_Inbox_Search_Click);
			// 
			// textBox_Inbox_Search
			// 
			this.textBox_Inbox_Search.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_Inbox_Search.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.textBox_Inbox_Search.Location = new System.Drawing.Point(460, 4);
			this.textBox_Inbox_Search.Name = "textBox_Inbox_Search";
			this.textBox_Inbox_Search.Size = new System.Drawing.Size(140, 23);
			this.textBox_Inbox_Search.TabIndex = 3;
			this.textBox_Inbox_Search.TextChanged += new System.EventHandler(this.textBox_Inbox_Search_TextChanged);
			this.textBox_Inbox_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Inbox_Search_KeyDown);
			this.textBox_Inbox_Search.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_Inbox_Search_MouseDown);
			// 
			// listView_Inbox
			// 
			this.listView_Inbox.BackColor = System.Drawing.Color.White;
			this.listView_Inbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView_Inbox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnHeader_Inbox_ICON,
																							 this.columnHeader_Inbox_Contact,
																							 this.columnHeader_Inbox_Message,
																							 this.columnHeader_Inbox_Date});
			this.listView_Inbox.FullRowSelect = true;
			this.listView_Inbox.Location = new System.Drawing.Point(0, 33);
			this.listView_Inbox.Name = "listView_Inbox";
			this.listView_Inbox.Size = new System.Drawing.Size(637, 140);
			this.listView_Inbox.SmallImageList = this.imageList_ICON;
			this.listView_Inbox.TabIndex = 5;
			this.listView_Inbox.UseCompatibleStateImageBehavior = false;
			this.listView_Inbox.View = System.Windows.Forms.View.Details;
			this.listView_Inbox.SelectedIndexChanged += new System.EventHandler(this.listView_Inbox_SelectedIndexChanged);
			this.listView_Inbox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_Inbox_MouseDown);
			// 
			// columnHeader_Inbox_ICON
			// 
			this.columnHeader_Inbox_ICON.Text = "";
			this.columnHeader_Inbox_ICON.Width = 30;
			// 
			// columnHeader_Inbox_Contact
			// 
			this.columnHeader_Inbox_Contact.Text = "";
			this.columnHeader_Inbox_Contact.Width = 100;
			// 
			// columnHeader_Inbox_Message
			// 
			this.columnHeader_Inbox_Message.Text = "";
			this.columnHeader_Inbox_Message.Width = 361;
			// 
			// columnHeader_Inbox_Date
			// 
			this.columnHeader_Inbox_Date.Text = "";
			this.columnHeader_Inbox_Date.Width = 143;
			// 
			// imageList_ICON
			// 
			this.imageList_ICON.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_ICON.ImageStream")));
			this.imageList_ICON.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_ICON.Images.SetKeyName(0, "");
			this.imageList_ICON.Images.SetKeyName(1, "");
			this.imageList_ICON.Images.SetKeyName(2, "");
			this.imageList_ICON.Images.SetKeyName(3, "");
			this.imageList_ICON.Images.SetKeyName(4, "");
			this.imageList_ICON.Images.SetKeyName(5, "");
			// 
			// label_BG
			// 
			this.label_BG.BackColor = System.Drawing.SystemColors.ControlLight;
			this.label_BG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_BG.Location = new System.Drawing.Point(0, 172);
			this.label_BG.Name = "label_BG";
			this.label_BG.Size = new System.Drawing.Size(637, 46);
			this.label_BG.TabIndex = 11;
			// 
			// pictureBox_Banner
			// 
			this.pictureBox_Banner.Location = new System.Drawing.Point(0, 0);
			this.pictureBox_Banner.Name = "pictureBox_Banner";
			this.pictureBox_Banner.Size = new System.Drawing.Size(653, 50);
			this.pictureBox_Banner.TabIndex = 10;
			this.pictureBox_Banner.TabStop = false;
			// 
			// pictureBox_Info
			// 
			this.pictureBox_Info.Location = new System.Drawing.Point(464, 454);
			this.pictureBox_Info.Name = "pictureBox_Info";
			this.pictureBox_Info.Size = new System.Drawing.Size(16, 14);
			this.pictureBox_Info.TabIndex = 11;
			this.pictureBox_Info.TabStop = false;
			// 
			// label_Line
			// 
			this.label_Line.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(195)), ((System.Byte)(195)));
			this.label_Line.Location = new System.Drawing.Point(0, 452);
			this.label_Line.Name = "label_Line";
			this.label_Line.Size = new System.Drawing.Size(653, 1);
			this.label_Line.TabIndex = 12;
			this.label_Line.Text = "label1";
			// 
			// label_Info
			// 
			this.label_Info.Location = new System.Drawing.Point(488, 452);
			this.label_Info.Name = "label_Info";
			this.label_Info.Size = new System.Drawing.Size(160, 22);
			this.label_Info.TabIndex = 13;
			this.label_Info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Storage
			// 
			this.label_Storage.Location = new System.Drawing.Point(8, 452);
			this.label_Storage.Name = "label_Storage";
			this.label_Storage.Size = new System.Drawing.Size(440, 22);
			this.label_Storage.TabIndex = 14;
			this.label_Storage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_Line2
			// 
			this.label_Line2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(195)), ((System.Byte)(195)));
			this.label_Line2.Location = new System.Drawing.Point(458, 452);
			this.label_Line2.Name = "label_Line2";
			this.label_Line2.Size = new System.Drawing.Size(1, 21);
			this.label_Line2.TabIndex = 15;
			// 
			// timer_UpdateContactName
			// 
			this.timer_UpdateContactName.Interval = 1000;
			this.timer_UpdateContactName.Tick += new System.EventHandler(this.timer_UpdateContactName_Tick);
			// 
			// button_NewMessage
			// 
			this.button_NewMessage.BackColor = System.Drawing.Color.Transparent;
			this.button_NewMessage.Location = new System.Drawing.Point(9, 62);
			this.button_NewMessage.Name = "button_NewMessage";
			this.button_NewMessage.Size = new System.Drawing.Size(159, 55);
			this.button_NewMessage.TabIndex = 16;
			this.button_NewMessage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.button_NewMessage.Click += new System.EventHandler(this.button_NewMessage_Click);
			// 
			// button_Inbox
			// 
			this.button_Inbox.BackColor = System.Drawing.Color.Transparent;
			this.button_Inbox.Location = new System.Drawing.Point(168, 62);
			this.button_Inbox.Name = "button_Inbox";
			this.button_Inbox.Size = new System.Drawing.Size(159, 55);
			this.button_Inbox.TabIndex = 17;
			this.button_Inbox.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.button_Inbox.Click += new System.EventHandler(this.button_Inbox_Click);
			// 
			// button_Outbox
			// 
			this.button_Outbox.BackColor = System.Drawing.Color.Transparent;
			this.button_Outbox.Location = new System.Drawing.Point(327, 62);
			this.button_Outbox.Name = "button_Outbox";
			this.button_Outbox.Size = new System.Drawing.Size(159, 55);
			this.button_Outbox.TabIndex = 18;
			this.button_Outbox.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.button_Outbox.Click += new System.EventHandler(this.button_Outbox_Click);
			// 
			// button_Draft
			// 
			this.button_Draft.BackColor = System.Drawing.Color.Transparent;
			this.button_Draft.Location = new System.Drawing.Point(486, 62);
			this.button_Draft.Name = "button_Draft";
			this.button_Draft.Size = new System.Drawing.Size(159, 55);
			this.button_Draft.TabIndex = 19;
			this.button_Draft.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.button_Draft.Click += new System.EventHandler(this.button_Draft_Click);
			// 
			// timer_SIMSMSReady
			// 
			this.timer_SIMSMSReady.Interval = 1000;
			this.timer_SIMSMSReady.Tick += new System.EventHandler(this.timer_SIMSMSReady_Tick);
			// 
			// SMSMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.ClientSize = new System.Drawing.Size(653, 474);
			this.Controls.Add(this.button_Draft);
			this.Controls.Add(this.button_Outbox);
			this.Controls.Add(this.button_Inbox);
			this.Controls.Add(this.button_NewMessage);
			this.Controls.Add(this.label_Line);
			this.Controls.Add(this.label_Line2);
			this.Controls.Add(this.label_Storage);
			this.Controls.Add(this.label_Info);
			this.Controls.Add(this.pictureBox_Info);
			this.Controls.Add(this.pictureBox_Banner);
			this.Controls.Add(this.panel_NewMessage);
			this.Controls.Add(this.panel_Inbox);
			this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SMSMain";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.SMSMain_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SMSMain_Closing);
			this.panel_NewMessage.ResumeLayout(false);
			this.panel_NewMessage.PerformLayout();
			this.panel_Inbox.ResumeLayout(false);
			this.panel_Inbox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Info)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		//Optimize Position of Label
		private void OptimizePosition_Inbox()
		{
			// The index captions auto-size, so each value label is placed 5 px right of its
			// caption; a caption 40 px wide at x=5 puts the value at x=50.
			System.Drawing.Point LabelLoc1 = new System.Drawing.Point( ( label_Inbox_From_Index.Right + 5 ), 174 );
			label_Inbox_From.Location = LabelLoc1;
			System.Drawing.Point LabelLoc2 = new System.Drawing.Point( ( label_Inbox_Date_Index.Right + 5 ), 194 );
			label_Inbox_Date.Location = LabelLoc2;

			//Optimize width of every button.
			label_Button_1.Text = button_Inbox_Reply.Text;
			// The three hidden auto-size labels only measure caption widths; button_Inbox_Reply's
			// caption changes between Reply and Edit in SwitchPanel, so this runs on every panel
			// switch.
			label_Button_2.Text = button_Inbox_Forward.Text;
			label_Button_3.Text = button_Inbox_Delete.Text;

			// Width is text width plus 40; a caption 60 px wide gives a 100 px button.
			System.Drawing.Size buttonSize1 = new System.Drawing.Size( label_Button_1.Width + 40, 25 ); 
			button_Inbox_Reply.Size = buttonSize1;

			System.Drawing.Size buttonSize2 = new System.Drawing.Size( label_Button_2.Width + 40, 25 ); 
			button_Inbox_Forward.Size = buttonSize2;

			System.Drawing.Size buttonSize3 = new System.Drawing.Size( label_Button_3.Width + 40, 25 ); 
			button_Inbox_Delete.Size = buttonSize3;

			// Buttons are chained 5 px apart: Reply at x=6 and 100 px wide ends at 106, so Forward
			// starts at 111. Sizes must be set before these positions, which read Right.
			System.Drawing.Point nextButtonLoc2 = new System.Drawing.Point( ( button_Inbox_Reply.Right + 5 ), 4 ); 
			button_Inbox_Forward.Location = nextButtonLoc2;

			System.Drawing.Point nextButtonLoc3 = new System.Drawing.Point( ( button_Inbox_Forward.Right + 5 ), 4 ); 
			button_Inbox_Delete.Location = nextButtonLoc3;
		}

		#region Panel Switch
		private void button_NewMessage_Click(object sender, System.EventArgs e)
		{
			SwitchPanel( 1 );
		}

		private void button_Inbox_Click(object sender, System.EventArgs e)
		{
			SwitchPanel( 2 );
		}

		private void button_Outbox_Click(object sender, System.EventArgs e)
		{
			SwitchPanel( 3 );
		}

		private void button_Draft_Click(object sender, System.EventArgs e)
		{
			SwitchPanel( 4 );
		}
		#endregion

		//NewMessage panel,Save current Draft SMS in SIM Storage(This button can Cover original Draft exist in SIM Storage)
		private void button_NewMsg_SaveDraft_Click( object sender, System.EventArgs e )
		{
			// Saving must come before clearing, because NewMsg_SaveDraft reads the text boxes and
			// szSMS_NewID, all of which NewMsg_ClearBox empties; switching to the drafts then
			// relists them.
			NewMsg_SaveDraft();
			NewMsg_ClearBox();
			SwitchPanel(4);
		}

		//NewMessage panel,Clear current Data in this panel.
		private void button_NewMsg_Clear_Click( object sender, System.EventArgs e )
		{
			NewMsg_ClearBox();
		}

		//NewMessage panel,Open Phonebook		
		private void button_NewMsg_To_Click( object sender, System.EventArgs e )
		{
			// The phonebook dialog is given the To text box itself and writes chosen entries into
			// it; the form is disposed by hand because a form shown with ShowDialog is not
			// disposed when it closes.
			SMS_Phonebook sms_Phonebook = new SMS_Phonebook( textBox_NewMsg_To );
			sms_Phonebook.ShowDialog();
			sms_Phonebook.Dispose();
		}

		//Inbox panel,support select more than 1 Item from List and can not add any action
		private void listView_Inbox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Sets the button states from the selection: nothing is enabled until the SIM's SMS
			// storage is ready, Delete needs at least one selected item, and Reply and Forward
			// need exactly one. The method reads neither argument, so SelectedIndexChanged calls
			// it with null to refresh the buttons after the selection has changed.
			if( Module1.bSIMSMSReady == true )
			{
				if( listView_Inbox.SelectedItems.Count > 0 )
				{
					button_Inbox_Delete.Enabled = true;
					if( listView_Inbox.SelectedItems.Count == 1 )
					{
						button_Inbox_Forward.Enabled = true;
						button_Inbox_Reply.Enabled = true;
					}
					else
					{
						button_Inbox_Forward.Enabled = false;
						button_Inbox_Reply.Enabled = false;
					}
				}
				else
				{
					button_Inbox_Delete.Enabled = false;
					button_Inbox_Forward.Enabled = false;
					button_Inbox_Reply.Enabled = false;
				}
			}
			else
			{
				button_Inbox_Delete.Enabled = false;
				button_Inbox_Forward.Enabled = false;
				button_Inbox_Reply.Enabled = false;
			}
		}		

		//Optimize GUI Skin at jogball GUI
		private void SMSMain_Load(object sender, System.EventArgs e)
		{
			// Sizes the To button from the measured caption plus 30 and starts the To box 5 px
			// after it.
			System.Drawing.Size buttonSize1 = new System.Drawing.Size( label_TestLen.Width + 30, 25 );
			button_NewMsg_To.Size = buttonSize1;
			System.Drawing.Point toNextLoc = new System.Drawing.Point( ( button_NewMsg_To.Right + 5 ) , 35 );
			textBox_NewMsg_To.Location = toNextLoc;
		
			//Optimize width of every button.
			label_Button_1.Text = button_NewMsg_Send.Text;
			label_Button_2.Text = button_NewMsg_SaveDraft.Text;
			label_Button_3.Text = button_NewMsg_Clear.Text;

			System.Drawing.Size buttonSize2 = new System.Drawing.Size( label_Button_1.Width + 40, 25 );
			button_NewMsg_Send.Size = buttonSize2;
			System.Drawing.Size buttonSize3 = new System.Drawing.Size( label_Button_2.Width + 40, 25 );
			button_NewMsg_SaveDraft.Size = buttonSize3;
			System.Drawing.Size buttonSize4 = new System.Drawing.Size( label_Button_3.Width + 40, 25 );
			button_NewMsg_Clear.Size = buttonSize4;
		
			System.Drawing.Point nextButtonLoc2 = new System.Drawing.Point( ( button_NewMsg_Send.Right + 5 ), 4 );
			button_NewMsg_SaveDraft.Location = nextButtonLoc2;
			System.Drawing.Point nextButtonLoc3 = new System.Drawing.Point( ( button_NewMsg_SaveDraft.Right + 5 ), 4 );
			button_NewMsg_Clear.Location = nextButtonLoc3;

			// In selection mode 2 the To button is hidden, the To box moves to the button's place
			// and the message is limited to 160 characters in place of the designer's 1224.
			if( Module1.dwModeSelection == 2 )
			{
				button_NewMsg_To.Visible = false;
				System.Drawing.Point ChineseToLoc = new System.Drawing.Point( 3, 35 );
				textBox_NewMsg_To.Location = ChineseToLoc;
				textBox_NewMsg_Content.MaxLength = 160;
			}
		}
		
		//Function Button Enabled changed by inserting text or not
		private void textBox_NewMsg_To_TextChanged(object sender, System.EventArgs e)
		{			
			// Clear needs text in either box; Send and Save Draft need text in the To box. The
			// content box's handler applies the same two rules so that both stay in step.
			if( textBox_NewMsg_To.Text.Length > 0 || textBox_NewMsg_Content.Text.Length > 0 )
			{
				button_NewMsg_Clear.Enabled = true;
			}
			else
			{
				button_NewMsg_Clear.Enabled = false;
			}
		
			if( textBox_NewMsg_To.Text.Length > 0 )
			{
				button_NewMsg_Send.Enabled = true;
				button_NewMsg_SaveDraft.Enabled = true;
			}
			else
			{
				button_NewMsg_Send.Enabled = false;
				button_NewMsg_SaveDraft.Enabled = false;
			}			
		}		

		//Function Button Enabled changed by inserting text or not
		private void textBox_NewMsg_Content_TextChanged(object sender, System.EventArgs e)
		{
			if( textBox_NewMsg_To.Text.Length > 0 || textBox_NewMsg_Content.Text.Length > 0 )
			{
				button_NewMsg_Clear.Enabled = true;
			}
			else
			{
				button_NewMsg_Clear.Enabled = false;
			}

			if( textBox_NewMsg_To.Text.Length > 0 )
			{
				button_NewMsg_Send.Enabled = true;
				button_NewMsg_SaveDraft.Enabled = true;
			}
			else
			{
				button_NewMsg_Send.Enabled = false;
				button_NewMsg_SaveDraft.Enabled = false;
			}

			// Only the content changes the letter count, so only this handler refreshes it.
			ShowInfo();
		}	

		//jogball hack on textBox_NewMsg_To
		private void textBox_NewMsg_To_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A click places the caret anew, so any earlier whole-entry selection no longer
			// counts; MouseUp may set it again through SelectName.
			bSelect = false;
		}

		//same as above but MouseUp( Select the Name if string is contact name )
		private void textBox_NewMsg_To_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{		
			SelectName();
		}

		private void textBox_NewMsg_To_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Arrow, Backspace and Delete keys may leave the caret inside an entry; after Delete
			// the caret stays where it was, so only the other three reselect.
			if( e.KeyCode == Keys.Right || e.KeyCode == Keys.Left ||
				e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back )
			{
				
				//Through this key action to select Name String
				if( e.KeyCode != Keys.Delete )
				{
					SelectName();
				}
			}
		}

		//jogball hack on textBox_NewMsg_To
		private void textBox_NewMsg_To_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Runs before the text box handles the key: the first Left after SelectName collapses
			// the entry's selection to its start, and the key then moves the caret as usual.
			// bSelect is cleared after any key.
			if( bSelect == true && e.KeyCode == Keys.Left )
			{
				// Then the first press of "Left" is just for cancel the Name high light   
				if( textBox_NewMsg_To.SelectionStart > 0 )
				{
					textBox_NewMsg_To.SelectionStart = textBox_NewMsg_To.SelectionStart;
					textBox_NewMsg_To.SelectionLength = 0;
				}
				else
				{
					textBox_NewMsg_To.SelectionStart = 0;
					textBox_NewMsg_To.SelectionLength = 0;
				}
			}
			bSelect = false;
		}	
	
		// jogball input special and shortcut 
		private void textBox_NewMsg_To_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			GeneralMsg toPhoneBook;
			GeneralMsg toInvalid;
			
			// Characters a number list may hold besides digits; index 0, the period, is never
			// accepted.
			char [] TestBoundary = { '.','+','#','*',','};
			
			int Boundary;
			// CompareTo gives 0 only for a period, which opens GeneralMsg(9) and is not typed.
			Boundary = e.KeyChar.CompareTo(TestBoundary[0]);
			if( Boundary == 0 )
			{
				if( e.KeyChar == TestBoundary[0] )
				{
					toPhoneBook = new GeneralMsg( 9 );
					toPhoneBook.ShowDialog();
					toPhoneBook.Dispose();
					e.Handled = true;
				}
			}
			else
			{
				//Get a Ascii Code out of bound (ILLEGAL PHONE INPUT CHAR)
				int dwTestKeyChar = (int) e.KeyChar;
				// Lets through backspace (code 8), '+', '#', '*', ',' and the digits 0 to 9; any
				// other character opens GeneralMsg(9) and is dropped by setting Handled.
				if( dwTestKeyChar != 8 && e.KeyChar != TestBoundary[1] &&
					e.KeyChar != TestBoundary[2] && e.KeyChar != TestBoundary[3] && 
					e.KeyChar != TestBoundary[4] && e.KeyChar != '1' && e.KeyChar != '2' && 
					e.KeyChar != '3' && e.KeyChar != '4' && e.KeyChar != '5' && 
					e.KeyChar != '6' && e.KeyChar != '7' && e.KeyChar != '8' && 
					e.KeyChar != '9' && e.KeyChar != '0' && e.KeyChar != ',' )
				{
					toInvalid = new GeneralMsg( 9 );
					toInvalid.ShowDialog();
					toInvalid.Dispose();
					e.Handled = true;
				}
			}
			
		}
	
		//jogball only read
		private void textBox_Inbox_Content_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Every typed character is swallowed, so the message view cannot be changed by typing.
			e.Handled = true;
		}
		#region Jogball action on SMSMain Panel(Change Color if Down,Up and Enter this label button) 
		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_To_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Each label button below gets Silver when pressed, grey 224 when the pointer enters
			// and the window color when it leaves; there is no MouseUp handler, so the pressed
			// color stays until the pointer leaves.
			System.Drawing.Color pushed = Color.Silver;
			button_NewMsg_To.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_To_MouseEnter(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = Color.FromArgb(224,224,224);
			button_NewMsg_To.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_To_MouseLeave(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = SystemColors.Window;
			button_NewMsg_To.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_Send_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Color pushed = Color.Silver;
			button_NewMsg_Send.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_Send_MouseEnter(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = Color.FromArgb(224,224,224);
			button_NewMsg_Send.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_Send_MouseLeave(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = SystemColors.Window;
			button_NewMsg_Send.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_SaveDraft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Color pushed = Color.Silver;
			button_NewMsg_SaveDraft.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_SaveDraft_MouseEnter(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = Color.FromArgb(224,224,224);
			button_NewMsg_SaveDraft.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_SaveDraft_MouseLeave(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = SystemColors.Window;
			button_NewMsg_SaveDraft.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_Clear_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Color pushed = Color.Silver;
			button_NewMsg_Clear.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_Clear_MouseEnter(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = Color.FromArgb(224,224,224);
			button_NewMsg_Clear.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_NewMsg_Clear_MouseLeave(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = SystemColors.Window;
			button_NewMsg_Clear.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_Inbox_Reply_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Color pushed = Color.Silver;
			button_Inbox_Reply.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_Inbox_Reply_MouseEnter(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = Color.FromArgb(224,224,224);
			button_Inbox_Reply.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_Inbox_Reply_MouseLeave(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = SystemColors.Window;
			button_Inbox_Reply.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_Inbox_Forward_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Color pushed = Color.Silver;
			button_Inbox_Forward.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_Inbox_Forward_MouseEnter(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = Color.FromArgb(224,224,224);
			button_Inbox_Forward.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_Inbox_Forward_MouseLeave(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = SystemColors.Window;
			button_Inbox_Forward.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_Inbox_Delete_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Color pushed = Color.Silver;
			button_Inbox_Delete.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_Inbox_Delete_MouseEnter(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = Color.FromArgb(224,224,224);
			button_Inbox_Delete.BackColor = pushed;
		}

		//Jogball Action to this label( Change Color if Down,Up and Enter this label button )
		private void button_Inbox_Delete_MouseLeave(object sender, System.EventArgs e)
		{
			System.Drawing.Color pushed = SystemColors.Window;
			button_Inbox_Delete.BackColor = pushed;
		}
		#endregion
		
		/// <summary>
		/// Shows a panel: 1 the new message, 2 the inbox, 3 the outbox, 4 the drafts. The three
		/// boxes share panel_Inbox; in the drafts its first button edits the draft.
		/// </summary>
		private void SwitchPanel( int iPanel )
		{
			// Recorded first so that the SIM-ready timer knows whether the list panel is open.
			pCurrentPanel = iPanel;
			Label[] tabs = { button_NewMessage, button_Inbox, button_Outbox, button_Draft };
			for( int i = 0; i < tabs.Length; i++ )
			{
				// Tab i is the pressed one when i equals iPanel - 1; for the inbox (2) only
				// button_Inbox gets Image_TAB_P.
				tabs[i].Image = ( i == iPanel - 1 ) ? Image_TAB_P : Image_TAB_N;
			}
			panel_NewMessage.Visible = ( iPanel == 1 );
			panel_Inbox.Visible = ( iPanel != 1 );
			if( iPanel == 1 )
			{
				return;
			}
			// 2 maps to the inbox, 3 to the outbox and any other value, in practice 4, to the
			// drafts.
			selectDB = ( iPanel == 2 ) ? PCStore.SMS_DB_INBOX : ( iPanel == 3 ) ? PCStore.SMS_DB_OUTBOX : PCStore.SMS_DB_DRAFT;
			button_Inbox_Reply.Text = resources_SMSMain.GetString( iPanel == 4 ? "button_Inbox_Edit" : "button_Inbox_Reply" );
			button_Inbox_Reply.Image = ( iPanel == 4 ) ? Image_Edit : Image_Reply;
			// The inbox shows the sender under a From caption; the outbox and drafts show the
			// recipient under a To caption.
			label_Inbox_From_Index.Text = resources_SMSMain.GetString( iPanel == 2 ? "label_Inbox_From" : "label_Inbox_To" );
			// Captions change above, so widths and positions are measured again before the list is
			// filled.
			OptimizePosition_Inbox();
			ListMessages();
		}

		/// <summary>
		/// Lists the messages of the box selectDB that match the search, newest first: icon,
		/// contact (the number until the SIM phonebook names it), text and time.
		/// </summary>
		private void ListMessages()
		{
			// All messages are read each time and filtered here; the contact name is looked up
			// before the match, so a search can hit a name as well as a number or text.
			string szKey = Module1.GetSearchKey( textBox_Inbox_Search, bSearchContentEmpty );
			System.Collections.Generic.List<PCStore.Sms> messages = Module1.GetAllSms();
			messages.Sort( Module1.CompareSmsTime );
			// Reverse flips whatever order CompareSmsTime gives after the sort.
			messages.Reverse();
			listView_Inbox.Items.Clear();
			foreach( PCStore.Sms sms in messages )
			{
				string szName = Module1.SIMPhonebookNameOf( sms.Number );
				if( sms.SrcDB == selectDB && Module1.MatchesSearch( szKey, szName, sms.Number, sms.Body ) )
				{
					// The icon column's text stays empty because the icon shows it; the Tag keeps
					// the Sms that later handlers cast back.
					listView_Inbox.Items.Add( new ListViewItem( new string[] { "", szName, sms.Body, sms.TimeStamp }, IconOf( sms ) ) ).Tag = sms;
				}
			}
			// The storage caption counts the SIM's messages through Module1.Device, whichever box
			// is shown.
			label_Storage.Text = string.Format( resources_SMSMain.GetString( "label_Storage" ), Module1.Device.GetSimSmsList().Count );
			// Clear leaves nothing selected, so this empties the detail view and disables the
			// buttons.
			listView_Inbox_SelectedIndexChanged( this, EventArgs.Empty );
			// Restarted on every relist so that new rows also get names once the SIM phonebook is
			// ready.
			timer_UpdateContactName.Start();
		}

		/// <summary>imageList_ICON: 0 unread, 1 read, 2 sent, 3 sending, 4 not sent, 5 draft.</summary>
		private static int IconOf( PCStore.Sms sms )
		{
			if( sms.SrcDB == PCStore.SMS_DB_INBOX )
			{
				return sms.Read ? 1 : 0;
			}
			if( sms.SrcDB == PCStore.SMS_DB_DRAFT )
			{
				return 5;
			}
			// Any message neither in the inbox nor in the drafts: sent gives 2, sending 3 and any
			// other status 4.
			return ( sms.Status == PCStore.SMS_STATUS_SENT ) ? 2 : ( sms.Status == PCStore.SMS_STATUS_SENDING ) ? 3 : 4;
		}

		/// <summary>Shows the selected message below the list; an unread one is then marked read.</summary>
		private void listView_Inbox_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			listView_Inbox_MouseDown( sender, null );
			// With none or several selected, item and sms stay null and the detail view is
			// emptied.
			ListViewItem item = ( listView_Inbox.SelectedItems.Count == 1 ) ? listView_Inbox.SelectedItems[0] : null;
			PCStore.Sms sms = ( item == null ) ? null : (PCStore.Sms)item.Tag;
			// Shows the contact column's text, so the name appears once the name timer has filled
			// it in.
			label_Inbox_From.Text = ( item == null ) ? "" : item.SubItems[1].Text;
			label_Inbox_Date.Text = ( item == null ) ? "" : sms.TimeStamp;
			textBox_Inbox_Content.Text = ( item == null ) ? "" : sms.Body;
			if( sms == null || sms.Read )
			{
				return;
			}
			Module1.MarkSmsRead( sms );
			// The Sms in the Tag is updated too, so IconOf now returns 1 (read) for the row.
			sms.Read = true;
			item.ImageIndex = IconOf( sms );
		}

		/// <summary>Once the SIM phonebook is read, the listed numbers are shown by their names.</summary>
		private void timer_UpdateContactName_Tick( object sender, System.EventArgs e )
		{
			// Polls every second until the SIM phonebook is ready, then renames every row once and
			// stops; if it never becomes ready it keeps polling.
			if( Module1.bSIMPhoneBookReady )
			{
				timer_UpdateContactName.Stop();
				foreach( ListViewItem item in listView_Inbox.Items )
				{
					item.SubItems[1].Text = Module1.SIMPhonebookNameOf( ( (PCStore.Sms)item.Tag ).Number );
				}
			}
		}

		/// <summary>Waits for the SIM's SMS storage; the open box then lists the SIM's messages too.</summary>
		private void timer_SIMSMSReady_Tick( object sender, System.EventArgs e )
		{
			// Polls every second until UpdateSIMSMSReady reports ready. On the compose panel
			// nothing is listed now; the next SwitchPanel lists the box anyway.
			if( !bSMSMainClosing && Module1.UpdateSIMSMSReady() )
			{
				timer_SIMSMSReady.Stop();
				if( pCurrentPanel != 1 )
				{
					ListMessages();
				}
			}
		}

		/// <summary>Shows how many letters are left in the message's last part, and how many parts it takes.</summary>
		private void ShowInfo()
		{
			int iSegments;
			int iMaxLength;
			// iLeft and iSegments fill the first two places of the label_Info format; iMaxLength
			// is not shown.
			int iLeft = Module1.CountSmsLetters( textBox_NewMsg_Content.Text, out iSegments, out iMaxLength );
			label_Info.Text = string.Format( resources_SMSMain.GetString( "label_Info" ), iLeft, iSegments );
		}

		/// <summary>
		/// Keeps the new message as the draft to each recipient, in place of the draft it was
		/// opened from (szSMS_NewID); nothing without valid recipients.
		/// </summary>
		private void NewMsg_SaveDraft()
		{
			// With no valid recipients nothing is stored and the old draft is kept.
			System.Collections.Generic.List<string> numbers = Module1.ParseSmsRecipients( textBox_NewMsg_To.Text );
			if( numbers == null || numbers.Count == 0 )
			{
				return;
			}
			// The draft being edited is found by its timestamp, as Reply_Click stored it, and lies
			// outside the SIM (false, index 0).
			Module1.DeleteSms( false, 0, PCStore.SMS_DB_DRAFT, szSMS_NewID );
			Module1.SaveSmsDraft( numbers, textBox_NewMsg_Content.Text );
		}

		private void NewMsg_ClearBox()
		{
			// Also empties szSMS_NewID, so whatever is written next is a new draft rather than an
			// edit.
			textBox_NewMsg_To.Text = "";
			textBox_NewMsg_Content.Text = "";
			szSMS_NewID = "";
			label_NewMsg_ExistDraft.Visible = false;
		}

		/// <summary>
		/// Sends to every recipient through SMS_Sending (device and outbox); a wrong recipient is
		/// answered by GeneralMsg(9). The sent text is no longer a draft; the outbox shows it.
		/// </summary>
		private void button_NewMsg_Send_Click( object sender, System.EventArgs e )
		{
			// An empty or unparsable To box stops here with GeneralMsg(9) and nothing is sent.
			System.Collections.Generic.List<string> numbers = Module1.ParseSmsRecipients( textBox_NewMsg_To.Text );
			if( numbers == null || numbers.Count == 0 )
			{
				new GeneralMsg( 9 ).ShowDialog();
				return;
			}
			// The sending dialog runs modally; the steps below run after it closes.
			new SMS_Sending( numbers.ToArray(), textBox_NewMsg_Content.Text ).ShowDialog();
			// Deleting before clearing matters, because NewMsg_ClearBox resets szSMS_NewID;
			// SaveSmsDraft then gets the recipients with an empty text.
			Module1.DeleteSms( false, 0, PCStore.SMS_DB_DRAFT, szSMS_NewID );
			Module1.SaveSmsDraft( numbers, "" );
			NewMsg_ClearBox();
			SwitchPanel( 3 );
		}

		/// <summary>
		/// When the caret is inside an entry the phonebook put in the To box ("Name &lt;number&gt;"),
		/// selects the whole entry, so that it is passed over or deleted as one.
		/// </summary>
		private void SelectName()
		{
			string szTo = textBox_NewMsg_To.Text;
			int iCaret = textBox_NewMsg_To.SelectionStart;
			// The entry runs from just after the comma before the caret to the next comma or the
			// end. For "Ann <123>,456" with the caret at 3, iStart is 0 and iEnd is 9, and "Ann
			// <123>" ends with '>' so it is selected.
			int iStart = ( iCaret == 0 ) ? 0 : szTo.LastIndexOf( ',', iCaret - 1 ) + 1;
			int iEnd = szTo.IndexOf( ',', iCaret );
			if( iEnd < 0 )
			{
				iEnd = szTo.Length;
			}
			// The caret must be strictly inside: at 0 or right after a comma nothing is selected,
			// and a bare number such as "456" has no '>' and is left alone.
			if( iStart < iCaret && iCaret < iEnd && szTo.Substring( iStart, iEnd - iStart ).TrimEnd().EndsWith( ">" ) )
			{
				textBox_NewMsg_To.Select( iStart, iEnd - iStart );
				bSelect = true;
			}
		}

		/// <summary>Deletes the selected messages, from the SIM or the PC store.</summary>
		private void button_Inbox_Delete_Click( object sender, System.EventArgs e )
		{
			foreach( ListViewItem item in listView_Inbox.SelectedItems )
			{
				PCStore.Sms sms = (PCStore.Sms)item.Tag;
				// InSIM and SimIndex choose between the SIM and the PC store; the box and
				// timestamp identify the stored copy.
				Module1.DeleteSms( sms.InSIM, sms.SimIndex, sms.SrcDB, sms.TimeStamp );
			}
			// The list is rebuilt after all deletes, so the items enumerated above stay valid
			// during the loop.
			ListMessages();
		}

		/// <summary>A new message with the selected message's text.</summary>
		private void button_Inbox_Forward_Click( object sender, System.EventArgs e )
		{
			// The text is read before clearing because NewMsg_ClearBox empties the content box it
			// is then written into; the To box stays empty.
			string szBody = ( (PCStore.Sms)listView_Inbox.SelectedItems[0].Tag ).Body;
			NewMsg_ClearBox();
			textBox_NewMsg_Content.Text = szBody;
			SwitchPanel( 1 );
		}

		/// <summary>A new message to the selected message's number; in the drafts, the draft itself to edit.</summary>
		private void button_Inbox_Reply_Click( object sender, System.EventArgs e )
		{
			// Clearing comes first because it resets szSMS_NewID, which is set again below for a
			// draft.
			PCStore.Sms sms = (PCStore.Sms)listView_Inbox.SelectedItems[0].Tag;
			NewMsg_ClearBox();
			if( sms.SrcDB == PCStore.SMS_DB_DRAFT )
			{
				szSMS_NewID = sms.TimeStamp;
				textBox_NewMsg_Content.Text = sms.Body;
				label_NewMsg_ExistDraft.Visible = true;
			}
			// For a draft the number goes back into the To box, so the edit has the same
			// recipient.
			textBox_NewMsg_To.Text = sms.Number;
			SwitchPanel( 1 );
		}

		private void button_Inbox_Search_Click( object sender, System.EventArgs e )
		{
			ListMessages();
		}

		private void textBox_Inbox_Search_TextChanged( object sender, System.EventArgs e )
		{
			// Typing that replaces the hint relists at once; the hint itself does not trigger a
			// search.
			if( !bSearchContentEmpty )
			{
				ListMessages();
			}
		}

		private void textBox_Inbox_Search_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// A click or key in the search box removes the hint and clears bSearchContentEmpty
			// through Module1.LeaveSearchHint.
			Module1.LeaveSearchHint( textBox_Inbox_Search, ref bSearchContentEmpty );
		}

		private void textBox_Inbox_Search_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			Module1.LeaveSearchHint( textBox_Inbox_Search, ref bSearchContentEmpty );
			if( e.KeyCode == Keys.Enter )
			{
				ListMessages();
			}
		}

		//Jogball Hack on SMS Main Form
		private void SMSMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Unsent text with valid recipients is kept as a draft when the window closes; the
			// flag then stops the SIM-ready timer from relisting.
			NewMsg_SaveDraft();
			bSMSMainClosing = true;
		}
	}//SMSMain{}
}//ConnMgrUI{}
