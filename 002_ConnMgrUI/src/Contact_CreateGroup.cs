/*
 * Lets the user name a new group and tick PC contacts, then stores that group in the PC store. The
 * constructor loads the store and builds native contact and group lists through Module1. It fills
 * a hosted selection list with each contact's nickname, mobile number and GUID. OK is enabled only
 * while the name box is non-empty and at least one contact is ticked; the two change handlers
 * check the same pair of conditions. On OK the name is checked against the group list, then the
 * store is reloaded, changed and saved. Closing frees both native lists.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Std;

namespace ConnMgrUI
{
	public partial class Contact_CreateGroup : System.Windows.Forms.Form
	{
		private bool bFormClosing;

		/// <summary>
		/// Native handles created in the constructor and released in
		/// Contact_CreateGroup_FormClosing; they must not be touched after the form closes.
		/// </summary>
		private unsafe ContactListHandle* vLocal_ContactList;
		private unsafe GroupListHandle* vLocal_GroupList;

		private TextBox szOut_NewGroup;

		private IxroTro.Contact_SelectLB mainListBox;
		/// <summary>
		/// ElementHost.Child takes a WPF element, so the selection list is placed on this WinForms
		/// dialog through this host.
		/// </summary>
		private System.Windows.Forms.Integration.ElementHost _host;

		private System.Windows.Forms.PictureBox pictureBox_Banner;

		/// <summary>
		/// Lists the PC contacts to tick; on OK the new group's name is written to szOutGroup.
		/// </summary>
		public unsafe Contact_CreateGroup(TextBox szOutGroup)
		{
			InitializeComponent();
			resources_Contact_CreateGroup = new System.Resources.ResourceManager(typeof(Contact_CreateGroup));
			szOut_NewGroup = szOutGroup;
			this.Text = resources_Contact_CreateGroup.GetString("Title");
			label_Desc.Text = resources_Contact_CreateGroup.GetString("Desc");
			label_GroupName.Text = resources_Contact_CreateGroup.GetString("GroupName");
			button_OK.Text = resources_Contact_CreateGroup.GetString("OK");
			button_Cancel.Text = resources_Contact_CreateGroup.GetString("Cancel");
			// OK stays disabled until both handlers at the bottom of the class see a name and a
			// ticked contact.
			button_OK.Enabled = false;

			mainListBox = new IxroTro.Contact_SelectLB(0);
			// Same 473x350 size as _host below, so the list fills its host exactly.
			mainListBox.SetListBoxSize(473, 350);
			mainListBox.mEV_Contact_SelectLB_ContactSelected += new IxroTro.Event_Contact_SelectLB_ContactSelected(ContactLB_SelectedChanged);
			_host = new System.Windows.Forms.Integration.ElementHost();
			_host.Location = new System.Drawing.Point(21, 133);
			_host.Size = new System.Drawing.Size(473, 350);
			_host.Child = mainListBox;
			Controls.Add(_host);

			// This load only seeds the lists; button_OK_Click loads the store again before
			// changing it.
			PCStore store = PCStore.Load();
			vLocal_ContactList = Module1.NewContactList(store.Contacts);
			vLocal_GroupList = Module1.NewGroupList(store.Groups);
			foreach (PCStore.Contact c in Module1.GetContacts(vLocal_ContactList))
			{
				// The GUID goes with each row so the ticked rows can be mapped back to store
				// contacts in button_OK_Click.
				mainListBox.AddContact(c.NickName, c.Mobile, c.GUID);
			}
		}

		/// <summary>
		/// Stores the group with the ticked contacts. A name that is already a group is refused.
		/// </summary>
		private unsafe void button_OK_Click(object sender, System.EventArgs e)
		{
			string szName = textBox_GroupName.Text;
			// The check uses the group list built when the dialog opened. The == comparison is
			// exact and case-sensitive, so "Work" is refused when "Work" exists but "work" is
			// accepted.
			for (uint i = 0; i < Module1.GetGroupCount(vLocal_GroupList); i++)
			{
				if (Module1.GetNativeString(Module1.GetGroupAt(vLocal_GroupList, i)) == szName)
				{
					// Returning here leaves the dialog open so the user can pick another name.
					MessageBox.Show(this, resources_Contact_CreateGroup.GetString("Exists"), this.Text);
					return;
				}
			}
			System.Collections.ArrayList selected = new System.Collections.ArrayList();
			mainListBox.GetSeletectContacts(selected);
			PCStore store = PCStore.Load();
			store.Groups.Add(szName);
			// Each item is cast to string; a GUID with no matching contact in the freshly loaded
			// store is skipped.
			foreach (string szGUID in selected)
			{
				PCStore.Contact c = store.FindContact(szGUID);
				if (c != null)
				{
					c.Groups.Add(szName);
				}
			}
			store.Save();
			// The caller's TextBox gets the name before the dialog closes, so it can be read once
			// the dialog returns OK.
			szOut_NewGroup.Text = szName;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Copies s into unmanaged UTF-16 memory, passes the pointer to Module1.AssignNativeString,
		/// then frees that memory, so os must take its own copy before this returns.
		/// </summary>
		private unsafe void MarshalString(String s, NativeStringBuffer* os)
		{
			char* chars = (char*)(Marshal.StringToHGlobalUni(s)).ToPointer();
			Module1.AssignNativeString(os, chars);
			Marshal.FreeHGlobal(new IntPtr(chars));
		}

		public System.Resources.ResourceManager resources_Contact_CreateGroup;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label label_Desc;
		private System.Windows.Forms.Label label_GroupName;
		private System.Windows.Forms.TextBox textBox_GroupName;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label_Desc = new System.Windows.Forms.Label();
			this.label_GroupName = new System.Windows.Forms.Label();
			this.textBox_GroupName = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox_Banner
			// 
			this.pictureBox_Banner.Location = new System.Drawing.Point(0, 0);
			this.pictureBox_Banner.Name = "pictureBox_Banner";
			this.pictureBox_Banner.Size = new System.Drawing.Size(506, 50);
			this.pictureBox_Banner.TabIndex = 6;
			this.pictureBox_Banner.TabStop = false;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label_Desc
			// 
			this.label_Desc.Location = new System.Drawing.Point(21, 57);
			this.label_Desc.Name = "label_Desc";
			this.label_Desc.Size = new System.Drawing.Size(473, 35);
			this.label_Desc.TabIndex = 33;
			this.label_Desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_GroupName
			// 
			this.label_GroupName.AutoSize = true;
			this.label_GroupName.Location = new System.Drawing.Point(21, 99);
			this.label_GroupName.Name = "label_GroupName";
			this.label_GroupName.Size = new System.Drawing.Size(0, 19);
			this.label_GroupName.TabIndex = 34;
			// 
			// textBox_GroupName
			// 
			this.textBox_GroupName.Location = new System.Drawing.Point(119, 97);
			this.textBox_GroupName.MaxLength = 30;
			this.textBox_GroupName.Name = "textBox_GroupName";
			this.textBox_GroupName.Size = new System.Drawing.Size(375, 26);
			this.textBox_GroupName.TabIndex = 35;
			this.textBox_GroupName.TextChanged += new System.EventHandler(this.textBox_GroupName_TextChanged);
			// 
			// button_OK
			// 
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_OK.Location = new System.Drawing.Point(255, 492);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(118, 24);
			this.button_OK.TabIndex = 36;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Cancel.Location = new System.Drawing.Point(376, 492);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(118, 24);
			this.button_Cancel.TabIndex = 37;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// Contact_CreateGroup
			// 
			this.ClientSize = new System.Drawing.Size(506, 526);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.textBox_GroupName);
			this.Controls.Add(this.label_GroupName);
			this.Controls.Add(this.label_Desc);
			this.Controls.Add(this.pictureBox_Banner);
			this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 
				((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Contact_CreateGroup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Contact_CreateGroup";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Contact_CreateGroup_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Runs for both Cancel and OK, since both end in Close, so the native lists are released
		/// on every exit path.
		/// </summary>
		private unsafe void Contact_CreateGroup_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{

			bFormClosing = true;

			Module1.ClearContactList(vLocal_ContactList);
			if (vLocal_ContactList != null)
			{
				Module1.DeleteContactList(vLocal_ContactList, 1u);
			}
			Module1.ClearGroupList(vLocal_GroupList);
			if (vLocal_GroupList != null)
			{
				Module1.DeleteGroupList(vLocal_GroupList, 1u);
			}
		}

		private void ContactLB_SelectedChanged(bool bSelected)
		{
			// Ticking contacts alone is not enough; the name box must also be non-empty, matching
			// textBox_GroupName_TextChanged.
			if (bSelected == true && textBox_GroupName.Text.Length > 0)
				button_OK.Enabled = true;
			else
				button_OK.Enabled = false;
		}

		private void textBox_GroupName_TextChanged(object sender, System.EventArgs e)
		{
			if (textBox_GroupName.Text.Length > 0 && mainListBox.IfContactSelected() == true)
				button_OK.Enabled = true;
			else
				button_OK.Enabled = false;
		}
	}
}
