/*
 * Composes SMS and shows one conversation in a window stacked from hosted controls: a recipient
 * box, the message list, the input box, and pop-up emoticon and quick-search panels. Each control
 * is wired to handlers here through its events. The constructor resolves the target from the PC
 * store and adds the recipients and any draft. It then lists the conversation at once, or polls
 * until the SIM's SMS storage is ready. List-item actions go to Module1 (delete, lock, resend),
 * sending goes through the modal SMS_Sending dialog, and ListSMS then rebuilds the list. The form
 * owns the native lists behind vLocal_SMS and vLocal_ContactList and releases them in FormClosing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxroTro;
using System.Drawing;




namespace ConnMgrUI
{
    unsafe public partial class SMS_Main_V3 : Form
    {
        /// <summary>
        /// Recipient box; Module1.ParseSmsRecipients turns its GetContact text into numbers for
        /// sending, draft saving and validation.
        /// </summary>
        SMSLB_ContactBox mSMS_ContactBox;
        System.Windows.Forms.Integration.ElementHost _host_SMS_ContactBox;

        SMSListBox mSMS_ListBox;
        System.Windows.Forms.Integration.ElementHost _host_SMS_LB;

        SMSLB_InputBox mSMS_InputBox;
        System.Windows.Forms.Integration.ElementHost _host_SMS_InputBox;

        SMSLB_IconPanel mSMS_IconPanel;
        System.Windows.Forms.Integration.ElementHost _host_SMS_IconPanel;

        SMSLB_QuickSearchContact mSMS_QuickSearchPanel;
        System.Windows.Forms.Integration.ElementHost _host_SMS_QuickSearchPanel;

        /// <summary>
        /// Both inputs are set to non-null strings in the constructor, so later Length checks
        /// cannot throw.
        /// </summary>
        string szIn_GroupName;
        string szIn_ContactGUID;

        /// <summary>
        /// Number whose conversation is listed. It is empty for a group or new message, which keeps
        /// ListSMS and the unread poll idle, until a send to exactly one number fills it.
        /// </summary>
        string szTargetPhone;
        string szOriginalPhone;
        string szTargetName;
        bool bIsTRSIM;

        /// <summary>
        /// Native list of the listed conversation, replaced on each ListSMS and released on close.
        /// </summary>
        Std.SmsHandle* vLocal_SMS;
        /// <summary>
        /// Native contact list built once in the constructor; the quick search reads it.
        /// </summary>
        Std.ContactListHandle* vLocal_ContactList;
        Std.GroupListHandle* vLocal_GroupList;
        private Panel panel_QucikSearchResult;

        /// <summary>
        /// Polls every 1000 ms for unread messages in the open conversation while the window is
        /// open.
        /// </summary>
        private Timer timer_SendEventToTray;
        /// <summary>
        /// Text carried from ListBox_Forward to timer_Forward_Tick, since a timer tick has no
        /// arguments of its own.
        /// </summary>
        string szForward;
    
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Ticks every 1000 ms, and is started only when the SIM SMS storage is not yet ready at
        /// construction.
        /// </summary>
        private Timer timer_SIMSMSReady;
        System.Resources.ResourceManager resources_SMSMainV3;
        private Panel panel_Icon;
        /// <summary>
        /// Zero-width box the phone book dialog writes its picks into; it serves as that dialog's
        /// output.
        /// </summary>
        private TextBox textBox_SelectPhone;
        /// <summary>
        /// A 500 ms one-shot delay, stopped in its own tick.
        /// </summary>
        private Timer timer_Forward;

        private ImageList imageList1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer_SIMSMSReady = new System.Windows.Forms.Timer(this.components);
            this.panel_Icon = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.textBox_SelectPhone = new System.Windows.Forms.TextBox();
            this.timer_Forward = new System.Windows.Forms.Timer(this.components);
            this.panel_QucikSearchResult = new System.Windows.Forms.Panel();
            this.timer_SendEventToTray = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer_SIMSMSReady
            // 
            this.timer_SIMSMSReady.Interval = 1000;
            this.timer_SIMSMSReady.Tick += new System.EventHandler(this.timer_SIMSMSReady_Tick);
            // 
            // panel_Icon
            // 
            this.panel_Icon.Location = new System.Drawing.Point(0, 352);
            this.panel_Icon.Name = "panel_Icon";
            this.panel_Icon.Size = new System.Drawing.Size(320, 73);
            this.panel_Icon.TabIndex = 0;
            this.panel_Icon.Visible = false;
            this.panel_Icon.Leave += new System.EventHandler(this.panel_Icon_Leave);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // textBox_SelectPhone
            // 
            this.textBox_SelectPhone.Location = new System.Drawing.Point(0, 0);
            this.textBox_SelectPhone.Name = "textBox_SelectPhone";
            this.textBox_SelectPhone.Size = new System.Drawing.Size(0, 26);
            this.textBox_SelectPhone.TabIndex = 1;
            // 
            // timer_Forward
            // 
            this.timer_Forward.Interval = 500;
            this.timer_Forward.Tick += new System.EventHandler(this.timer_Forward_Tick);
            // 
            // panel_QucikSearchResult
            // 
            this.panel_QucikSearchResult.Location = new System.Drawing.Point(0, 55);
            this.panel_QucikSearchResult.Name = "panel_QucikSearchResult";
            this.panel_QucikSearchResult.Size = new System.Drawing.Size(320, 100);
            this.panel_QucikSearchResult.TabIndex = 2;
            this.panel_QucikSearchResult.Visible = false;
            // 
            // timer_SendEventToTray
            // 
            this.timer_SendEventToTray.Interval = 1000;
            this.timer_SendEventToTray.Tick += new System.EventHandler(this.timer_SendEventToTray_Tick);
            // 
            // SMS_Main_V3
            // 
            this.ClientSize = new System.Drawing.Size(320, 527);
            this.Controls.Add(this.panel_QucikSearchResult);
            this.Controls.Add(this.textBox_SelectPhone);
            this.Controls.Add(this.panel_Icon);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SMS_Main_V3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SMS_Main_V3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SMS_Main_V3_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>A new message.</summary>
        public SMS_Main_V3() : this("", "")
        {
        }

        /// <summary>
        /// To a contact (szContactGUID; a number that is no contact's opens that number) with its
        /// conversation and draft, or to the members of a group (szGroupName, fixed groups
        /// included); both empty for a new message.
        /// </summary>
        public SMS_Main_V3(string szContactGUID, string szGroupName)
        {
            InitializeComponent();
            szIn_ContactGUID = szContactGUID ?? "";
            szIn_GroupName = szGroupName ?? "";
            resources_SMSMainV3 = new System.Resources.ResourceManager(typeof(SMS_Main_V3));
            this.Text = resources_SMSMainV3.GetString("Title");

            // Each hosted control is built with localized strings, has its events wired, and is
            // then placed by HostIn. The three main hosts stack as 0-55, 55-425 and 425-527,
            // filling the 527-pixel client height.
            mSMS_ContactBox = new SMSLB_ContactBox(0, resources_SMSMainV3.GetString("To"), resources_SMSMainV3.GetString("AddReceiver"));
            mSMS_ContactBox.mEV_SMSLB_ContactBox_AddContact += new Event_SMSLB_ContactBox_AddContact(OpenContactSelectionPanel);
            mSMS_ContactBox.mEV_SMSLB_ContactBox_InputWrong += new Event_SMSLB_ContactBox_InputWrong(ContactBox_InputWrong);
            mSMS_ContactBox.mEV_SMSLB_ContactBox_UserInput += new Event_SMSLB_ContactBox_UserInput(ContactBox_UserInput);
            _host_SMS_ContactBox = HostIn(this, mSMS_ContactBox, 0, 0, 320, 55);

            mSMS_ListBox = new SMSListBox(0, resources_SMSMainV3.GetString("ConversationWith"), resources_SMSMainV3.GetString("Me"),
                resources_SMSMainV3.GetString("Forward"), resources_SMSMainV3.GetString("ReSend"), resources_SMSMainV3.GetString("CopyMessageText"),
                resources_SMSMainV3.GetString("Delete"), resources_SMSMainV3.GetString("DeleteAll"), resources_SMSMainV3.GetString("Lock"),
                resources_SMSMainV3.GetString("UnLock"));
            mSMS_ListBox.mEV_SMSLB_ListBox_Forward += new Event_SMSLB_ListBox_Forward(ListBox_Forward);
            mSMS_ListBox.mEV_SMSLB_ListBox_ReSend += new Event_SMSLB_ListBox_ReSend(ListBox_ReSend);
            mSMS_ListBox.mEV_SMSLB_ListBox_Delete += new Event_SMSLB_ListBox_Delete(ListBox_Delete);
            mSMS_ListBox.mEV_SMSLB_ListBox_DeleteAll += new Event_SMSLB_ListBox_DeleteAll(ListBox_DeleteAll);
            mSMS_ListBox.mEV_SMSLB_ListBox_Lock += new Event_SMSLB_ListBox_Lock(ListBox_Lock);
            mSMS_ListBox.mEV_SMSLB_ListBox_UnLock += new Event_SMSLB_ListBox_UnLock(ListBox_UnLock);
            mSMS_ListBox.mEV_SMSLB_ListBox_Delete_Silent += new Event_SMSLB_ListBox_Delete_Silent(ListBox_Delete_Silent);
            mSMS_ListBox.mEV_SMSLB_ListBox_Reload_After_DeleteAll += new Event_SMSLB_ListBox_Reload_After_DeleteAll(SMSLB_ListBox_Reload_After_DeleteAll);
            _host_SMS_LB = HostIn(this, mSMS_ListBox, 0, 55, 320, 370);

            // Mode 2 is CDMA, where the input box keeps its own 160-letter count.
            mSMS_InputBox = new SMSLB_InputBox(0, resources_SMSMainV3.GetString("TypeText"), resources_SMSMainV3.GetString("Icon"),
                resources_SMSMainV3.GetString("Send"), Module1.dwModeSelection == 2 ? 2 : 1);
            mSMS_InputBox.mEV_SMSLB_InputBox_OpenIconPanel += new Event_SMSLB_InputBox_OpenIconPanel(OpenEmotionPanel);
            mSMS_InputBox.mEV_SMSLB_InputBox_SendSMS += new Event_SMSLB_InputBox_SendSMS(InputBox_SendSMS);
            mSMS_InputBox.mEV_SMSLB_InputBox_CountLetter += new Event_SMSLB_InputBox_CountLetter(InputBox_CountLetter);
            _host_SMS_InputBox = HostIn(this, mSMS_InputBox, 0, 425, 320, 102);
            if (Module1.dwModeSelection != 2)
            {
                // Sets the GSM input limit before a draft goes in.
                InputBox_CountLetter("");
            }

            mSMS_IconPanel = new SMSLB_IconPanel(0);
            mSMS_IconPanel.mEV_EmotionPanel_Select += new Event_EmotionPanel_Select(UserInputEmotion);
            // The emoticon panel sits at y 352 with height 73, covering the bottom of the list
            // just above the input box (352 + 73 = 425). It stays hidden until OpenEmotionPanel.
            _host_SMS_IconPanel = HostIn(panel_Icon, mSMS_IconPanel, 0, 0, 320, 73);

            mSMS_QuickSearchPanel = new SMSLB_QuickSearchContact(0);
            mSMS_QuickSearchPanel.mEV_SMSLB_QuickSearchContact_SelectContact += new Event_SMSLB_QuickSearchContact_SelectContact(panel_QucikSearchResult_SelectContact);
            mSMS_QuickSearchPanel.mEV_SMSLB_QuickSearchContact_SizeChanged += new Event_SMSLB_QuickSearchContact_SizeChanged(panel_QucikSearchResult_SizeChange);
            // The quick-search results open at y 55, right under the recipient box and over the
            // list; panel_QucikSearchResult_SizeChange later fits its height.
            _host_SMS_QuickSearchPanel = HostIn(panel_QucikSearchResult, mSMS_QuickSearchPanel, 0, 0, 320, 100);

            PCStore store = PCStore.Load();
            vLocal_ContactList = Module1.NewContactList(store.Contacts);
            // A matching contact gives its Mobile and NickName. A matching contact with no mobile
            // leaves szTargetPhone empty, so the group branch or an empty recipient box follows.
            PCStore.Contact contact = store.FindContact(szIn_ContactGUID);
            szTargetPhone = contact != null ? contact.Mobile : szIn_ContactGUID;
            szTargetName = contact != null ? contact.NickName : store.SmsNameOf(szIn_ContactGUID);
            // A contact or number wins over a group name when both are given.
            if (szTargetPhone.Length > 0)
            {
                // Written in the "Name <number>" form that ParseSmsRecipients reads back when
                // sending or saving drafts.
                mSMS_ContactBox.AddContact(szTargetName + " <" + szTargetPhone + ">");
                string szDraft = Module1.GetSmsDraft(szTargetPhone);
                // Null means no draft is kept for this number.
                if (szDraft != null)
                {
                    mSMS_InputBox.InsertEmotionText(szDraft);
                }
            }
            else if (szIn_GroupName.Length > 0)
            {
                foreach (PCStore.Contact member in store.SmsGroupMembers(szIn_GroupName))
                {
                    // Members without a mobile number cannot be texted and are left out.
                    if (!string.IsNullOrEmpty(member.Mobile))
                    {
                        mSMS_ContactBox.AddContact(member.NickName + " <" + member.Mobile + ">");
                    }
                }
            }

            // The SIM's messages can be listed once its SMS storage is ready.
            if (Module1.UpdateSIMSMSReady())
            {
                ListSMS();
            }
            else
            {
                // The list shows a placeholder until timer_SIMSMSReady_Tick lists the
                // conversation.
                mSMS_ListBox.ShowInitializing(resources_SMSMainV3.GetString("Initializing"));
                timer_SIMSMSReady.Start();
            }
            // Runs whether or not the SIM is ready; its tick checks readiness itself.
            timer_SendEventToTray.Start();
        }

        /// <summary>
        /// Wraps a WPF element in an ElementHost at the given bounds inside parent. The host is
        /// returned so its size can be changed later, as the quick-search resize does.
        /// </summary>
        static System.Windows.Forms.Integration.ElementHost HostIn(Control parent, System.Windows.UIElement child, int x, int y, int width, int height)
        {
            System.Windows.Forms.Integration.ElementHost host = new System.Windows.Forms.Integration.ElementHost();
            host.Location = new Point(x, y);
            host.Size = new Size(width, height);
            host.Child = child;
            parent.Controls.Add(host);
            return host;
        }

        /// <summary>
        /// The conversation with the target number, oldest first, SIM messages included; listing it
        /// marks it read. A group or new message has none.
        /// </summary>
        void ListSMS()
        {
            // Cleared first so a group or new message ends with an empty list instead of a stale
            // one.
            mSMS_ListBox.ClearAllSMSItems();
            if (szTargetPhone.Length == 0)
            {
                return;
            }
            mSMS_ListBox.AddConversationBar(szTargetName);
            // The previous native list is released before its replacement is made; on the first
            // call vLocal_SMS is still null.
            Module1.ClearSmsList(vLocal_SMS);
            if (vLocal_SMS != null)
                Module1.DeleteSmsList(vLocal_SMS, 1u);
            vLocal_SMS = Module1.NewSmsList(Module1.ReadConversation(szTargetPhone));
            int i = 0;
            foreach (PCStore.Sms sms in Module1.GetSmsList(vLocal_SMS))
            {
                DateTime t;
                // A stamp that parses is shown as yyyy/MM/dd HH:mm, and one that does not is shown
                // raw. The raw stamp also goes to the item, since Module1 finds messages by it for
                // delete, lock and resend.
                string szTime = DateTime.TryParse(sms.TimeStamp, out t) ? t.ToString("yyyy/MM/dd HH:mm") : sms.TimeStamp;
                // Outbox items carry their send status; other messages carry 1 when read and 0
                // when not.
                int iStatus = sms.SrcDB == PCStore.SMS_DB_OUTBOX ? sms.Status : (sms.Read ? 1 : 0);
                // The last argument is the SIM slot for SIM messages and the position in this
                // listing otherwise. ListBox_Delete passes the value it gets back to DeleteSms
                // along with the in-SIM flag.
                mSMS_ListBox.CreateSMSItem(szTargetName, sms.Number, szTime, sms.TimeStamp, sms.Body, iStatus, sms.SrcDB, SmsIconType(sms), sms.InSIM ? sms.SimIndex : i);
                i++;
            }
            mSMS_ListBox.FocusOnLatest();
        }

        /// <summary>The list item's icon: 2 failed, 3 locked, 4 not delivered, 5 received, 6 in SIM, 7 sent.</summary>
        static int SmsIconType(PCStore.Sms sms)
        {
            // The checks run in priority order: a SIM copy shows 6 even if locked, and a locked
            // outbox message that failed shows 3, not 2. Only an unlocked outbox message reaches
            // the status checks, where sending gives 4 and any other non-failed status gives 7.
            if (sms.InSIM)
                return 6;
            if (sms.Locked)
                return 3;
            if (sms.SrcDB != PCStore.SMS_DB_OUTBOX)
                return 5;
            if (sms.Status == PCStore.SMS_STATUS_FAIL)
                return 2;
            return sms.Status == PCStore.SMS_STATUS_SENDING ? 4 : 7;
        }

        /// <summary>At least one recipient, each "Name &lt;number&gt;" or a typed number.</summary>
        bool CheckLegalContacts(string szContacts)
        {
            // A null or empty parse result counts as no recipient.
            List<string> numbers = Module1.ParseSmsRecipients(szContacts);
            return numbers != null && numbers.Count > 0;
        }

        /// <summary>The typed text becomes the draft to each recipient; an empty box drops their drafts.</summary>
        void SaveDraft()
        {
            // Called only from FormClosing, and only once the recipients parse.
            Module1.SaveSmsDraft(Module1.ParseSmsRecipients(mSMS_ContactBox.GetContact()), mSMS_InputBox.GetUserInput());
        }

        void timer_SIMSMSReady_Tick(object sender, EventArgs e)
        {
            if (Module1.UpdateSIMSMSReady())
            {
                // Stopped before listing so the conversation loads once; later arrivals are picked
                // up by timer_SendEventToTray_Tick.
                timer_SIMSMSReady.Stop();
                ListSMS();
            }
        }

        /// <summary>
        /// Messages that arrive in the open conversation are listed, and so read, within a second;
        /// the main window and the contacts window see that through the store.
        /// </summary>
        void timer_SendEventToTray_Tick(object sender, EventArgs e)
        {
            // Waits for bSIMSMSReady so it never lists before the initial load does, and skips
            // group and new-message windows through the empty target.
            if (Module1.bSIMSMSReady && szTargetPhone.Length > 0 && Module1.GetUnreadSmsCount(szTargetPhone) > 0)
            {
                ListSMS();
            }
        }

        /// <summary>The quick search lists the contacts whose name or number holds what is typed.</summary>
        void ContactBox_UserInput(string szInput)
        {
            // Empty input skips the search and yields an empty result, which hides the panel.
            ArrayList result = szInput.Length > 0 ? PCStore.SmsQuickSearch(Module1.GetContacts(vLocal_ContactList), szInput) : new ArrayList();
            if (result.Count == 0)
            {
                mSMS_QuickSearchPanel.ClearContacts();
                panel_QucikSearchResult.Visible = false;
                return;
            }
            panel_QucikSearchResult.Visible = true;
            // Shown before the update, so a size change raised while filling it passes the Visible
            // check in panel_QucikSearchResult_SizeChange.
            mSMS_QuickSearchPanel.UpdateQucikSearchResult(result);
        }

        /// <summary>
        /// Sends to every recipient through SMS_Sending (device and outbox); the sent text is no
        /// longer a draft. A new message to one number goes on as its conversation.
        /// </summary>
        void InputBox_SendSMS(string szText)
        {
            string szContacts = mSMS_ContactBox.GetContact();
            // Recipients are checked before the text, so a bad recipient list is reported even
            // when nothing is typed; empty text alone is ignored without a message.
            if (!CheckLegalContacts(szContacts))
            {
                ContactBox_InputWrong();
                return;
            }
            if (szText.Length == 0)
            {
                return;
            }
            List<string> numbers = Module1.ParseSmsRecipients(szContacts);
            SMS_Sending sending = new SMS_Sending(numbers.ToArray(), szText);
            // Blocks until the dialog closes. Its result is not read, so the box is cleared and
            // the drafts dropped whether the send finished, failed or was cancelled.
            sending.ShowDialog();
            mSMS_InputBox.ClearText();
            Module1.SaveSmsDraft(numbers, "");
            // Only a new message to a single number becomes a conversation; with two or more
            // numbers szTargetPhone and the list both stay empty.
            if (szTargetPhone.Length == 0 && numbers.Count == 1)
            {
                szTargetPhone = numbers[0];
                szTargetName = PCStore.Load().SmsNameOf(szTargetPhone);
            }
            ListSMS();
        }

        void InputBox_CountLetter(string szText)
        {
            int iSegments;
            int iMaxLength;
            // Module1 returns the letters left and gives back the segment count and the limit. The
            // box shows them as "left/segments" and is handed iMaxLength as its limit.
            int iLeft = Module1.CountSmsLetters(szText, out iSegments, out iMaxLength);
            mSMS_InputBox.SetCountLetter(iLeft.ToString() + "/" + iSegments.ToString(), iMaxLength);
        }

        void ListBox_Forward(string szContent)
        {
            // Only one pending forward is held; a second forward within 500 ms replaces the text
            // before the tick.
            szForward = szContent;
            timer_Forward.Start();
        }

        /// <summary>Once the item's menu has closed, a new message opens with the forwarded text.</summary>
        void timer_Forward_Tick(object sender, EventArgs e)
        {
            // Stopped first so each start opens exactly one window.
            timer_Forward.Stop();
            // A new, empty message window, shown modeless so this one stays usable.
            SMS_Main_V3 forward = new SMS_Main_V3();
            forward.mSMS_InputBox.InsertEmotionText(szForward);
            forward.Show();
        }

        /// <summary>A failed message is sent again; the new attempt replaces it in the outbox.</summary>
        void ListBox_ReSend(string szTimeStamp)
        {
            // The outbox record is found by its time stamp; if none is found, nothing is sent.
            PCStore.Sms sms = PCStore.Load().FindSms(PCStore.SMS_DB_OUTBOX, szTimeStamp);
            if (sms == null)
            {
                return;
            }
            SMS_Sending sending = new SMS_Sending(new string[] { sms.Number }, sms.Body);
            // Any result but Cancel, even a failed send, deletes the old record; a cancelled
            // resend keeps it.
            if (DialogResult.Cancel != sending.ShowDialog())
            {
                Module1.DeleteSms(false, 0, PCStore.SMS_DB_OUTBOX, szTimeStamp);
            }
            ListSMS();
        }

        void ListBox_Delete(bool bInSIM, int iIndex, int iSMS_Src_DB, string szTimeStamp, string szContent)
        {
            // Each single delete reloads at once, unlike the silent deletes of a delete-all.
            Module1.DeleteSms(bInSIM, iIndex, iSMS_Src_DB, szTimeStamp);
            ListSMS();
        }

        /// <summary>One message of a delete-all; the list reloads once at the end.</summary>
        void ListBox_Delete_Silent(bool bInSIM, int iIndex, int iSMS_Src_DB, string szTimeStamp, string szContent)
        {
            Module1.DeleteSms(bInSIM, iIndex, iSMS_Src_DB, szTimeStamp);
        }

        /// <summary>The list passes on each unlocked message to ListBox_Delete_Silent.</summary>
        void ListBox_DeleteAll()
        {
            mSMS_ListBox.DeleteAllSMS();
        }

        void ListBox_Lock(int iSMS_Src_DB, string szTimeStamp)
        {
            // The list is not reloaded here.
            Module1.SetSmsLocked(iSMS_Src_DB, szTimeStamp, true);
        }

        void ListBox_UnLock(int iSMS_Src_DB, string szTimeStamp)
        {
            Module1.SetSmsLocked(iSMS_Src_DB, szTimeStamp, false);
        }

       void UserInputEmotion(string szEmotion)
        {
            // After inserting, the panel closes and focus returns to typing.
            mSMS_InputBox.InsertEmotionText(szEmotion);
            panel_Icon.Visible = false;
            mSMS_InputBox.Focus();
        }

        void panel_QucikSearchResult_SelectContact(string szContact)
        {
            // The box takes the picked entry; the results are then cleared and hidden so the list
            // shows again.
            mSMS_ContactBox.UserSelectContactFromQucikSearch(szContact);
            mSMS_QuickSearchPanel.ClearContacts();
            panel_QucikSearchResult.Visible = false;
        }
        void panel_QucikSearchResult_SizeChange(int iHeight)
        {
            // A hidden panel is not resized. Panel and host get the same height so the hosted list
            // fills the panel exactly, with the width fixed at 320.
            if (panel_QucikSearchResult.Visible)
            {
                panel_QucikSearchResult.Size = new Size(320, iHeight);
                _host_SMS_QuickSearchPanel.Size = new Size(320, iHeight);
            }
        }
 
 
        void OpenEmotionPanel()
        {
            panel_Icon.Visible = true;
            // Focus lets panel_Icon_Leave hide the panel once focus moves elsewhere.
            panel_Icon.Focus();
        }

        void SMSLB_ListBox_Reload_After_DeleteAll()
        {
            ListSMS();
        }


        void ContactBox_InputWrong()
        {
            GeneralMsg MessageBox;
            // Modal notice that the recipients are invalid; both the send and the contact box's
            // own check raise it.
            MessageBox = new GeneralMsg(9);
            MessageBox.ShowDialog();
        }


        void OpenContactSelectionPanel()
        {
            SMS_V3_PhoneBook PhoneBook;
            // Cleared so nothing from an earlier pick is added again.
            textBox_SelectPhone.Text = "";
            PhoneBook = new SMS_V3_PhoneBook(textBox_SelectPhone);
            if(System.Windows.Forms.DialogResult.OK == PhoneBook.ShowDialog())
            {
                // All picked entries arrive as one string and go to the box in a single
                // AddContact.
                mSMS_ContactBox.AddContact(textBox_SelectPhone.Text);
            }
        }
 
        /// <summary>
        /// The buffer is freed right after Module1.AssignNativeString returns, so it must copy the
        /// characters. A null s yields a null pointer.
        /// </summary>
        void MarshalString(string s, Std.NativeStringBuffer* os)
        {
            char* chars;
            IntPtr nativeUTF16 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(s);
            chars = (char*)nativeUTF16.ToPointer();
            Module1.AssignNativeString(os, chars);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr(chars));
        }


        void panel_Icon_Leave(object sender, EventArgs e)
        {
            panel_Icon.Visible = false;
        }

        void SMS_Main_V3_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The draft is kept only when the recipients parse; text typed with no valid recipient
            // is dropped.
            string szResult = mSMS_ContactBox.GetContact();
            if (CheckLegalContacts(szResult))
            {
                SaveDraft();
            }

            System.Threading.Thread.Sleep(100);
            // The native lists this form owns are released here, the conversation first, then the
            // contacts.
            Module1.ClearSmsList(vLocal_SMS);
            if(vLocal_SMS != null)
                Module1.DeleteSmsList(vLocal_SMS, 1u);


            Module1.ClearContactList(vLocal_ContactList);
            if(vLocal_ContactList != null)
                Module1.DeleteContactList(vLocal_ContactList, 1u);

            Module1.ClearGroupList(vLocal_GroupList);
            if(vLocal_GroupList != null)
                Module1.DeleteGroupList(vLocal_GroupList, 1u);
        }
    }
}
