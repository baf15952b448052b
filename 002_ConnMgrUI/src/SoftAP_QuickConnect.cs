/*
 * A dialog for setting a device's soft access point name and key: the SSID box starts with the
 * value from Module1.Device.GetSoftAPSSID, and the key box starts with a grey hint. A grey text
 * colour in the key box is the flag that it still holds the hint. Enter clears the hint, and Leave
 * puts it back when the box is empty. Both TextChanged handlers enable OK only for a non-empty
 * SSID and a real key of 8 to 63 characters. OK sends both values to SetSoftAPConfig and closes
 * the dialog with OK or Cancel, depending on the result.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ConnMgrUI
{
    public partial class SoftAP_QuickConnect : System.Windows.Forms.Form
    {

        System.Drawing.Image Image_Warn;
        System.Drawing.Image Image_Error;
        System.Drawing.Image Image_OK;

        /// <summary>
        /// Created in InitializeComponent with base name "SoftAPQuickConnect", so the constructor
        /// can read its strings only after that call.
        /// </summary>
        private System.Resources.ResourceManager resources_SoftAP_QuickConnect;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label_Desc;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Test;
        private System.Windows.Forms.TextBox textBox_SSID;
        private System.Windows.Forms.Label label_SSID;
        private System.Windows.Forms.TextBox textBox_Password;
        /// <summary>
        /// Hint text made of the Password_Min and Password_Max resource strings joined by "-". It
        /// is written into the key box at start and again whenever the box is left empty.
        /// </summary>
        string szCharLimit;
        private System.Windows.Forms.Label label_Password;
        private System.Windows.Forms.CheckBox checkBox_ShowPassowrd;

        /// <summary>
        /// Quick hotspot setup: the device's SSID, and the key box holding the grey length hint
        /// until it is entered.
        /// </summary>
        public SoftAP_QuickConnect()
        {
            // Must come first, because it creates the resource manager, the controls and
            // szCharLimit that the next lines read.
            InitializeComponent();

            this.Text = resources_SoftAP_QuickConnect.GetString("Title");
            label_Desc.Text = resources_SoftAP_QuickConnect.GetString("Desc");
            label_SSID.Text = resources_SoftAP_QuickConnect.GetString("SSID");
            label_Password.Text = resources_SoftAP_QuickConnect.GetString("Password");
            checkBox_ShowPassowrd.Text = resources_SoftAP_QuickConnect.GetString("ShowPassword");
            button_OK.Text = resources_SoftAP_QuickConnect.GetString("OK");
            button_Cancel.Text = resources_SoftAP_QuickConnect.GetString("Cancel");
            textBox_Password.Text = szCharLimit;
            textBox_SSID.Text = Module1.Device.GetSoftAPSSID();
            // Sets the starting state explicitly, whatever the TextChanged handlers set when the
            // text assignments above ran.
            button_OK.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and wires its events. MaxLength caps typed input at 32 characters
        /// for the SSID and 63 for the key, and the key box starts grey to mark the hint.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            resources_SoftAP_QuickConnect = new System.Resources.ResourceManager("SoftAPQuickConnect", System.Reflection.Assembly.GetExecutingAssembly());

            button_OK = new System.Windows.Forms.Button();
            button_Cancel = new System.Windows.Forms.Button();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            label_Desc = new System.Windows.Forms.Label();
            label_Test = new System.Windows.Forms.Label();
            this.textBox_SSID = new System.Windows.Forms.TextBox();
            this.label_SSID = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.label_Password = new System.Windows.Forms.Label();
            this.checkBox_ShowPassowrd = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();

            szCharLimit = resources_SoftAP_QuickConnect.GetString("Password_Min") + "-" + resources_SoftAP_QuickConnect.GetString("Password_Max");


            // pictureBox1
            this.pictureBox1.Image = ((System.Drawing.Image)(resources_SoftAP_QuickConnect.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(20, 23);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(56, 56);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // label_Desc
            this.label_Desc.Location = new System.Drawing.Point(96, 12);
            this.label_Desc.Name = "label_Desc";
            this.label_Desc.Size = new System.Drawing.Size(330, 76);
            this.label_Desc.TabIndex = 5;
            this.label_Desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // button_OK
            this.button_OK.AutoSize = true;            
            this.button_OK.FlatStyle = FlatStyle.System;
            this.button_OK.Location = new System.Drawing.Point(184, 204);
            this.button_OK.MinimumSize = new System.Drawing.Size(118, 24);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(118, 24);
            this.button_OK.TabIndex = 1;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // button_Cancel
            this.button_Cancel.AutoSize = true;
            this.button_Cancel.FlatStyle = FlatStyle.System;
            this.button_Cancel.Location = new System.Drawing.Point(305, 204);
            this.button_Cancel.MinimumSize = new System.Drawing.Size(118, 24);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(118, 24);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);            
            // label_Test
            this.label_Test.AutoSize = true;
            this.label_Test.Location = new System.Drawing.Point(20, 151);
            this.label_Test.Name = "label_Test";
            this.label_Test.Size = new System.Drawing.Size(0, 19);
            this.label_Test.TabIndex = 6;
            this.label_Test.Visible = false;
            // textBox_SSID
            this.textBox_SSID.Location = new System.Drawing.Point(173, 100);
            this.textBox_SSID.MaxLength = 32;
            this.textBox_SSID.Name = "textBox_SSID";
            this.textBox_SSID.Size = new System.Drawing.Size(249, 26);
            this.textBox_SSID.TabIndex = 19;
            this.textBox_SSID.TextChanged += new System.EventHandler(this.textBox_SSID_TextChanged);
            // label_SSID
            this.label_SSID.AutoSize = true;
            this.label_SSID.Location = new System.Drawing.Point(96, 98);
            this.label_SSID.Name = "label_SSID";
            this.label_SSID.Size = new System.Drawing.Size(0, 19);
            this.label_SSID.TabIndex = 18;
            this.label_SSID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // textBox_Password
            this.textBox_Password.ForeColor = System.Drawing.Color.Gray;
            this.textBox_Password.Location = new System.Drawing.Point(173, 132);
            this.textBox_Password.MaxLength = 63;
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.Size = new System.Drawing.Size(249, 26);
            this.textBox_Password.TabIndex = 21;
            this.textBox_Password.TextChanged += new System.EventHandler(this.textBox_Password_TextChanged);
            this.textBox_Password.Leave += new System.EventHandler(this.textBox_Password_Leave);
            this.textBox_Password.Enter += new System.EventHandler(this.textBox_Password_Enter);
            // label_Password
            this.label_Password.AutoSize = true;
            this.label_Password.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label_Password.Location = new System.Drawing.Point(96, 134);
            this.label_Password.Name = "label_Password";
            this.label_Password.Size = new System.Drawing.Size(0, 19);
            this.label_Password.TabIndex = 20;
            this.label_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // checkBox_ShowPassowrd
            this.checkBox_ShowPassowrd.AutoSize = true;            
            this.checkBox_ShowPassowrd.Checked = true;
            this.checkBox_ShowPassowrd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ShowPassowrd.Location = new System.Drawing.Point(173, 170);
            this.checkBox_ShowPassowrd.MaximumSize = new System.Drawing.Size(200, 30);
            this.checkBox_ShowPassowrd.Name = "checkBox_ShowPassowrd";
            this.checkBox_ShowPassowrd.Size = new System.Drawing.Size(15, 14);
            this.checkBox_ShowPassowrd.TabIndex = 30;
            this.checkBox_ShowPassowrd.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBox_ShowPassowrd.UseVisualStyleBackColor = true;
            this.checkBox_ShowPassowrd.CheckedChanged += new System.EventHandler(this.checkBox_ShowPassowrd_CheckedChanged);
            // SoftAP_QuickConnect
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(434, 240);
            this.Controls.Add(this.checkBox_ShowPassowrd);
            this.Controls.Add(this.label_Password);
            this.Controls.Add(this.label_SSID);
            this.Controls.Add(this.label_Test);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.label_Desc);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textBox_SSID);
            this.Controls.Add(this.textBox_Password);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources_SoftAP_QuickConnect.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftAP_QuickConnect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SoftAP_QuickConnect";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SoftAP_QuickConnect_Load);

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // A false result from SetSoftAPConfig also ends as DialogResult.Cancel, so the caller
            // sees a failure the same way as a cancel.
            this.DialogResult = Module1.Device.SetSoftAPConfig(this.textBox_SSID.Text, this.textBox_Password.Text) ? DialogResult.OK : DialogResult.Cancel;
            this.Close();
        }

        private void textBox_Password_Enter(object sender, System.EventArgs e)
        {
            // Only the grey hint is cleared, so a key the user already typed survives when focus
            // comes back.
            if (Color.Gray == this.textBox_Password.ForeColor)
            {
                this.textBox_Password.ForeColor = SystemColors.WindowText;
                // Clearing the text fires TextChanged, and the empty key then keeps OK disabled.
                this.textBox_Password.Text = "";
            }
        }

        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void SoftAP_QuickConnect_Load(object sender, System.EventArgs e)
        {
        }

        private void checkBox_ShowPassowrd_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.checkBox_ShowPassowrd.Checked)
            {
                // '\0' shows the characters; the box starts checked, so the key is visible by
                // default.
                this.textBox_Password.PasswordChar = '\0';
            }
            else
            {
                this.textBox_Password.PasswordChar = '*';
            }
        }
                
        private void textBox_SSID_TextChanged(object sender, System.EventArgs e)
        {
            // For example, a 7-character key keeps OK disabled and an 8-character one enables it,
            // if the SSID is not empty. The grey test stops the hint text from ever counting as a
            // key.
            if ((0 < this.textBox_SSID.Text.Length) && (8 <= this.textBox_Password.Text.Length) && (this.textBox_Password.Text.Length <= 63)
                && (Color.Gray != this.textBox_Password.ForeColor))
                this.button_OK.Enabled = true;
            else
                this.button_OK.Enabled = false;
        }

        private void textBox_Password_TextChanged(object sender, System.EventArgs e)
        {
            // Same rule as the SSID handler, so either box can change OK; keep the two in step.
            if ((0 < this.textBox_SSID.Text.Length) && (8 <= this.textBox_Password.Text.Length) && (this.textBox_Password.Text.Length <= 63)
                && (Color.Gray != this.textBox_Password.ForeColor))
                this.button_OK.Enabled = true;
            else
                this.button_OK.Enabled = false;
        }

        private void textBox_Password_Leave(object sender, System.EventArgs e)
        {
            // Only an empty box gets the hint back, with grey, so the next Enter clears it again.
            if(this.textBox_Password.Text.Length ==0)
            {
                this.textBox_Password.Text = szCharLimit;
                this.textBox_Password.ForeColor = Color.Gray;
            }
        }
        private unsafe void MarshalString(string s, Std.NativeStringBuffer* os)
        {
            // Intialize unmanged memory to hold the array.
            System.IntPtr p = Marshal.StringToHGlobalUni(s);
            // The unmanaged copy is freed right after AssignNativeString returns, so the pointer is valid only
            // during that call.
            char* pChar = (char*)p.ToPointer();
            Module1.AssignNativeString(os, pChar);
            System.IntPtr pnt = new System.IntPtr(pChar);
            // Frees the buffer from StringToHGlobalUni; every such allocation needs this call or
            // the memory is leaked.
            Marshal.FreeHGlobal(pnt);
            return;                
        }
    }
}
