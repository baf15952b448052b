/*
 * Runs the contacts window, a WinForms form that hosts the WPF search bar and GroupListBox in
 * ElementHost controls, with buttons below them. LoadAll rebuilds the whole list from a freshly
 * loaded PCStore and the SMS messages. Each menu handler of the list loads the store, changes it
 * and saves it, then patches the list (ShowInGroup, a layout refresh) or rebuilds it with LoadAll.
 * The display flags and the search text are kept in fields so every refresh lays out and filters
 * the rows the same way. The create dialogs report the new contact's GUID or group name through
 * the hidden textBox_Out, which is read after they return OK to focus the new entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using IxroTro;

namespace ConnMgrUI
{
	/// <summary>
	/// The contacts window, the hub of the Contact_* forms: the PC contacts by group in a
	/// GroupListBox (favourites, the user's groups, all contacts, unknown SMS numbers) with a
	/// Contact_SearchBar above it. Each menu of the list changes the PC store and the list; the
	/// buttons open the contact, group, import/export, setting and SMS windows.
	/// </summary>
	public partial class Contact_Main : Form
	{
		private GroupListBox mGroupListBox;
		private ElementHost _host_GroupLB;
		private Contact_SearchBar mSearchBar;
		private ElementHost _host_SearchBar;

		private System.Resources.ResourceManager resources_Contact_Main;
		/// <summary>
		/// Kept so each later RefreshAllLayout call filters by the text the user last typed; starts
		/// empty, so nothing is filtered.
		/// </summary>
		private string szSearchText = "";
		/// <summary>
		/// Only a starting value: LoadAll and the setting button overwrite both flags from the
		/// store's ShowIcon and ShowTel.
		/// </summary>
		private bool bDisplayIcon = true;
		private bool bDisplayTel;
		/// <summary>Hidden; the create windows write the new contact's GUID or group name here.</summary>
		private TextBox textBox_Out;

		private Button button_NewContact;
		private Button button_NewGroup;
		private Button button_NewSMS;
		private Button button_ImportExport;
		private Button button_Setting;

		public Contact_Main()
		{
			InitializeComponent();
			resources_Contact_Main = new System.Resources.ResourceManager(typeof(Contact_Main));
			Text = GetString("Title");
			button_NewContact.Text = GetString("NewContact");
			button_NewGroup.Text = GetString("NewGroup");
			button_NewSMS.Text = GetString("NewSMS");
			button_ImportExport.Text = GetString("ImportExport");
			button_Setting.Text = GetString("Setting");

			mSearchBar = new Contact_SearchBar(0, GetString("Search"));
			mSearchBar.mEV_SearchBar_TextChanged += new Event_SearchBar_TextChanged(SearchBar_TextChanged);
			_host_SearchBar.Child = mSearchBar;

			mGroupListBox = new GroupListBox(0);
			// The menu wording is set before LoadAll creates any group or row.
			mGroupListBox.SetMultiLangWording(GetString("Group_SendSMS"), GetString("Group_Rename"), GetString("Group_Delete"),
				GetString("Contact_AddToFavorite"), GetString("Contact_DeleteUnknown"), GetString("Contact_Delete"),
				GetString("Contact_Edit"), GetString("Contact_RemoveFromGroup"), GetString("Contact_MoveTo"),
				GetString("Contact_RemoveFromFavorite"), GetString("Contact_CopyTo"), GetString("Contact_AddToContacts"));
			mGroupListBox.mEV_GroupListBox_Group_Menu_SendSMS += new Event_GroupListBox_Group_Menu_SendSMS(Group_SendSMS);
			mGroupListBox.mEV_GroupListBox_Group_Menu_Rename += new Event_GroupListBox_Group_Menu_Rename(Group_Rename);
			mGroupListBox.mEV_GroupListBox_Group_Menu_Delete += new Event_GroupListBox_Group_Menu_Delete(Group_Delete);
			mGroupListBox.mEV_GroupListBox_Contact_SendSMSToContact += new Event_GroupListBox_Contact_SendSMSToContact(Contact_SendSMS);
			mGroupListBox.mEV_GroupListBox_Contact_Menu_Edit += new Event_GroupListBox_Contact_Menu_Edit(Contact_Edit);
			mGroupListBox.mEV_GroupListBox_Contact_Menu_Delete += new Event_GroupListBox_Contact_Menu_Delete(Contact_Delete);
			mGroupListBox.mEV_GroupListBox_Contact_Menu_AddToFavorite += new Event_GroupListBox_Contact_Menu_AddToFavorite(Contact_AddToFavorite);
			mGroupListBox.mEV_GroupListBox_Contact_Menu_RemoveFromFavorite += new Event_GroupListBox_Contact_Menu_RemoveFromFavorite(Contact_RemoveFromFavorite);
			mGroupListBox.mEV_GroupListBox_Contact_Menu_MoveToGroup += new Event_GroupListBox_Contact_Menu_MoveToGroup(Contact_MoveToGroup);
			mGroupListBox.mEV_GroupListBox_Contact_Menu_CopyToGroup += new Event_GroupListBox_Contact_Menu_CopyToGroup(Contact_CopyToGroup);
			mGroupListBox.mEV_GroupListBox_Contact_Menu_RemoveFromGroup += new Event_GroupListBox_Contact_Menu_RemoveFromGroup(Contact_RemoveFromGroup);
			mGroupListBox.mEV_GroupListBox_Contact_Menu_AddToContact += new Event_GroupListBox_Contact_Menu_AddToContact(Contact_AddToContacts);
			_host_GroupLB.Child = mGroupListBox;

			// Runs last, after every list event is hooked, so the rows it creates are wired to the
			// handlers below.
			LoadAll();
		}

		private string GetString(string szName)
		{
			// ResourceManager.GetString returns null for a name the resources do not hold.
			return resources_Contact_Main.GetString(szName);
		}

		protected override void Dispose(bool disposing)
		{
			// Standard dispose pattern: the designer container is disposed only on an explicit
			// Dispose, not from the finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this._host_SearchBar = new ElementHost();
			this._host_GroupLB = new ElementHost();
			this.textBox_Out = new TextBox();
			this.button_NewContact = new Button();
			this.button_NewGroup = new Button();
			this.button_NewSMS = new Button();
			this.button_ImportExport = new Button();
			this.button_Setting = new Button();
			this.SuspendLayout();
			this._host_SearchBar.Location = new Point(5, 5);
			this._host_SearchBar.Size = new Size(310, 30);
			this._host_GroupLB.Location = new Point(0, 40);
			this._host_GroupLB.Size = new Size(320, 450);
			this.textBox_Out.Visible = false;
			this.button_NewContact.Location = new Point(5, 498);
			this.button_NewContact.Size = new Size(100, 24);
			this.button_NewContact.Click += new EventHandler(this.button_NewContact_Click);
			this.button_NewGroup.Location = new Point(110, 498);
			this.button_NewGroup.Size = new Size(100, 24);
			this.button_NewGroup.Click += new EventHandler(this.button_NewGroup_Click);
			this.button_NewSMS.Location = new Point(215, 498);
			this.button_NewSMS.Size = new Size(100, 24);
			this.button_NewSMS.Click += new EventHandler(this.button_NewSMS_Click);
			this.button_ImportExport.Location = new Point(5, 528);
			this.button_ImportExport.Size = new Size(152, 24);
			this.button_ImportExport.Click += new EventHandler(this.button_ImportExport_Click);
			this.button_Setting.Location = new Point(163, 528);
			this.button_Setting.Size = new Size(152, 24);
			this.button_Setting.Click += new EventHandler(this.button_Setting_Click);
			this.ClientSize = new Size(320, 560);
			this.Controls.Add(this._host_SearchBar);
			this.Controls.Add(this._host_GroupLB);
			this.Controls.Add(this.textBox_Out);
			this.Controls.Add(this.button_NewContact);
			this.Controls.Add(this.button_NewGroup);
			this.Controls.Add(this.button_NewSMS);
			this.Controls.Add(this.button_ImportExport);
			this.Controls.Add(this.button_Setting);
			this.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Contact_Main";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Fills the list from the PC store: favourites, the user's groups, all contacts and the
		/// unknown SMS numbers (whose rows carry the number as their GUID), each contact with its
		/// unread and draft marks, laid out by the display setting and the search text.
		/// </summary>
		private void LoadAll()
		{
			// The store is read anew on each call, so the list always reflects what the last
			// handler saved.
			PCStore store = PCStore.Load();
			List<PCStore.Sms> messages = Module1.GetAllSms();
			bDisplayIcon = store.ShowIcon;
			bDisplayTel = store.ShowTel;

			// The list is emptied and rebuilt from scratch; the groups are created in the order
			// favourite, the user's groups, all, unknown.
			mGroupListBox.ClearAllItems();
			// The four CreateGroup calls differ in which flag is set: the first for the favourite
			// group, the third for the unknown group, the fourth for the all group.
			mGroupListBox.CreateGroup(true, GetString("Group_Favorite"), false, false);
			foreach (string szGroup in store.Groups)
			{
				mGroupListBox.CreateGroup(false, szGroup, false, false);
			}
			mGroupListBox.CreateGroup(false, GetString("Group_All"), false, true);
			mGroupListBox.CreateGroup(false, GetString("Group_Unknown"), true, false);

			// A contact gets a row in the favourite group if marked, one per group it lists, and
			// one in the all group; a favourite in two groups gets four rows.
			foreach (PCStore.Contact c in store.Contacts)
			{
				if (c.Favorite)
				{
					AddContactRow(PCStore.GROUP_FAVORITE, c, messages);
				}
				foreach (string szGroup in c.Groups)
				{
					AddContactRow(szGroup, c, messages);
				}
				AddContactRow(PCStore.GROUP_ALL, c, messages);
			}
			foreach (string szNumber in Module1.GetUnknownSmsNumbers())
			{
				PCStore.Contact unknown = new PCStore.Contact();
				unknown.GUID = szNumber;
				unknown.NickName = szNumber;
				unknown.FirstName = "";
				unknown.LastName = "";
				unknown.Mobile = szNumber;
				AddContactRow(PCStore.GROUP_UNKNOWN, unknown, messages);
			}
			mGroupListBox.RefreshAllLayout(bDisplayIcon, bDisplayTel, szSearchText);
		}

		private void AddContactRow(string szGroup, PCStore.Contact c, List<PCStore.Sms> messages)
		{
			// The marks come from every message whose number matches the contact's phone. Example:
			// two unread inbox messages and one draft give iUnread 2 and bDraft true; a read inbox
			// message adds nothing.
			int iUnread = 0;
			bool bDraft = false;
			foreach (PCStore.Sms m in messages)
			{
				if (PCStore.SameNumber(m.Number, c.Mobile))
				{
					iUnread += (m.SrcDB == PCStore.SMS_DB_INBOX && !m.Read) ? 1 : 0;
					bDraft |= m.SrcDB == PCStore.SMS_DB_DRAFT;
				}
			}
			// Missing first or last names are passed as empty strings; the last argument marks
			// rows of the unknown group.
			mGroupListBox.CreateContact(szGroup, bDisplayIcon, bDisplayTel, c.NickName, c.FirstName ?? "", c.LastName ?? "",
				c.Mobile, c.GUID, iUnread, bDraft, szGroup == PCStore.GROUP_UNKNOWN);
		}

		private void SearchBar_TextChanged(string szText)
		{
			szSearchText = szText;
			mGroupListBox.RefreshAllLayout(bDisplayIcon, bDisplayTel, szSearchText);
		}

		/// <summary>Opens an SMS window; the list is read again when it closes (read, draft).</summary>
		private void OpenSMS(string szContactGUID, string szGroupName)
		{
			// Shown modeless, so several SMS windows can be open; each one triggers a full reload
			// when it closes.
			SMS_Main_V3 sms = new SMS_Main_V3(szContactGUID, szGroupName);
			sms.FormClosed += new FormClosedEventHandler(this.SMS_FormClosed);
			sms.Show();
		}

		private void SMS_FormClosed(object sender, FormClosedEventArgs e)
		{
			LoadAll();
		}

		private void Group_SendSMS(string szGroupName)
		{
			OpenSMS(null, szGroupName);
		}

		private void Contact_SendSMS(string szContactGUID)
		{
			OpenSMS(szContactGUID, null);
		}

		private void button_NewSMS_Click(object sender, EventArgs e)
		{
			OpenSMS(null, null);
		}

		private void Group_Rename(string szGroupName)
		{
			// The dialog is shown before the store is loaded. The rename stops on cancel, an empty
			// or unchanged name, or a group the store no longer holds.
			string szNewName = AskGroupName(szGroupName);
			PCStore store = PCStore.Load();
			if (string.IsNullOrEmpty(szNewName) || szNewName == szGroupName || !store.Groups.Contains(szGroupName))
			{
				return;
			}
			// A name already used by another group is refused with a message, leaving store and
			// list unchanged.
			if (store.Groups.Contains(szNewName))
			{
				MessageBox.Show(this, GetString("Group_Exists"), Text);
				return;
			}
			// The store is saved before the list is renamed, so a failed save leaves the list
			// showing the old name.
			store.RenameGroup(szGroupName, szNewName);
			store.Save();
			mGroupListBox.RenameGroup(szGroupName, szNewName);
		}

		private void Group_Delete(string szGroupName)
		{
			// Nothing is changed unless the user answers Yes.
			if (MessageBox.Show(this, string.Format(GetString("Group_DeleteAsk"), szGroupName), Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			PCStore store = PCStore.Load();
			store.DeleteGroup(szGroupName);
			store.Save();
			mGroupListBox.DeleteGroup(szGroupName);
		}

		/// <summary>Edit from the unknown group means adding the number to the contacts.</summary>
		private void Contact_Edit(string szContactGUID, bool bUnknownGroup)
		{
			if (bUnknownGroup)
			{
				Contact_AddToContacts(szContactGUID);
				return;
			}
			// On OK the list is rebuilt and the edited contact is focused in the all group by its
			// known GUID; textBox_Out is not needed here.
			Contact_CreateContact edit = new Contact_CreateContact(false, false, szContactGUID, null, textBox_Out);
			if (edit.ShowDialog(this) == DialogResult.OK)
			{
				LoadAll();
				mGroupListBox.FocusAContact(PCStore.GROUP_ALL, szContactGUID);
			}
		}

		/// <summary>The row of an unknown number carries the number as its GUID.</summary>
		private void Contact_AddToContacts(string szNumber)
		{
			Contact_CreateContact add = new Contact_CreateContact(true, true, null, szNumber, textBox_Out);
			if (add.ShowDialog(this) == DialogResult.OK)
			{
				LoadAll();
				mGroupListBox.FocusAContact(PCStore.GROUP_ALL, textBox_Out.Text);
			}
		}

		private void button_NewContact_Click(object sender, EventArgs e)
		{
			Contact_CreateContact create = new Contact_CreateContact(true, false, null, null, textBox_Out);
			if (create.ShowDialog(this) == DialogResult.OK)
			{
				LoadAll();
				mGroupListBox.FocusAContact(PCStore.GROUP_ALL, textBox_Out.Text);
			}
		}

		/// <summary>
		/// Deletes a contact (and its photo) from the store; for an unknown number, its messages on
		/// the PC and the SIM.
		/// </summary>
		private void Contact_Delete(string szContactGUID)
		{
			PCStore store = PCStore.Load();
			PCStore.Contact c = store.FindContact(szContactGUID);
			// The unknown-number row has no stored contact, so its number stands in as the name in
			// the question.
			string szName = c != null ? c.NickName : szContactGUID;
			if (MessageBox.Show(this, string.Format(GetString("Contact_DeleteAsk"), szName), Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			if (c != null)
			{
				store.DeleteContact(szContactGUID);
				store.Save();
			}
			else
			{
				// For an unknown number, every message with a matching number is deleted, each
				// identified by its SIM flag, SIM index, source box and time stamp.
				foreach (PCStore.Sms m in Module1.GetAllSms())
				{
					if (PCStore.SameNumber(m.Number, szContactGUID))
					{
						Module1.DeleteSms(m.InSIM, m.SimIndex, m.SrcDB, m.TimeStamp);
					}
				}
			}
			LoadAll();
		}

		/// <summary>Adds the contact's row to a group of the list, as the store now has it.</summary>
		private void ShowInGroup(string szGroup, string szContactGUID)
		{
			// Loaded again after the caller's save, so the new row shows the contact as stored,
			// with its current unread and draft marks.
			PCStore.Contact c = PCStore.Load().FindContact(szContactGUID);
			AddContactRow(szGroup, c, Module1.GetAllSms());
			mGroupListBox.RefreshAllLayout(bDisplayIcon, bDisplayTel, szSearchText);
		}

		private void Contact_AddToFavorite(string szContactGUID)
		{
			PCStore store = PCStore.Load();
			PCStore.Contact c = store.FindContact(szContactGUID);
			// A contact already marked favourite is skipped, so the favourite group never gets a
			// second row for it.
			if (c != null && !c.Favorite)
			{
				c.Favorite = true;
				store.Save();
				ShowInGroup(PCStore.GROUP_FAVORITE, szContactGUID);
			}
		}

		/// <summary>The favourite group has already dropped the row.</summary>
		private void Contact_RemoveFromFavorite(string szContactGUID)
		{
			PCStore store = PCStore.Load();
			PCStore.Contact c = store.FindContact(szContactGUID);
			if (c != null)
			{
				c.Favorite = false;
				store.Save();
			}
			mGroupListBox.RefreshAllLayout(bDisplayIcon, bDisplayTel, szSearchText);
		}

		/// <summary>The old group has already dropped the row; the new group gets it.</summary>
		private void Contact_MoveToGroup(string szContactGUID, string sz_Old_GroupName, string sz_New_GroupName)
		{
			PCStore store = PCStore.Load();
			PCStore.Contact c = store.FindContact(szContactGUID);
			if (c != null)
			{
				// Moving is a remove from the old group plus an add to the new one in the
				// contact's group list, saved once.
				c.Groups.Remove(sz_Old_GroupName);
				c.Groups.Add(sz_New_GroupName);
				store.Save();
				ShowInGroup(sz_New_GroupName, szContactGUID);
			}
		}

		private void Contact_CopyToGroup(string szContactGUID, string sz_New_GroupName)
		{
			PCStore store = PCStore.Load();
			PCStore.Contact c = store.FindContact(szContactGUID);
			if (c != null)
			{
				// No duplicate check here; the copy menu of the contact row lists only groups that
				// do not already hold the contact.
				c.Groups.Add(sz_New_GroupName);
				store.Save();
				ShowInGroup(sz_New_GroupName, szContactGUID);
			}
		}

		/// <summary>The group has already dropped the row.</summary>
		private void Contact_RemoveFromGroup(string szContactGUID, string sz_Old_GroupName)
		{
			PCStore store = PCStore.Load();
			PCStore.Contact c = store.FindContact(szContactGUID);
			if (c != null)
			{
				c.Groups.Remove(sz_Old_GroupName);
				store.Save();
			}
			mGroupListBox.RefreshAllLayout(bDisplayIcon, bDisplayTel, szSearchText);
		}

		private void button_NewGroup_Click(object sender, EventArgs e)
		{
			Contact_CreateGroup create = new Contact_CreateGroup(textBox_Out);
			if (create.ShowDialog(this) == DialogResult.OK)
			{
				LoadAll();
				mGroupListBox.FocusAGroup(textBox_Out.Text);
			}
		}

		private void button_ImportExport_Click(object sender, EventArgs e)
		{
			// The list is rebuilt whatever the dialog returns, since import may have changed the
			// store before a cancel.
			new Contact_ImportExport().ShowDialog(this);
			LoadAll();
		}

		/// <summary>The setting is stored by Contact_Setting and applied here.</summary>
		private void button_Setting_Click(object sender, EventArgs e)
		{
			// Only OK reapplies the setting: both flags are read back from the store and the rows
			// are laid out again.
			if (new Contact_Setting().ShowDialog(this) == DialogResult.OK)
			{
				PCStore store = PCStore.Load();
				bDisplayIcon = store.ShowIcon;
				bDisplayTel = store.ShowTel;
				mGroupListBox.RefreshAllLayout(bDisplayIcon, bDisplayTel, szSearchText);
			}
		}

		/// <summary>Asks for a group's new name; null when cancelled.</summary>
		private string AskGroupName(string szOldName)
		{
			using (Form dlg = new Form())
			{
				TextBox textBox_Name = new TextBox();
				textBox_Name.Text = szOldName;
				// Names are capped at 30 characters and trimmed; a name of only spaces becomes
				// empty and is refused by Group_Rename.
				textBox_Name.MaxLength = 30;
				textBox_Name.Location = new Point(12, 12);
				textBox_Name.Width = 296;
				Button button_OK = new Button();
				button_OK.Text = GetString("OK");
				button_OK.DialogResult = DialogResult.OK;
				button_OK.Location = new Point(106, 48);
				button_OK.Size = new Size(98, 24);
				Button button_Cancel = new Button();
				button_Cancel.Text = GetString("Cancel");
				button_Cancel.DialogResult = DialogResult.Cancel;
				button_Cancel.Location = new Point(210, 48);
				button_Cancel.Size = new Size(98, 24);
				dlg.Text = GetString("Group_Rename");
				dlg.Font = Font;
				dlg.ClientSize = new Size(320, 84);
				dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
				dlg.StartPosition = FormStartPosition.CenterParent;
				dlg.MaximizeBox = false;
				dlg.MinimizeBox = false;
				dlg.ShowInTaskbar = false;
				dlg.AcceptButton = button_OK;
				dlg.CancelButton = button_Cancel;
				dlg.Controls.AddRange(new Control[] { textBox_Name, button_OK, button_Cancel });
				// The text is read before the using block disposes the dialog.
				return dlg.ShowDialog(this) == DialogResult.OK ? textBox_Name.Text.Trim() : null;
			}
		}
	}
}
