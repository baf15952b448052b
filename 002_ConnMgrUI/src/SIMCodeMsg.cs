/*
 * Shows one modal result box for a SIM code operation. The constructor takes a mode number and
 * uses it to pick three things: the title and the message keyed "Msg_" plus the mode from the
 * form's resources, an information or error icon, and whether Retry is shown. The button handlers
 * set DialogResult before closing, so the caller reads the user's choice from ShowDialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;


namespace ConnMgrUI
{
    public class SIMCodeMsg : System.Windows.Forms.Form
    {
        private int iMode;
        private System.Drawing.Image Image_Error;
        private System.Drawing.Image Image_OK;
        private System.Resources.ResourceManager resources_SIMMsg;
        private System.Windows.Forms.Label label_Desc;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Retry;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// iMode picks the message: 0 PIN correct, 1 wrong PIN, 2 PIN takes digits only, 3 PUK
        /// takes digits only, 4 new PIN and confirmation differ, 5 PIN changed, 6 wrong PUK,
        /// 7 SIM unblocked with the new PIN, 8 PIN retries used up (PUK needed), 9 SIM blocked.
        /// Retry is offered after a wrong code (1, 4, 6).
        /// </summary>
        public SIMCodeMsg(int iMode)
        {
            InitializeComponent();

            this.iMode = iMode;
            // Strings come from the resources of this form type, so mode 3 reads the key "Msg_3".
            resources_SIMMsg = new System.Resources.ResourceManager(typeof(SIMCodeMsg));
            Image_Error = SystemIcons.Error.ToBitmap();
            Image_OK = SystemIcons.Information.ToBitmap();

            this.Text = resources_SIMMsg.GetString("Title");
            label_Desc.Text = resources_SIMMsg.GetString("Msg_" + iMode);
            // This replaces the designer's image. Modes 0, 5 and 7 get the information icon, and
            // any other value, such as 8, gets the error icon.
            pictureBox1.Image = (0 == iMode || 5 == iMode || 7 == iMode) ? Image_OK : Image_Error;
            // InitializeComponent starts Retry hidden, so only these three modes show it.
            button_Retry.Visible = (1 == iMode || 4 == iMode || 6 == iMode);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SIMCodeMsg));
            this.label_Desc = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Retry = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Desc
            // 
            this.label_Desc.Location = new System.Drawing.Point(94, 12);
            this.label_Desc.Name = "label_Desc";
            this.label_Desc.Size = new System.Drawing.Size(330, 106);
            this.label_Desc.TabIndex = 0;
            this.label_Desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_OK
            // 
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_OK.Location = new System.Drawing.Point(305, 151);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(118, 24);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Retry
            // 
            this.button_Retry.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Retry.Location = new System.Drawing.Point(184, 151);
            this.button_Retry.Name = "button_Retry";
            this.button_Retry.Size = new System.Drawing.Size(118, 24);
            this.button_Retry.TabIndex = 2;
            this.button_Retry.Text = "Retry";
            this.button_Retry.Visible = false;
            this.button_Retry.Click += new System.EventHandler(this.button_Retry_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("pictureBox1.Image"));
            this.pictureBox1.Location = new System.Drawing.Point(20, 38);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(56, 56);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // SIMCodeMsg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
            this.ClientSize = new System.Drawing.Size(434, 184);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.button_Retry);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_Desc);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SIMCodeMsg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SIMCodeMsg";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // ShowDialog returns OK to the caller. Closing the box with the title bar's close
            // button returns Cancel instead.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void button_Retry_Click(object sender, System.EventArgs e)
        {
            // On Retry, SIMEnterCode clears its entries and keeps its own dialog open.
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

    }
}
