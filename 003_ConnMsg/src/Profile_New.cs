#pragma warning disable 1591

namespace ConnMsg
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Resources;
    using System.Drawing;
    using ConnMgrUI;
    using LibSyncMgrLib;

    /// <summary>
    /// Summary description for Profile_New.
    /// </summary>
    public partial class Profile_New : System.Windows.Forms.Form
    {
        private const int WM_QUERYENDSESSION = 0x0011;
        private const int WM_ENDSESSION = 0x0016;

        private bool bProfileSaved;		// ProfileNew window is closing with saving the profile.
        private bool bIn_LaunchUI;		
        private ResourceManager resources_ProfileNew;	// resources for the Profile_New UI

        private System.Windows.Forms.PictureBox pictureBox_Banner;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.TextBox textBox_DialNumber;
        private System.Windows.Forms.Label label_DialNumber;
        private System.Windows.Forms.TextBox textBox_APN;
        private System.Windows.Forms.Label label_APN;
        private System.Windows.Forms.TextBox textBox_Password;
        private System.Windows.Forms.TextBox textBox_UserName;
        private System.Windows.Forms.Label label_Password;
        private System.Windows.Forms.Label label_UserName;
        private System.Windows.Forms.Label label_NetworkID;	// display current network's ID, this is used for default settings.
        private System.Windows.Forms.Label label_ProfileName;	// display current profile name
        private System.Windows.Forms.Label label_Default_APN;
        private System.Windows.Forms.Label label_Default_Password;
        private System.Windows.Forms.Label label_Default_UserName;
        private System.Windows.Forms.Label label_Default_DialNumber;
        private System.Windows.Forms.Button button_LoadDefault;
        private System.Windows.Forms.Label label_TestLen;
        private System.Windows.Forms.Label label_Default_Auth;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Profile_New()
        {
            InitializeComponent();
            resources_ProfileNew = new ResourceManager(typeof(Profile_New));
            label_UserName.Text = resources_ProfileNew.GetString("UserName");
            label_Password.Text = resources_ProfileNew.GetString("Password");
            label_APN.Text = resources_ProfileNew.GetString("APN");
            label_DialNumber.Text = resources_ProfileNew.GetString("DialNumber");
            button_LoadDefault.Text = resources_ProfileNew.GetString("LoadDefault");
            button_Save.Text = resources_ProfileNew.GetString("Save");
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // InitializeComponent here never assigns components, so it stays null unless
                // something else sets it.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Profile_New));
            this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
            this.button_Save = new System.Windows.Forms.Button();
            this.textBox_DialNumber = new System.Windows.Forms.TextBox();
            this.label_DialNumber = new System.Windows.Forms.Label();
            this.textBox_APN = new System.Windows.Forms.TextBox();
            this.label_APN = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.label_Password = new System.Windows.Forms.Label();
            this.label_UserName = new System.Windows.Forms.Label();
            this.label_NetworkID = new System.Windows.Forms.Label();
            this.label_ProfileName = new System.Windows.Forms.Label();
            this.label_Default_APN = new System.Windows.Forms.Label();
            this.label_Default_Password = new System.Windows.Forms.Label();
            this.label_Default_UserName = new System.Windows.Forms.Label();
            this.label_Default_DialNumber = new System.Windows.Forms.Label();
            this.button_LoadDefault = new System.Windows.Forms.Button();
            this.label_TestLen = new System.Windows.Forms.Label();
            this.label_Default_Auth = new System.Windows.Forms.Label();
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
            // button_Save
            // 
            this.button_Save.Enabled = false;
            this.button_Save.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Save.Location = new System.Drawing.Point(298, 200);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(118, 24);
            this.button_Save.TabIndex = 23;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // textBox_DialNumber
            // 
            this.textBox_DialNumber.Location = new System.Drawing.Point(131, 150);
            this.textBox_DialNumber.MaxLength = 32;
            this.textBox_DialNumber.Name = "textBox_DialNumber";
            this.textBox_DialNumber.Size = new System.Drawing.Size(265, 26);
            this.textBox_DialNumber.TabIndex = 31;
            this.textBox_DialNumber.Visible = false;
            this.textBox_DialNumber.TextChanged += new System.EventHandler(this.textBox_DialNumber_TextChanged);
            // 
            // label_DialNumber
            // 
            this.label_DialNumber.AutoSize = true;
            this.label_DialNumber.Location = new System.Drawing.Point(15, 150);
            this.label_DialNumber.Name = "label_DialNumber";
            this.label_DialNumber.Size = new System.Drawing.Size(0, 19);
            this.label_DialNumber.TabIndex = 28;
            this.label_DialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_DialNumber.Visible = false;
            // 
            // textBox_APN
            // 
            this.textBox_APN.Location = new System.Drawing.Point(131, 120);
            this.textBox_APN.MaxLength = 32;
            this.textBox_APN.Name = "textBox_APN";
            this.textBox_APN.Size = new System.Drawing.Size(265, 26);
            this.textBox_APN.TabIndex = 35;
            this.textBox_APN.TextChanged += new System.EventHandler(this.textBox_APN_TextChanged);
            // 
            // label_APN
            // 
            this.label_APN.AutoSize = true;
            this.label_APN.Location = new System.Drawing.Point(15, 122);
            this.label_APN.Name = "label_APN";
            this.label_APN.Size = new System.Drawing.Size(36, 19);
            this.label_APN.TabIndex = 34;
            this.label_APN.Text = "APN";
            this.label_APN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new System.Drawing.Point(131, 92);
            this.textBox_Password.MaxLength = 32;
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.Size = new System.Drawing.Size(265, 26);
            this.textBox_Password.TabIndex = 33;
            // 
            // textBox_UserName
            // 
            this.textBox_UserName.Location = new System.Drawing.Point(131, 64);
            this.textBox_UserName.MaxLength = 32;
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.Size = new System.Drawing.Size(265, 26);
            this.textBox_UserName.TabIndex = 32;
            // 
            // label_Password
            // 
            this.label_Password.AutoSize = true;
            this.label_Password.Location = new System.Drawing.Point(15, 94);
            this.label_Password.Name = "label_Password";
            this.label_Password.Size = new System.Drawing.Size(0, 19);
            this.label_Password.TabIndex = 30;
            this.label_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_UserName
            // 
            this.label_UserName.AutoSize = true;
            this.label_UserName.Location = new System.Drawing.Point(15, 66);
            this.label_UserName.Name = "label_UserName";
            this.label_UserName.Size = new System.Drawing.Size(0, 19);
            this.label_UserName.TabIndex = 29;
            this.label_UserName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_NetworkID
            // 
            this.label_NetworkID.Location = new System.Drawing.Point(24, 184);
            this.label_NetworkID.Name = "label_NetworkID";
            this.label_NetworkID.Size = new System.Drawing.Size(24, 23);
            this.label_NetworkID.TabIndex = 38;
            this.label_NetworkID.Visible = false;
            // 
            // label_ProfileName
            // 
            this.label_ProfileName.Location = new System.Drawing.Point(8, 216);
            this.label_ProfileName.Name = "label_ProfileName";
            this.label_ProfileName.Size = new System.Drawing.Size(32, 23);
            this.label_ProfileName.TabIndex = 43;
            this.label_ProfileName.Visible = false;
            // 
            // label_Default_APN
            // 
            this.label_Default_APN.Location = new System.Drawing.Point(208, 192);
            this.label_Default_APN.Name = "label_Default_APN";
            this.label_Default_APN.Size = new System.Drawing.Size(32, 23);
            this.label_Default_APN.TabIndex = 42;
            this.label_Default_APN.Visible = false;
            // 
            // label_Default_Password
            // 
            this.label_Default_Password.Location = new System.Drawing.Point(160, 184);
            this.label_Default_Password.Name = "label_Default_Password";
            this.label_Default_Password.Size = new System.Drawing.Size(32, 23);
            this.label_Default_Password.TabIndex = 41;
            this.label_Default_Password.Visible = false;
            // 
            // label_Default_UserName
            // 
            this.label_Default_UserName.Location = new System.Drawing.Point(112, 192);
            this.label_Default_UserName.Name = "label_Default_UserName";
            this.label_Default_UserName.Size = new System.Drawing.Size(32, 23);
            this.label_Default_UserName.TabIndex = 40;
            this.label_Default_UserName.Visible = false;
            // 
            // label_Default_DialNumber
            // 
            this.label_Default_DialNumber.Location = new System.Drawing.Point(64, 192);
            this.label_Default_DialNumber.Name = "label_Default_DialNumber";
            this.label_Default_DialNumber.Size = new System.Drawing.Size(32, 23);
            this.label_Default_DialNumber.TabIndex = 39;
            this.label_Default_DialNumber.Visible = false;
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
            this.button_LoadDefault.TabIndex = 44;
            this.button_LoadDefault.Click += new System.EventHandler(this.button_LoadDefault_Click);
            // 
            // label_TestLen
            // 
            this.label_TestLen.AutoSize = true;
            this.label_TestLen.Location = new System.Drawing.Point(112, 232);
            this.label_TestLen.Name = "label_TestLen";
            this.label_TestLen.Size = new System.Drawing.Size(90, 19);
            this.label_TestLen.TabIndex = 45;
            this.label_TestLen.Text = "label_TestLen";
            this.label_TestLen.Visible = false;
            // 
            // label_Default_Auth
            // 
            this.label_Default_Auth.Location = new System.Drawing.Point(248, 184);
            this.label_Default_Auth.Name = "label_Default_Auth";
            this.label_Default_Auth.Size = new System.Drawing.Size(32, 23);
            this.label_Default_Auth.TabIndex = 46;
            this.label_Default_Auth.Visible = false;
            // 
            // Profile_New
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            this.ClientSize = new System.Drawing.Size(424, 236);
            this.Controls.Add(this.label_Default_Auth);
            this.Controls.Add(this.label_TestLen);
            this.Controls.Add(this.textBox_DialNumber);
            this.Controls.Add(this.textBox_APN);
            this.Controls.Add(this.textBox_Password);
            this.Controls.Add(this.textBox_UserName);
            this.Controls.Add(this.label_APN);
            this.Controls.Add(this.button_LoadDefault);
            this.Controls.Add(this.label_ProfileName);
            this.Controls.Add(this.label_Default_APN);
            this.Controls.Add(this.label_Default_Password);
            this.Controls.Add(this.label_Default_UserName);
            this.Controls.Add(this.label_Default_DialNumber);
            this.Controls.Add(this.label_NetworkID);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.label_DialNumber);
            this.Controls.Add(this.label_Password);
            this.Controls.Add(this.label_UserName);
            this.Controls.Add(this.pictureBox_Banner);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Profile_New";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Profile_New";
            this.Load += new System.EventHandler(this.Profile_New_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Profile_New_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Handles the end-session messages before the base form sees them. Every other message,
        /// and these two with any other lParam, goes to base.WndProc unchanged.
        /// </summary>
        protected override void WndProc(ref Message pMsg)
        {
            int lParam;

            // Only the low 32 bits of LParam are compared below.
            lParam = (int)pMsg.LParam.ToInt64();

            // Answer the end-session query directly
            if (pMsg.Msg == WM_QUERYENDSESSION)
            {
                // Acts only when lParam is exactly 1, the close-app flag of the Windows
                // end-session messages. A value of 0 (a real shutdown or logoff) or any flag
                // combination falls through to the base handler.
                if (lParam == 1)
                {
                    // Returning 1 agrees to end the session. base.WndProc is skipped, so
                    // FormClosing is not raised for this query.
                    pMsg.Result = new IntPtr(1);
                    return;
                }
            }
            // Swallow the end-session notification
            else if (pMsg.Msg == WM_ENDSESSION)
            {
                if(lParam == 1)
                {
                    // Result 0 marks the notification as handled, and base.WndProc is skipped for
                    // it.
                    pMsg.Result = new IntPtr(0);
                    return;
                }
            }

            base.WndProc(ref pMsg);
        }
        //--------------------------------------------------------------------------------------
        // Name: textBox_APN_TextChanged()
        // Desc: when user input APN, enable Save button.
        //
        //--------------------------------------------------------------------------------------
        private void textBox_APN_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Only the APN gates Save, which starts disabled in the designer. Clearing the APN
            // disables it again. User name and password have no TextChanged handler, so they never
            // affect Save.
            if(textBox_APN.Text.Length > 0)
            {
                button_Save.Enabled = true;
            }
            else
            {
                button_Save.Enabled = false;
            }

        }

        //--------------------------------------------------------------------------------------
        // Name: Profile_New_Load()
        // Desc: reads the current network's ID and fills in its settings from the APN database;
        //       the profile is named after its operator.
        //--------------------------------------------------------------------------------------
        private void Profile_New_Load(System.Object sender, System.EventArgs e)
        {
            label_NetworkID.Text = Module1.Device.GetNetworkId();
            ApnDatabase.Entry entry = ApnDatabase.Load().FindByNetworkId(label_NetworkID.Text);
            if (entry != null)
            {
                label_ProfileName.Text = entry.Operator;
                label_Default_APN.Text = entry.APN;
                label_Default_UserName.Text = entry.UserName;
                label_Default_Password.Text = entry.Password;
                label_Default_DialNumber.Text = entry.DialNumber;
                label_Default_Auth.Text = entry.AuthType.ToString();
            }
            this.Text = String.Format(resources_ProfileNew.GetString("Title"), label_ProfileName.Text);
            textBox_APN.Text = label_Default_APN.Text;
            textBox_UserName.Text = label_Default_UserName.Text;
            textBox_Password.Text = label_Default_Password.Text;
            textBox_DialNumber.Text = label_Default_DialNumber.Text;
        }

        //--------------------------------------------------------------------------------------
        // Name: button_Save_Click()
        // Desc: stores the profile on the device as the default one and closes the window. A
        //       profile without an operator is named after its APN.
        //--------------------------------------------------------------------------------------
        private unsafe void button_Save_Click(System.Object sender, System.EventArgs e)
        {
            _PROFILE_STRUCT profile = new _PROFILE_STRUCT();
            int iAuth;

            if (label_ProfileName.Text.Length == 0)
            {
                label_ProfileName.Text = textBox_APN.Text.Trim();
            }
            _PROFILE_STRUCT.Set(profile.szProfileName, label_ProfileName.Text);
            _PROFILE_STRUCT.Set(profile.szAPN, textBox_APN.Text.Trim());
            _PROFILE_STRUCT.Set(profile.szUserName, textBox_UserName.Text);
            _PROFILE_STRUCT.Set(profile.szPassword, textBox_Password.Text);
            _PROFILE_STRUCT.Set(profile.szDialNumber, textBox_DialNumber.Text);
            int.TryParse(label_Default_Auth.Text, out iAuth);
            profile.dwAuthType = iAuth;
            Module1.SaveDefaultProfile(profile);
            bProfileSaved = true;
            Close();
        }

        //--------------------------------------------------------------------------------------
        // Name: textBox_DialNumber_TextChanged()
        // Desc: the dial number is stored as it stands; only the APN gates Save.
        //--------------------------------------------------------------------------------------
        private void textBox_DialNumber_TextChanged(System.Object sender, System.EventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------
        // Name: button_LoadDefault_Click()
        // Desc: fills the settings from the operator chosen in ConnMgrUI's Profile_LoadDefault.
        //--------------------------------------------------------------------------------------
        private void button_LoadDefault_Click(System.Object sender, System.EventArgs e)
        {
            Profile_LoadDefault profile_default = new Profile_LoadDefault();

            if (DialogResult.OK == profile_default.ShowDialog(this))
            {
                textBox_APN.Text = profile_default.Default_APN.Text;
                textBox_UserName.Text = profile_default.Default_UserName.Text;
                textBox_Password.Text = profile_default.Default_Password.Text;
                textBox_DialNumber.Text = profile_default.Default_DialNumber.Text;
                label_Default_Auth.Text = profile_default.Default_Auth.Text;
            }
        }

        //--------------------------------------------------------------------------------------
        // Name: Profile_New_FormClosing()
        // Desc: the result tells whether the profile was saved.
        //--------------------------------------------------------------------------------------
        private void Profile_New_FormClosing(System.Object sender, FormClosingEventArgs e)
        {
            DialogResult = bProfileSaved ? DialogResult.OK : DialogResult.Cancel;
        }
    } // end public class Profile_New : System.Windows.Forms.Form
}
#pragma warning restore
