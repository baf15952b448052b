/*
 * A dialog that creates or edits a connection profile and stores it through
 * Module1.Device.SetProfile. The parameterless constructor sets the localized texts. The pointer
 * constructor also records the profile to edit, and Load copies its strings into the boxes. Hidden
 * labels carry state between handlers: label_ProfileName holds the name to save under and
 * label_Current_Auth holds the auth type as text. Load Default opens Profile_LoadDefault and, on
 * OK, copies its chosen settings in, auth type included. Save requires a non-blank APN, names a
 * new profile after the trimmed APN, and builds a fresh _PROFILE_STRUCT from the fields.
 */
#pragma warning disable 1591

namespace ConnMgrUI
{
    using System;
    using System.Resources;
    using System.Windows.Forms;

    using LibSyncMgrLib;



    public partial class Profile_New : Form
	{
        /// <summary>
        /// The profile being edited, or null for a new one. It is read in Load, so the memory it
        /// points to must still be valid when the form loads.
        /// </summary>
        unsafe _PROFILE_STRUCT* OriginalProfile;
        Boolean bATT_SIM;

		public ResourceManager resources_Profile_New;

        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.PictureBox pictureBox_Banner;
		private System.Windows.Forms.TextBox textBox_APN;
		private System.Windows.Forms.Label label_APN;
		private System.Windows.Forms.TextBox textBox_Password;
		private System.Windows.Forms.TextBox textBox_UserName;
		private System.Windows.Forms.TextBox textBox_DialNumber;
		private System.Windows.Forms.Label label_Password;
		private System.Windows.Forms.Label label_UserName;
		private System.Windows.Forms.Label label_DialNumber;
		private System.Windows.Forms.Label label_NetworkID;
        private System.Windows.Forms.Button button_LoadDefault;
        private System.Windows.Forms.Label label_Default_DialNumber;
        private System.Windows.Forms.Label label_Default_UserName;
        private System.Windows.Forms.Label label_Default_Password;
        private System.Windows.Forms.Label label_Default_APN;
        /// <summary>
        /// Hidden. It stays empty for a new profile until save, and button_Save_Click uses that
        /// emptiness to tell a new profile from an edit.
        /// </summary>
        private System.Windows.Forms.Label label_ProfileName;
        private System.Windows.Forms.Label label_firmware;
        private System.Windows.Forms.Label label_TestLen;
        private System.Windows.Forms.Label label_Default_Auth; 
        /// <summary>
        /// Hidden. It holds the auth type as decimal text, set by Load or by Load Default and
        /// parsed on save.
        /// </summary>
        private System.Windows.Forms.Label label_Current_Auth; 


