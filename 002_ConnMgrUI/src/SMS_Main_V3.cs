using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxroTro;
using System.Drawing;




namespace ConnMgrUI
{
    unsafe public partial class SMS_Main_V3 : Form
    {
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

        string szIn_GroupName;
        string szIn_ContactGUID;

        string szTargetPhone;
        string szOriginalPhone;
        string szTargetName;
        bool bIsTRSIM;

        Std.SmsHandle* vLocal_SMS;
        Std.ContactListHandle* vLocal_ContactList;
        Std.GroupListHandle* vLocal_GroupList;
        private Panel panel_QucikSearchResult;

        private Timer timer_SendEventToTray;
        string szForward;
    
        private System.ComponentModel.IContainer components;
        private Timer timer_SIMSMSReady;
        System.Resources.ResourceManager resources_SMSMainV3;
        private Panel panel_Icon;
        /// <summary>
        /// Zero width, so it is never seen. It only carries the phone book's selection back to this
        /// form.
        /// </summary>
        private TextBox textBox_SelectPhone;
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

       /// <summary>
       /// Focus returns to the input box so typing can continue after the emoticon.
       /// </summary>
       void UserInputEmotion(string szEmotion)
        {
            mSMS_InputBox.InsertEmotionText(szEmotion);
            panel_Icon.Visible = false;
            mSMS_InputBox.Focus();
        }

        /// <summary>
        /// The contact is taken before the results are cleared and the panel hidden.
        /// </summary>
        void panel_QucikSearchResult_SelectContact(string szContact)
        {
            mSMS_ContactBox.UserSelectContactFromQucikSearch(szContact);
            mSMS_QuickSearchPanel.ClearContacts();
            panel_QucikSearchResult.Visible = false;
        }
        /// <summary>
        /// Resized only while visible. Width stays 320, the form's client width, and panel and host
        /// get the same height so the host keeps filling the panel.
        /// </summary>
        void panel_QucikSearchResult_SizeChange(int iHeight)
        {
            if (panel_QucikSearchResult.Visible)
            {
                panel_QucikSearchResult.Size = new Size(320, iHeight);
                _host_SMS_QuickSearchPanel.Size = new Size(320, iHeight);
            }
        }
 
 
        /// <summary>
        /// Focusing the panel is what lets panel_Icon_Leave hide it once focus moves elsewhere.
        /// </summary>
        void OpenEmotionPanel()
        {
            panel_Icon.Visible = true;
            panel_Icon.Focus();
        }

        void SMSLB_ListBox_Reload_After_DeleteAll()
        {
            ListSMS();
        }


        void ContactBox_InputWrong()
        {
            GeneralMsg MessageBox;
            MessageBox = new GeneralMsg(9);
            MessageBox.ShowDialog();
        }


        /// <summary>
        /// The carrier box is cleared first so a value left over from an earlier pick is not added.
        /// A contact is added only when the dialog returns OK.
        /// </summary>
        void OpenContactSelectionPanel()
        {
            SMS_V3_PhoneBook PhoneBook;
            textBox_SelectPhone.Text = "";
            PhoneBook = new SMS_V3_PhoneBook(textBox_SelectPhone);
            if(System.Windows.Forms.DialogResult.OK == PhoneBook.ShowDialog())
            {
                mSMS_ContactBox.AddContact(textBox_SelectPhone.Text);
            }
        }
 
        /// <summary>
        /// The buffer is freed right after AssignString returns, so AssignString must copy it. A
        /// null s yields a null pointer.
        /// </summary>
        void MarshalString(string s, Std.NativeStringBuffer* os)
        {
            char* chPtr;
            IntPtr a = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(s);
            chPtr = (char*)a.ToPointer();
            NativeInterop.AssignString(os, chPtr);
            IntPtr chPtr2 = new IntPtr((void*)chPtr);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(chPtr2);
        }


        void panel_Icon_Leave(object sender, EventArgs e)
        {
            panel_Icon.Visible = false;
        }

        /// <summary>
        /// The draft is saved only when the contact field passes CheckLegalContacts, and this
        /// happens before any native list is released.
        /// </summary>
        void SMS_Main_V3_FormClosing(object sender, FormClosingEventArgs e)
        {
            Std.GroupListHandle* copyOfVLocal_GroupList;
            Std.ContactListHandle* copyOfVLocal_ContactList;
            Std.SmsHandle* copyOfVLocal_SMS;
            string szResult = null;
            szResult = mSMS_ContactBox.GetContact();
            if (CheckLegalContacts(szResult))
            {
                SaveDraft();
            }

            System.Threading.Thread.Sleep(100);
            // Each of the three native lists owned by this form is cleared, then deleted only when
            // its pointer is non-null.
            NativeInterop.ClearSmsList(vLocal_SMS);
            copyOfVLocal_SMS = vLocal_SMS;
            if((void*)copyOfVLocal_SMS != null)
                NativeInterop.DeleteSmsList(copyOfVLocal_SMS, 1u);


            NativeInterop.ClearContactList(vLocal_ContactList);
            copyOfVLocal_ContactList = vLocal_ContactList;
            if((void*)copyOfVLocal_ContactList != null)
                NativeInterop.DeleteContactList(copyOfVLocal_ContactList, 1u);

            NativeInterop.ClearGroupList(vLocal_GroupList);
            copyOfVLocal_GroupList = vLocal_GroupList;
            if((void*)copyOfVLocal_GroupList != null)
                NativeInterop.DeleteGroupList(copyOfVLocal_GroupList, 1u);
        }
    }
}
