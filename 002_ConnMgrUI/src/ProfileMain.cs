/*
 * Lists the device's profiles and lets the user add, edit, delete them and pick the default one.
 * LoadProfile rebuilds the list from Module1.Device after each dialog that returns OK and after a
 * default is set. Image index 1 marks the default row, and the handlers read that index back to
 * find the default. The selection handler enables buttons from two things: whether the default row
 * is selected, and Module1.iCurrentConnectStatus. Profile names reach Module1 as unmanaged UTF-16
 * strings from Marshal.StringToHGlobalUni, each freed right after the call that uses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LibSyncMgrLib;

namespace ConnMgrUI
{
	public partial class ProfileMain : System.Windows.Forms.Form
	{
		public string szCurrentConnectedProfileName;

		private System.Windows.Forms.Label label_ProfileList;

		private System.Windows.Forms.Button button_New;

		private System.Windows.Forms.Button button_Edit;

		private System.Windows.Forms.Button button_Delete;

		private System.Windows.Forms.PictureBox pictureBox_Banner;

		private System.Windows.Forms.ListView listView_Profile;

		private System.Windows.Forms.ImageList imageList_Icon;

		private System.Windows.Forms.ColumnHeader columnHeader_Icon;

		private System.Windows.Forms.ColumnHeader columnHeader_Profile;

		private System.Windows.Forms.Button button_SetDefault;

		private System.ComponentModel.IContainer components;

		public ProfileMain(string szName)
		{
			InitializeComponent();
			szCurrentConnectedProfileName = szName;
			LoadProfile();
			button_Delete.Enabled = false;
			button_Edit.Enabled = false;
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileMain));
			this.label_ProfileList = new System.Windows.Forms.Label();
			this.button_New = new System.Windows.Forms.Button();
			this.button_Edit = new System.Windows.Forms.Button();
			this.button_Delete = new System.Windows.Forms.Button();
			this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
			this.listView_Profile = new System.Windows.Forms.ListView();
			this.columnHeader_Icon = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Profile = new System.Windows.Forms.ColumnHeader();
			this.imageList_Icon = new System.Windows.Forms.ImageList(this.components);
			this.button_SetDefault = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox_Banner).BeginInit();
			base.SuspendLayout();
			this.label_ProfileList.Location = new System.Drawing.Point(9, 55);
			this.label_ProfileList.Name = "label_ProfileList";
			this.label_ProfileList.Size = new System.Drawing.Size(279, 25);
			this.label_ProfileList.TabIndex = 1;
			this.label_ProfileList.Text = "Profile List";
			this.label_ProfileList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button_New.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_New.Location = new System.Drawing.Point(298, 82);
			this.button_New.Name = "button_New";
			this.button_New.Size = new System.Drawing.Size(118, 24);
			this.button_New.TabIndex = 2;
			this.button_New.Text = "New";
			this.button_New.Click += new System.EventHandler(this.button_New_Click);
			this.button_Edit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Edit.Location = new System.Drawing.Point(298, 118);
			this.button_Edit.Name = "button_Edit";
			this.button_Edit.Size = new System.Drawing.Size(118, 24);
			this.button_Edit.TabIndex = 3;
			this.button_Edit.Text = "Edit";
			this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
			this.button_Delete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Delete.Location = new System.Drawing.Point(298, 145);
			this.button_Delete.Name = "button_Delete";
			this.button_Delete.Size = new System.Drawing.Size(118, 24);
			this.button_Delete.TabIndex = 4;
			this.button_Delete.Text = "Delete";
			this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
			this.pictureBox_Banner.Location = new System.Drawing.Point(0, 0);
			this.pictureBox_Banner.Name = "pictureBox_Banner";
			this.pictureBox_Banner.Size = new System.Drawing.Size(425, 50);
			this.pictureBox_Banner.TabIndex = 5;
			this.pictureBox_Banner.TabStop = false;
			this.listView_Profile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader_Icon, this.columnHeader_Profile });
			this.listView_Profile.FullRowSelect = true;
			this.listView_Profile.Location = new System.Drawing.Point(9, 82);
			this.listView_Profile.MultiSelect = false;
			this.listView_Profile.Name = "listView_Profile";
			this.listView_Profile.Size = new System.Drawing.Size(280, 235);
			this.listView_Profile.SmallImageList = this.imageList_Icon;
			this.listView_Profile.TabIndex = 6;
			this.listView_Profile.UseCompatibleStateImageBehavior = false;
			this.listView_Profile.View = System.Windows.Forms.View.Details;
			this.listView_Profile.SelectedIndexChanged += new System.EventHandler(this.listView_Profile_SelectedIndexChanged);
			this.columnHeader_Icon.Text = "";
			this.columnHeader_Icon.Width = 19;
			this.columnHeader_Profile.Text = "Profile name";
			this.columnHeader_Profile.Width = 257;
			this.imageList_Icon.ImageStream = ((System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList_Icon.ImageStream"));
			this.imageList_Icon.TransparentColor = System.Drawing.SystemColors.Window;
			this.imageList_Icon.Images.SetKeyName(0, "");
			this.imageList_Icon.Images.SetKeyName(1, "");
			this.button_SetDefault.Enabled = false;
			this.button_SetDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_SetDefault.Location = new System.Drawing.Point(298, 181);
			this.button_SetDefault.Name = "button_SetDefault";
			this.button_SetDefault.Size = new System.Drawing.Size(118, 24);
			this.button_SetDefault.TabIndex = 7;
			this.button_SetDefault.Text = "Set as default";
			this.button_SetDefault.Click += new System.EventHandler(this.button_SetDefault_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
			this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.ClientSize = new System.Drawing.Size(424, 336);
			this.Controls.Add(this.button_SetDefault);
			this.Controls.Add(this.listView_Profile);
			this.Controls.Add(this.pictureBox_Banner);
			this.Controls.Add(this.button_Delete);
			this.Controls.Add(this.button_Edit);
			this.Controls.Add(this.button_New);
			this.Controls.Add(this.label_ProfileList);
			this.Font = new System.Drawing.Font("Segoe UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 136);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProfileMain";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ProfileMain";
			this.Load += new System.EventHandler(this.ProfileMain_Load);
            ((System.ComponentModel.ISupportInitialize)this.pictureBox_Banner).EndInit();
			base.ResumeLayout(false);
		}

		private void ProfileMain_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>Lists the device's profiles; the default one gets image 1.</summary>
		private void LoadProfile()
		{
			// The default name is read once, before the list is cleared. The comparison below is
			// ordinal and case-sensitive. For example, with names "A" and "B" and default "B", row
			// B gets image 1 and row A gets image 0.
			string szDefault = Module1.Device.GetDefaultProfileName();
			listView_Profile.Items.Clear();
			foreach (string szName in Module1.Device.GetProfileNames())
			{
				// The first column holds only the icon, so the text is empty. The name goes into
				// SubItems[1], which is where every handler reads it back.
				System.Windows.Forms.ListViewItem list_item = new System.Windows.Forms.ListViewItem("", szName == szDefault ? 1 : 0);
				list_item.SubItems.Add(szName);
				listView_Profile.Items.Add(list_item);
			}
			// Nothing is selected in the new list.
			button_Delete.Enabled = false;
			button_Edit.Enabled = false;
			// Set as default stays off until the selection handler finds a row that qualifies.
			button_SetDefault.Enabled = false;
		}

		private void button_New_Click(object sender, System.EventArgs e)
		{
			Profile_New profile_new = new Profile_New();
			// Only OK reloads the list; Cancel leaves the rows as they are.
			if (System.Windows.Forms.DialogResult.OK == profile_new.ShowDialog())
			{
				LoadProfile();
			}
		}

		private unsafe void button_Edit_Click(object sender, System.EventArgs e)
		{
			// Because of the return below, only the first selected item is handled. MultiSelect is
			// off, so there is at most one anyway.
			foreach (System.Windows.Forms.ListViewItem list_item in listView_Profile.SelectedItems)
			{
				// Copies the name as a null-terminated UTF-16 string for the char* parameter. It
				// is freed as soon as GetProfileByName returns, so the pointer is valid only
				// during that call.
				IntPtr sztmp = Marshal.StringToHGlobalUni(list_item.SubItems[1].Text);
				_PROFILE_STRUCT profile_struct = Module1.GetProfileByName((char*)sztmp);
				Marshal.FreeHGlobal(sztmp);
				// The address of the local struct stays valid only while this method runs. That
				// covers the modal ShowDialog below.
				Profile_New profile_edit = new Profile_New(&profile_struct);
				if (System.Windows.Forms.DialogResult.OK == profile_edit.ShowDialog())
				{
					LoadProfile();
				}
				return;
			}
		}

		private unsafe void button_Delete_Click(object sender, System.EventArgs e)
		{
			string currentProfileName;
			IEnumerator enumerator;
			System.Windows.Forms.ListViewItem list_item;
			System.Windows.Forms.ListViewItem.ListViewSubItem lv_subitem;
			Profile_Delete profile_delete_menu;
            IntPtr sztmp;
			System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItems = listView_Profile.SelectedItems;
			enumerator = selectedItems.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					list_item = (System.Windows.Forms.ListViewItem)enumerator.Current;
					lv_subitem = list_item.SubItems[1];
					currentProfileName = lv_subitem.Text;
					// The constructor of Profile_Delete does not read its first argument. Only the
					// name is shown in the prompt.
					profile_delete_menu = new Profile_Delete(0, currentProfileName);
					if (System.Windows.Forms.DialogResult.OK == profile_delete_menu.ShowDialog())
                    {
                        // The profile is deleted only after the user confirms. The list is then
                        // rebuilt, so its icon and the buttons are reset.
                        sztmp = Marshal.StringToHGlobalUni(currentProfileName);
						Module1.DeleteProfileByName((char*)sztmp);
                        Marshal.FreeHGlobal(sztmp);
                        LoadProfile();
					}
				}
			}
			catch (System.InvalidCastException)
			{
			}

			return;
			
		}

		private unsafe void button_SetDefault_Click(object sender, System.EventArgs e)
		{
			IEnumerator enumerator;
			char* t;
			char* s;
			int select_index = -1;
			string currentProfileName;
			System.Windows.Forms.ListViewItem.ListViewSubItem lv_subitem;
			System.Windows.Forms.ListViewItem list_item;
			string currentDefaultProfileName;
			System.Windows.Forms.ListViewItem.ListViewSubItem list_subitem;
			System.Windows.Forms.ListViewItem list_item_default;
			System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItems;
			_PROFILE_STRUCT profile_struct;
			_PROFILE_STRUCT profile_struct_default;
			int count = listView_Profile.Items.Count;
			selectedItems = listView_Profile.SelectedItems;
			enumerator = selectedItems.GetEnumerator();
			try
			{
				// Leaves select_index at the last selected row, or -1 when nothing is selected.
				// With MultiSelect off, that is the single selection.
				while (enumerator.MoveNext())
				{
					list_item = (System.Windows.Forms.ListViewItem)enumerator.Current;
					select_index = listView_Profile.Items.IndexOf(list_item);
				}
			}
			catch (System.InvalidCastException)
			{
			}
			try
			{
				// First saves every row that currently shows image 1 (the old default) through
				// SaveDefaultProfile. The selected profile is saved after it, so it is always the
				// last one saved.
				for (int i = 0; i < count; i++)
				{
					if (1 == listView_Profile.Items[i].ImageIndex)
					{
						list_item_default = listView_Profile.Items[i];
						list_subitem = list_item_default.SubItems[1];
						currentDefaultProfileName = list_subitem.Text;
						t = (char*)Marshal.StringToHGlobalUni(currentDefaultProfileName);
						profile_struct_default = Module1.GetProfileByName(t);
						// The pointer is freed before SaveDefaultProfile, which receives the
						// struct by value rather than the pointer.
						Marshal.FreeHGlobal(new IntPtr(t));
						Module1.SaveDefaultProfile(profile_struct_default);
					}
				}
			}
			catch (System.InvalidCastException)
			{
			}
			try
			{
				list_item = listView_Profile.Items[select_index];
				lv_subitem = list_item.SubItems[1];
				currentProfileName = lv_subitem.Text;
				s = (char*)Marshal.StringToHGlobalUni(currentProfileName);
				profile_struct = Module1.GetProfileByName(s);
				Marshal.FreeHGlobal(new IntPtr(s));
				Module1.SaveDefaultProfile(profile_struct);
			}
			catch (System.InvalidCastException)
			{
			}
			// Rebuilding re-reads the default name from the device, so image 1 moves to the row
			// the device now reports.
			LoadProfile();
			return;
		}

		private void listView_Profile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			IEnumerator enumerator;
			System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItems;
			System.Windows.Forms.ListViewItem list_item;
			selectedItems = listView_Profile.SelectedItems;
			enumerator = selectedItems.GetEnumerator();
			// An empty selection, as after LoadProfile clears the list, turns all three buttons
			// off.
			if (0 == selectedItems.Count)
			{
				button_Delete.Enabled = false;
				button_Edit.Enabled = false;
				button_SetDefault.Enabled = false;
			}
			else
			{
                try
                {
                    while (enumerator.MoveNext())
                    {
                        list_item = (System.Windows.Forms.ListViewItem)enumerator.Current;
                        // Delete is never enabled for the default row, and Set as default is only
                        // enabled for another row. With status 1, the default row gets no buttons
                        // and another row gets Delete and Edit. With any other status, the default
                        // row gets only Edit and another row gets all three.
                        if (list_item.ImageIndex == 1)
                        {
                            if (1 == Module1.iCurrentConnectStatus)
                            {
                                button_Delete.Enabled = false;
                                button_Edit.Enabled = false;
                                button_SetDefault.Enabled = false;
                            }
                            else
                            {
                                button_Delete.Enabled = false;
                                button_Edit.Enabled = true;
                                button_SetDefault.Enabled = false;
                            }
                        }
                        else if (1 == Module1.iCurrentConnectStatus)
                        {
                            button_Delete.Enabled = true;
                            button_Edit.Enabled = true;
                            button_SetDefault.Enabled = false;
                        }
                        else
                        {
                            button_Delete.Enabled = true;
                            button_Edit.Enabled = true;
                            button_SetDefault.Enabled = true;
                        }
                    }
                }
                catch (System.InvalidCastException)
                {
                }
			}
			
		}
	}
}
