/*
 * Modal contact picker for the SMS window. The constructor wraps the store's contacts in a native
 * list and adds those with a mobile number to a hosted Contact_SelectLB. It keeps the caller's
 * TextBox as its output. OK is enabled only while the list reports a selection; pressing it writes
 * the picks into that TextBox and closes with DialogResult.OK. The native list is released in
 * FormClosing on every way out.
 */
using System;
using System.Windows.Forms;


namespace ConnMgrUI
{
    unsafe public partial class SMS_V3_PhoneBook : Form
    {
        Std.ContactListHandle* vLocal_ContactList;
        /// <summary>
        /// The caller's box, the dialog's only way to hand back its picks.
        /// </summary>
        TextBox pTarget;
        IxroTro.Contact_SelectLB mainListBox;
        System.Windows.Forms.Integration.ElementHost _host;


        private Button button_OK;
        private Button button_Cancel;
        System.Resources.ResourceManager resources_SMS_V3_PhoneBook;
        private ImageList imageList1;
        private System.ComponentModel.IContainer components;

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
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Enabled = false;
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_OK.Location = new System.Drawing.Point(133, 328);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(118, 24);
            this.button_OK.TabIndex = 6;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Cancel.Location = new System.Drawing.Point(257, 328);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(118, 24);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SMS_V3_PhoneBook
            // 
            this.ClientSize = new System.Drawing.Size(385, 360);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SMS_V3_PhoneBook";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SMS_V3_PhoneBook";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SMS_V3_PhoneBook_FormClosing);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Lists the PC store's contacts that have a mobile number; OK writes the checked ones into
        /// target as "Name &lt;number&gt;," entries.
        /// </summary>
        public SMS_V3_PhoneBook(TextBox target)
        {
            InitializeComponent();
            resources_SMS_V3_PhoneBook = new System.Resources.ResourceManager(typeof(SMS_V3_PhoneBook));
            this.Text = resources_SMS_V3_PhoneBook.GetString("Title");
            button_OK.Text = resources_SMS_V3_PhoneBook.GetString("OK");
            button_Cancel.Text = resources_SMS_V3_PhoneBook.GetString("Cancel");
            pTarget = target;

            mainListBox = new IxroTro.Contact_SelectLB(0);
            // List and host share 385 by 320, leaving the strip below y 320 for the buttons at y
            // 328.
            mainListBox.SetListBoxSize(385, 320);
            mainListBox.mEV_Contact_SelectLB_ContactSelected += new IxroTro.Event_Contact_SelectLB_ContactSelected(ContactLB_SelectedChanged);
            _host = new System.Windows.Forms.Integration.ElementHost();
            _host.Location = new System.Drawing.Point(0, 0);
            _host.Size = new System.Drawing.Size(385, 320);
            _host.Child = mainListBox;
            this.Controls.Add(_host);

            // Owned by this dialog and released in SMS_V3_PhoneBook_FormClosing.
            vLocal_ContactList = Module1.NewContactList(ConnMgrUI.PCStore.Load().Contacts);
            foreach (ConnMgrUI.PCStore.Contact contact in Module1.GetContacts(vLocal_ContactList))
            {
                if (!string.IsNullOrEmpty(contact.Mobile))
                {
                    mainListBox.AddContact(contact.NickName, contact.Mobile, contact.GUID);
                }
            }
        }

        void button_OK_Click(object sender, EventArgs e)
        {
            System.Collections.ArrayList selected = new System.Collections.ArrayList();
            mainListBox.GetNameMobile(selected);
            // Entries are joined with no separator added, replacing whatever the box held.
            pTarget.Text = string.Concat(selected.ToArray());
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Copies s into a temporary unmanaged UTF-16 buffer that is freed right after
        /// Module1.AssignNativeString returns, so it must copy the characters rather than keep the
        /// pointer. A null s yields a null pointer.
        /// </summary>
        void MarshalString(string s, Std.NativeStringBuffer* os)
        {
            char* chars;
            IntPtr nativeUTF16 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(s);
            chars = (char*)nativeUTF16.ToPointer();
            Module1.AssignNativeString(os, chars);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new IntPtr(chars));
        }

        void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();

        }

        void ContactLB_SelectedChanged(bool bSelected)
        {
            // Follows each selection event, so OK turns off again when the list reports nothing
            // selected.
            if(bSelected)
                button_OK.Enabled = true;
            else
                button_OK.Enabled = false;
            
        }
        void SMS_V3_PhoneBook_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing runs for OK, Cancel and the title-bar close alike, since each ends in
            // Close.
            Module1.ClearContactList(vLocal_ContactList);
            if(vLocal_ContactList != null)
                Module1.DeleteContactList(vLocal_ContactList, 1u);
        }
    }

}
