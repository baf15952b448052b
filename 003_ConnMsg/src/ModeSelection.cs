/*
 * Shows a fixed, always-on-top dialog that asks the user to pick one of three network choices,
 * with its captions loaded from the form's resources. The OK button stays disabled until a radio
 * button changes state. Clicking OK writes a mode and an ISP number into Module1, asks Module1 to
 * save them, and closes the form. The window procedure answers session-end messages that carry
 * lParam 1 itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace ConnMsg {
    public partial class ModeSelection : System.Windows.Forms.Form {
        private System.Windows.Forms.Label label_Desc;
        private System.Windows.Forms.Button button_OK;
        private System.Resources.ResourceManager resources_ModeSelection;
        private System.Windows.Forms.RadioButton radioButton_Verizon;
        private System.Windows.Forms.RadioButton radioButton_Sprint;
        private System.Windows.Forms.RadioButton radioButton_Others;
        private System.ComponentModel.Container components;

        public ModeSelection() {
            InitializeComponent();
            // InitializeComponent must run first, because these lines set text on controls it
            // creates; the resource strings then replace the designer's "ModeSelection" title.
            resources_ModeSelection = new System.Resources.ResourceManager(typeof(ModeSelection));
            this.Text = resources_ModeSelection.GetString("Title");
            label_Desc.Text = resources_ModeSelection.GetString("Desc");
            radioButton_Verizon.Text = resources_ModeSelection.GetString("Verizon");
            radioButton_Sprint.Text = resources_ModeSelection.GetString("Sprint");
            radioButton_Others.Text = resources_ModeSelection.GetString("Others");
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.label_Desc = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.radioButton_Verizon = new System.Windows.Forms.RadioButton();
            this.radioButton_Sprint = new System.Windows.Forms.RadioButton();
            this.radioButton_Others = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label_Desc
            // 
            this.label_Desc.Location = new System.Drawing.Point(15, 12);
            this.label_Desc.Name = "label_Desc";
            this.label_Desc.Size = new System.Drawing.Size(407, 56);
            this.label_Desc.TabIndex = 6;
            this.label_Desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_OK
            // 
            this.button_OK.Enabled = false;
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_OK.Location = new System.Drawing.Point(305, 151);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(118, 24);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // radioButton_Verizon
            // 
            this.radioButton_Verizon.Location = new System.Drawing.Point(15, 58);
            this.radioButton_Verizon.Name = "radioButton_Verizon";
            this.radioButton_Verizon.Size = new System.Drawing.Size(409, 24);
            this.radioButton_Verizon.TabIndex = 8;
            this.radioButton_Verizon.CheckedChanged += new System.EventHandler(this.radioButton_Verizon_CheckedChanged);
            // 
            // radioButton_Sprint
            // 
            this.radioButton_Sprint.Location = new System.Drawing.Point(15, 88);
            this.radioButton_Sprint.Name = "radioButton_Sprint";
            this.radioButton_Sprint.Size = new System.Drawing.Size(409, 24);
            this.radioButton_Sprint.TabIndex = 9;
            this.radioButton_Sprint.CheckedChanged += new System.EventHandler(this.radioButton_Sprint_CheckedChanged);
            // 
            // radioButton_Others
            // 
            this.radioButton_Others.Location = new System.Drawing.Point(15, 118);
            this.radioButton_Others.Name = "radioButton_Others";
            this.radioButton_Others.Size = new System.Drawing.Size(409, 24);
            this.radioButton_Others.TabIndex = 10;
            this.radioButton_Others.CheckedChanged += new System.EventHandler(this.radioButton_Others_CheckedChanged);
            // 
            // ModeSelection
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
            this.ClientSize = new System.Drawing.Size(434, 184);
            this.ControlBox = false;
            this.Controls.Add(this.radioButton_Others);
            this.Controls.Add(this.radioButton_Sprint);
            this.Controls.Add(this.radioButton_Verizon);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_Desc);
            this.Name = "ModeSelection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Font = new System.Drawing.Font("Segoe UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel,(byte)136);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Text = "ModeSelection";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 0x0011 and 0x0016 are the Win32 WM_QUERYENDSESSION and WM_ENDSESSION messages. When
        /// lParam is exactly 1, the form replies 1 or 0 itself and skips the base handler; every
        /// other message goes to base.WndProc.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message pMsg) {
            int lparam;

            lparam = (int)pMsg.LParam.ToInt64();

            if (0x0011 == pMsg.Msg) {
                if (lparam == 0x0001) {
                    pMsg.Result = new IntPtr(0x0001);
                    return;
                }
            }
            else if (0x0016 == pMsg.Msg) {
                if (lparam == 0x0001) {
                    pMsg.Result = new IntPtr(0x0000);
                    return;
                }
            }

            base.WndProc(ref pMsg);
        }

        /// <summary>
        /// Verizon and Sprint are CDMA2000 networks (mode 2), told apart by CdmaIsp; Others is GSM
        /// (mode 1). The choice is kept where ConnMgrUI loads it.
        /// </summary>
        private void button_OK_Click(object sender, System.EventArgs e) {
            if (radioButton_Verizon.Checked) {
                Module1.dwModeSelection = 2;
                Module1.CdmaIsp = 0;
            }
            else if (radioButton_Sprint.Checked) {
                Module1.dwModeSelection = 2;
                Module1.CdmaIsp = 1;
            }
            else {
                // This branch is reached for Others. The OK button is disabled until some radio
                // button changes, so a choice has been made by the time this runs.
                Module1.dwModeSelection = 1;
                Module1.CdmaIsp = 2;
            }
            Module1.SaveModeSelection();
            Close();
        }

        private void radioButton_Others_CheckedChanged(object sender, System.EventArgs e) {
            button_OK.Enabled = true;
        }

        private void radioButton_Sprint_CheckedChanged(object sender, System.EventArgs e) {
            button_OK.Enabled = true;
        }

        private void radioButton_Verizon_CheckedChanged(object sender, System.EventArgs e) {
            button_OK.Enabled = true;
        }
    }
}