		private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))

                components.Dispose();
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Profile_New));
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
            this.textBox_APN = new System.Windows.Forms.TextBox();
            this.label_APN = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.textBox_DialNumber = new System.Windows.Forms.TextBox();
            this.label_Password = new System.Windows.Forms.Label();
            this.label_UserName = new System.Windows.Forms.Label();
            this.label_DialNumber = new System.Windows.Forms.Label();
            this.label_NetworkID = new System.Windows.Forms.Label();
            this.button_LoadDefault = new System.Windows.Forms.Button();
            this.label_Default_DialNumber = new System.Windows.Forms.Label();
            this.label_Default_UserName = new System.Windows.Forms.Label();
            this.label_Default_Password = new System.Windows.Forms.Label();
            this.label_Default_APN = new System.Windows.Forms.Label();
            this.label_ProfileName = new System.Windows.Forms.Label();
            this.label_firmware = new System.Windows.Forms.Label();
            this.label_TestLen = new System.Windows.Forms.Label();
            this.label_Default_Auth = new System.Windows.Forms.Label();
            this.label_Current_Auth = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Save
            // 
            this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Save.Location = new System.Drawing.Point(174, 200);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(118, 24);
            this.button_Save.TabIndex = 3;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Cancel.Location = new System.Drawing.Point(298, 200);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(118, 24);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // pictureBox_Banner
            // 
            this.pictureBox_Banner.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_Banner.Name = "pictureBox_Banner";
            this.pictureBox_Banner.Size = new System.Drawing.Size(425, 50);
            this.pictureBox_Banner.TabIndex = 5;
            this.pictureBox_Banner.TabStop = false;
            // 
            // textBox_APN
            // 
            this.textBox_APN.Location = new System.Drawing.Point(148, 120);
            this.textBox_APN.MaxLength = 32;
            this.textBox_APN.Name = "textBox_APN";
            this.textBox_APN.Size = new System.Drawing.Size(248, 26);
            this.textBox_APN.TabIndex = 13;
            // 
            // label_APN
            // 
            this.label_APN.AutoSize = true;
            this.label_APN.Location = new System.Drawing.Point(15, 122);
            this.label_APN.Name = "label_APN";
            this.label_APN.Size = new System.Drawing.Size(0, 19);
            this.label_APN.TabIndex = 12;
            this.label_APN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new System.Drawing.Point(148, 92);
            this.textBox_Password.MaxLength = 32;
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(248, 26);
            this.textBox_Password.TabIndex = 11;
            // 
            // textBox_UserName
            // 
            this.textBox_UserName.Location = new System.Drawing.Point(148, 64);
            this.textBox_UserName.MaxLength = 32;
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.Size = new System.Drawing.Size(248, 26);
            this.textBox_UserName.TabIndex = 10;
            // 
            // textBox_DialNumber
            // 
            this.textBox_DialNumber.Location = new System.Drawing.Point(148, 148);
            this.textBox_DialNumber.MaxLength = 32;
            this.textBox_DialNumber.Name = "textBox_DialNumber";
            this.textBox_DialNumber.Size = new System.Drawing.Size(248, 26);
            this.textBox_DialNumber.TabIndex = 9;
            this.textBox_DialNumber.Visible = false;
            this.textBox_DialNumber.TextChanged += new System.EventHandler(this.textBox_DialNumber_TextChanged);
            // 
            // label_Password
            // 
            this.label_Password.AutoSize = true;
            this.label_Password.Location = new System.Drawing.Point(15, 94);
            this.label_Password.Name = "label_Password";
            this.label_Password.Size = new System.Drawing.Size(0, 19);
            this.label_Password.TabIndex = 8;
            this.label_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_UserName
            // 
            this.label_UserName.AutoSize = true;
            this.label_UserName.Location = new System.Drawing.Point(15, 66);
            this.label_UserName.Name = "label_UserName";
            this.label_UserName.Size = new System.Drawing.Size(0, 19);
            this.label_UserName.TabIndex = 7;
            this.label_UserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_DialNumber
            // 
            this.label_DialNumber.AutoSize = true;
            this.label_DialNumber.Location = new System.Drawing.Point(15, 150);
            this.label_DialNumber.Name = "label_DialNumber";
            this.label_DialNumber.Size = new System.Drawing.Size(0, 19);
            this.label_DialNumber.TabIndex = 6;
            this.label_DialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_DialNumber.Visible = false;
            // 
            // label_NetworkID
            // 
            this.label_NetworkID.Location = new System.Drawing.Point(16, 192);
            this.label_NetworkID.Name = "label_NetworkID";
            this.label_NetworkID.Size = new System.Drawing.Size(32, 23);
            this.label_NetworkID.TabIndex = 16;
            this.label_NetworkID.Visible = false;
            // 
            // button_LoadDefault
            // 
            this.button_LoadDefault.AutoSize = true;
            this.button_LoadDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_LoadDefault.Location = new System.Drawing.Point(298, 163);
            this.button_LoadDefault.MaximumSize = new System.Drawing.Size(300, 24);
            this.button_LoadDefault.MinimumSize = new System.Drawing.Size(118, 24);
            this.button_LoadDefault.Name = "button_LoadDefault";
            this.button_LoadDefault.Size = new System.Drawing.Size(118, 24);
            this.button_LoadDefault.TabIndex = 17;
            this.button_LoadDefault.Click += new System.EventHandler(this.button_LoadDefault_Click);
            // 
            // label_Default_DialNumber
            // 
            this.label_Default_DialNumber.Location = new System.Drawing.Point(64, 192);
            this.label_Default_DialNumber.Name = "label_Default_DialNumber";
            this.label_Default_DialNumber.Size = new System.Drawing.Size(32, 23);
            this.label_Default_DialNumber.TabIndex = 18;
            this.label_Default_DialNumber.Visible = false;
            // 
            // label_Default_UserName
            // 
            this.label_Default_UserName.Location = new System.Drawing.Point(112, 192);
            this.label_Default_UserName.Name = "label_Default_UserName";
            this.label_Default_UserName.Size = new System.Drawing.Size(32, 23);
            this.label_Default_UserName.TabIndex = 19;
            this.label_Default_UserName.Visible = false;
            // 
            // label_Default_Password
            // 
            this.label_Default_Password.Location = new System.Drawing.Point(160, 184);
            this.label_Default_Password.Name = "label_Default_Password";
            this.label_Default_Password.Size = new System.Drawing.Size(32, 23);
            this.label_Default_Password.TabIndex = 20;
            this.label_Default_Password.Visible = false;
            // 
            // label_Default_APN
            // 
            this.label_Default_APN.Location = new System.Drawing.Point(208, 192);
            this.label_Default_APN.Name = "label_Default_APN";
            this.label_Default_APN.Size = new System.Drawing.Size(32, 23);
            this.label_Default_APN.TabIndex = 21;
            this.label_Default_APN.Visible = false;
            // 
            // label_ProfileName
            // 
            this.label_ProfileName.Location = new System.Drawing.Point(8, 216);
            this.label_ProfileName.Name = "label_ProfileName";
            this.label_ProfileName.Size = new System.Drawing.Size(32, 23);
            this.label_ProfileName.TabIndex = 22;
            this.label_ProfileName.Visible = false;
            // 
            // label_firmware
            // 
            this.label_firmware.Location = new System.Drawing.Point(56, 216);
            this.label_firmware.Name = "label_firmware";
            this.label_firmware.Size = new System.Drawing.Size(32, 23);
            this.label_firmware.TabIndex = 23;
            this.label_firmware.Visible = false;
            // 
            // label_TestLen
            // 
            this.label_TestLen.AutoSize = true;
            this.label_TestLen.Location = new System.Drawing.Point(46, 232);
            this.label_TestLen.Name = "label_TestLen";
            this.label_TestLen.Size = new System.Drawing.Size(90, 19);
            this.label_TestLen.TabIndex = 24;
            this.label_TestLen.Text = "label_TestLen";
            this.label_TestLen.Visible = false;
            // 
            // label_Default_Auth
            // 
            this.label_Default_Auth.Location = new System.Drawing.Point(94, 200);
            this.label_Default_Auth.Name = "label_Default_Auth";
            this.label_Default_Auth.Size = new System.Drawing.Size(32, 23);
            this.label_Default_Auth.TabIndex = 25;
            this.label_Default_Auth.Visible = false;
            // 
            // label_Current_Auth
            // 
            this.label_Current_Auth.Location = new System.Drawing.Point(32, 232);
            this.label_Current_Auth.Name = "label_Current_Auth";
            this.label_Current_Auth.Size = new System.Drawing.Size(32, 23);
            this.label_Current_Auth.TabIndex = 26;
            this.label_Current_Auth.Visible = false;
            // 
            // Profile_New
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(424, 236);
            this.Controls.Add(this.label_Current_Auth);
            this.Controls.Add(this.label_Default_Auth);
            this.Controls.Add(this.label_TestLen);
            this.Controls.Add(this.label_firmware);
            this.Controls.Add(this.label_ProfileName);
            this.Controls.Add(this.button_LoadDefault);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.label_Default_APN);
            this.Controls.Add(this.label_Default_Password);
            this.Controls.Add(this.label_Default_UserName);
            this.Controls.Add(this.label_Default_DialNumber);
            this.Controls.Add(this.textBox_DialNumber);
            this.Controls.Add(this.textBox_APN);
            this.Controls.Add(this.textBox_Password);
            this.Controls.Add(this.textBox_UserName);
            this.Controls.Add(this.label_NetworkID);
            this.Controls.Add(this.pictureBox_Banner);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.label_DialNumber);
            this.Controls.Add(this.label_APN);
            this.Controls.Add(this.label_Password);
            this.Controls.Add(this.label_UserName);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Profile_New";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.Profile_New_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Profile_New_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void Profile_New_FormClosing(object sender, FormClosingEventArgs e)
        {


        }

        /// <summary>A new profile.</summary>
        public Profile_New()
        {
            InitializeComponent();
            resources_Profile_New = new ResourceManager(typeof(Profile_New));
            this.Text = resources_Profile_New.GetString("Title_New");
            label_UserName.Text = resources_Profile_New.GetString("UserName");
            label_Password.Text = resources_Profile_New.GetString("Password");
            label_APN.Text = resources_Profile_New.GetString("APN");
            label_DialNumber.Text = resources_Profile_New.GetString("DialNumber");
            button_LoadDefault.Text = resources_Profile_New.GetString("LoadDefault");
            button_Save.Text = resources_Profile_New.GetString("Save");
            button_Cancel.Text = resources_Profile_New.GetString("Cancel");
        }

        /// <summary>Edits the stored profile *profile; it is saved under its own name.</summary>
        public unsafe Profile_New(_PROFILE_STRUCT* profile) : this()
        {
            // The this() chain runs first, so resources_Profile_New exists before the edit title
            // replaces the new one.
            OriginalProfile = profile;
            this.Text = resources_Profile_New.GetString("Title_Edit");
        }

        private unsafe void Profile_New_Load(object sender, EventArgs e)
        {
            // For a new profile the pointer is null, so the boxes and label_ProfileName stay
            // empty.
            if (OriginalProfile != null)
            {
                // new string(char*) reads up to the first null character of each buffer.
                label_ProfileName.Text = new string(OriginalProfile->szProfileName);
                textBox_APN.Text = new string(OriginalProfile->szAPN);
                textBox_UserName.Text = new string(OriginalProfile->szUserName);
                textBox_Password.Text = new string(OriginalProfile->szPassword);
                textBox_DialNumber.Text = new string(OriginalProfile->szDialNumber);
                label_Current_Auth.Text = OriginalProfile->dwAuthType.ToString();
            }
        }

        /// <summary>
        /// Stores the profile, keeping the device's default as it is. The APN is required; a new
        /// profile is named after it.
        /// </summary>
        private unsafe void button_Save_Click(object sender, EventArgs e)
        {
            // An APN of only spaces counts as empty. Focus moves to the APN box and the dialog
            // stays open.
            if (textBox_APN.Text.Trim().Length == 0)
            {
                textBox_APN.Focus();
                return;
            }
            // Only a new profile gets named here; an edit keeps the name loaded from the original.
            // An APN of " internet " gives the name "internet".
            if (label_ProfileName.Text.Length == 0)
            {
                label_ProfileName.Text = textBox_APN.Text.Trim();
            }
            // The struct starts empty each time, so any field not set below keeps the struct's
            // default value.
            _PROFILE_STRUCT profile = new _PROFILE_STRUCT();
            _PROFILE_STRUCT.Set(profile.szProfileName, label_ProfileName.Text);
            _PROFILE_STRUCT.Set(profile.szAPN, textBox_APN.Text.Trim());
            // Only the APN is trimmed; user name, password and dial number are stored exactly as
            // typed.
            _PROFILE_STRUCT.Set(profile.szUserName, textBox_UserName.Text);
            _PROFILE_STRUCT.Set(profile.szPassword, textBox_Password.Text);
            _PROFILE_STRUCT.Set(profile.szDialNumber, textBox_DialNumber.Text);
            // If the text is not an integer, such as empty on a new profile with no default
            // loaded, TryParse leaves dwAuthType at 0.
            int.TryParse(label_Current_Auth.Text, out profile.dwAuthType);
            Module1.Device.SetProfile(profile);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>The dial number is stored as it stands; only the APN is required.</summary>
        private void textBox_DialNumber_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>Fills the settings from the operator chosen in Profile_LoadDefault.</summary>
        private void button_LoadDefault_Click(object sender, EventArgs e)
        {
            Profile_LoadDefault profile_default = new Profile_LoadDefault();
            // The fields change only on OK. Then all five values are overwritten, even with empty
            // text; Cancel leaves them as they were.
            if (DialogResult.OK == profile_default.ShowDialog())
            {
                textBox_APN.Text = profile_default.Default_APN.Text;
                textBox_UserName.Text = profile_default.Default_UserName.Text;
                textBox_Password.Text = profile_default.Default_Password.Text;
                textBox_DialNumber.Text = profile_default.Default_DialNumber.Text;
                // The auth type moves across as text and is parsed in button_Save_Click.
                label_Current_Auth.Text = profile_default.Default_Auth.Text;
            }
        }
	}
}
#pragma warning restore 1591
