/*
 * Shows the device's profile names in a list and lets the user make one of them the default
 * profile. Load fills the list and preselects the current default. Selecting an entry enables the
 * Set Default button, whose click saves the chosen profile, records that in bProfileSaved and
 * closes the window. FormClosing turns that flag into the dialog result, so any other way of
 * closing reports Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ConnMsg
{
	public partial class Profile_SetDefault : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button_SetDefault;
		private System.Windows.Forms.Label label_ProfileList;
		private System.Windows.Forms.ListBox listBox_Profile;
		private System.ComponentModel.Container components;
		private unsafe LibSyncMgrLib._PROFILE_STRUCT* pProfile;
		bool bATT_SIM;
		bool bIn_LaunchUI;
		bool bProfileSaved;

		System.Resources.ResourceManager resources_ProfileSelect;
		System.Windows.Forms.PictureBox pictureBox_Banner;

		public Profile_SetDefault()
		{
			InitializeComponent();
			resources_ProfileSelect = new System.Resources.ResourceManager(typeof(Profile_SetDefault));
			Text = resources_ProfileSelect.GetString("Title");
			label_ProfileList.Text = resources_ProfileSelect.GetString("ProfileList");
			button_SetDefault.Text = resources_ProfileSelect.GetString("SetDefault");
		}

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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnMsg.Profile_SetDefault));
			this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
			this.button_SetDefault = new System.Windows.Forms.Button();
			this.label_ProfileList = new System.Windows.Forms.Label();
			this.listBox_Profile = new System.Windows.Forms.ListBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox_Banner
			// 
			this.pictureBox_Banner.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_Banner.Image")));
			this.pictureBox_Banner.Location = new System.Drawing.Point(0, 0);
			this.pictureBox_Banner.Name = "pictureBox_Banner";
			this.pictureBox_Banner.Size = new System.Drawing.Size(425, 50);
			this.pictureBox_Banner.TabIndex = 6;
			this.pictureBox_Banner.TabStop = false;
			// 
			// button_SetDefault
			// 
			this.button_SetDefault.Enabled = false;
			this.button_SetDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_SetDefault.Location = new System.Drawing.Point(298, 82);
			this.button_SetDefault.Name = "button_SetDefault";
			this.button_SetDefault.Size = new System.Drawing.Size(118, 24);
			this.button_SetDefault.TabIndex = 10;
			this.button_SetDefault.Click += new System.EventHandler(this.button_SetDefault_Click);
			// 
			// label_ProfileList
			// 
			this.label_ProfileList.Location = new System.Drawing.Point(9, 55);
			this.label_ProfileList.Name = "label_ProfileList";
			this.label_ProfileList.Size = new System.Drawing.Size(279, 25);
			this.label_ProfileList.TabIndex = 8;
			this.label_ProfileList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listBox_Profile
			// 
			this.listBox_Profile.ItemHeight = 19;
			this.listBox_Profile.Location = new System.Drawing.Point(9, 82);
			this.listBox_Profile.Name = "listBox_Profile";
			this.listBox_Profile.Size = new System.Drawing.Size(280, 118);
			this.listBox_Profile.TabIndex = 11;
			this.listBox_Profile.SelectedIndexChanged += new System.EventHandler(this.listBox_Profile_SelectedIndexChanged);
			// 
			// Profile_SetDefault
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.ClientSize = new System.Drawing.Size(424, 239);
			this.Controls.Add(this.listBox_Profile);
			this.Controls.Add(this.button_SetDefault);
			this.Controls.Add(this.label_ProfileList);
			this.Controls.Add(this.pictureBox_Banner);
			this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Profile_SetDefault";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Profile_SetDefault";
			this.Load += new System.EventHandler(this.Profile_SetDefault_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Profile_SetDefault_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Message 17 with LParam 1 is answered with 1, and message 22 with LParam 1 with 0, both
		/// without the default handling; every other message goes to the base WndProc.
		/// </summary>
		protected override void WndProc(ref Message pMsg)
		{
			int iLParam;

			if(17==pMsg.Msg)
			{
				iLParam = (int)pMsg.LParam.ToInt64();
				if(1==iLParam)
				{
					pMsg.Result=new IntPtr(1);
					return;
				}
			}
			else if(22==pMsg.Msg)
			{
				iLParam = (int)pMsg.LParam.ToInt64();
				if(1==iLParam)
				{
					pMsg.Result = (IntPtr)0;
					return;
				}
			}
			base.WndProc(ref pMsg);
		}

		/// <summary>
		/// Lists the device's profiles with the default one selected.
		/// </summary>
		void Profile_SetDefault_Load(object sender, System.EventArgs e)
		{
			listBox_Profile.Items.AddRange(Module1.Device.GetProfileNames());
			// If the default name is not in the list, no item ends up selected and the button
			// stays disabled.
			listBox_Profile.SelectedItem = Module1.Device.GetDefaultProfileName();
		}

		/// <summary>
		/// Makes the chosen profile the default one and closes the window.
		/// </summary>
		unsafe void button_SetDefault_Click(object sender, System.EventArgs e)
		{
			// The name is copied to unmanaged UTF-16 memory so it can be passed as char*; it is
			// freed only after both calls have returned.
			IntPtr szName = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(listBox_Profile.SelectedItem.ToString());
			Module1.SaveDefaultProfile(Module1.GetProfileByName((char*)szName));
			System.Runtime.InteropServices.Marshal.FreeHGlobal(szName);
			// Set before Close, since FormClosing reads it to choose OK.
			bProfileSaved = true;
			Close();
		}

		/// <summary>
		/// The result tells whether a default was set.
		/// </summary>
		void Profile_SetDefault_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			DialogResult = bProfileSaved ? DialogResult.OK : DialogResult.Cancel;
		}

		void listBox_Profile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(-1==listBox_Profile.SelectedIndex)
			{
				button_SetDefault.Enabled = false;
			}
			else
			{
				button_SetDefault.Enabled = true;
			}
		}

	}
}
