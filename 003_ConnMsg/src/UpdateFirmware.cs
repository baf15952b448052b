#pragma warning disable 1591

namespace ConnMsg
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class UpdateFirmware : System.Windows.Forms.Form
    {
        /// <summary>
        /// Eight animation frames, shown in order 0 to 7 by timer_Animation_Tick.
        /// </summary>
        private Image Image_Send_0;
        private Image Image_Send_1;
        private Image Image_Send_2;
        private Image Image_Send_3;
        private Image Image_Send_4;
        private Image Image_Send_5;
        private Image Image_Send_6;
        private Image Image_Send_7;
        /// <summary>
        /// Current frame index. The tick handler keeps it in 0..7.
        /// </summary>
        private int iIndex;
        private Button button_OK;
        private ResourceManager resources_UpdateFirmware;	// resources for the firmware update UI
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer_Animation;
        private System.Windows.Forms.Label label_Info;
        private System.Windows.Forms.Label label_Icon;

        public UpdateFirmware()
        {
            this.InitializeComponent();
            this.resources_UpdateFirmware = new ResourceManager(typeof(UpdateFirmware));
            this.Text = this.resources_UpdateFirmware.GetString("Title");
            this.label_Info.Text = this.resources_UpdateFirmware.GetString("Info");
            this.button_OK.Text = this.resources_UpdateFirmware.GetString("OK");
            this.Image_Send_0 = (Image)this.resources_UpdateFirmware.GetObject("Image_Send_0");
            this.Image_Send_1 = (Image)this.resources_UpdateFirmware.GetObject("Image_Send_1");
            this.Image_Send_2 = (Image)this.resources_UpdateFirmware.GetObject("Image_Send_2");
            this.Image_Send_3 = (Image)this.resources_UpdateFirmware.GetObject("Image_Send_3");
            this.Image_Send_4 = (Image)this.resources_UpdateFirmware.GetObject("Image_Send_4");
            this.Image_Send_5 = (Image)this.resources_UpdateFirmware.GetObject("Image_Send_5");
            this.Image_Send_6 = (Image)this.resources_UpdateFirmware.GetObject("Image_Send_6");
            this.Image_Send_7 = (Image)this.resources_UpdateFirmware.GetObject("Image_Send_7");
            this.iIndex = 0;
            this.timer_Animation.Tick += new EventHandler(this.CheckFirmwareUpdate);
            this.timer_Animation.Start();
        }

        /// <summary>
        /// Once the device's update has ended, the animation stops and OK closes the notice.
        /// </summary>
        private void CheckFirmwareUpdate(object sender, EventArgs e)
        {
            if (!Module1.Device.IsFirmwareUpdating())
            {
                this.timer_Animation.Stop();
                this.button_OK.Visible = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateFirmware));
            this.button_OK = new System.Windows.Forms.Button();
            this.timer_Animation = new System.Windows.Forms.Timer(this.components);
            this.label_Info = new System.Windows.Forms.Label();
            this.label_Icon = new System.Windows.Forms.Label();
            SuspendLayout();
            this.button_OK.FlatStyle = FlatStyle.System;
            this.button_OK.Location = new Point(305, 151);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(118, 24);
            this.button_OK.TabIndex = 3;
            this.button_OK.Visible = false;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            this.timer_Animation.Tick += new EventHandler(this.timer_Animation_Tick);
            this.label_Info.BackColor = Color.Transparent;
            this.label_Info.Location = new Point(94, 12);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new Size(330, 106);
            this.label_Info.TabIndex = 9;
            this.label_Info.TextAlign = ContentAlignment.MiddleLeft;
            this.label_Icon.BackColor = Color.Transparent;
            this.label_Icon.Location = new Point(20, 38);
            this.label_Icon.Name = "label_Icon";
            this.label_Icon.Size = new Size(56, 56);
            this.label_Icon.TabIndex = 8;
            base.AutoScaleBaseSize = new Size(7, 19);
            this.BackColor = Color.FromArgb(240, 240, 240);
            base.ClientSize = new Size(434, 184);
            base.Controls.Add(this.label_Info);
            base.Controls.Add(this.label_Icon);
            base.Controls.Add(this.button_OK);
            base.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 136);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon =  ((Icon)resources.GetObject("$this.Icon"));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "UpdateFirmware";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.TopMost = true;
            base.Load += new EventHandler(this.UpdateFirmware_Load);
            ResumeLayout(false);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void timer_Animation_Tick(object sender, EventArgs e)
        {
            // Pulls an out-of-range index back to frame 0 before it is used.
            if (this.iIndex > 7)
            {
                this.iIndex = 0;
            }
            if (this.iIndex == 0)
            {
                this.label_Icon.Image = this.Image_Send_0;
            }
            else if (this.iIndex == 1)
            {
                this.label_Icon.Image = this.Image_Send_1;
            }
            else if (this.iIndex == 2)
            {
                this.label_Icon.Image = this.Image_Send_2;
            }
            else if (this.iIndex == 3)
            {
                this.label_Icon.Image = this.Image_Send_3;
            }
            else if (this.iIndex == 4)
            {
                this.label_Icon.Image = this.Image_Send_4;
            }
            else if (this.iIndex == 5)
            {
                this.label_Icon.Image = this.Image_Send_5;
            }
            else if (this.iIndex == 6)
            {
                this.label_Icon.Image = this.Image_Send_6;
            }
            else if (this.iIndex == 7)
            {
                this.label_Icon.Image = this.Image_Send_7;
            }
            else
            {
                this.label_Icon.Image = this.Image_Send_0;
            }
            // Advance and wrap: after frame 7 the next tick shows frame 0, so eight ticks make one
            // full cycle.
            if (this.iIndex < 7)
            {
                this.iIndex++;
            }
            else
            {
                this.iIndex = 0;
            }
        }

        private void UpdateFirmware_Load(object sender, EventArgs e)
        {
            // With the Win32 meanings of these arguments, 0xf060 is SC_CLOSE and 1 is MF_GRAYED,
            // so the Close item of the system menu is greyed out.
            Module1.EnableMenuItem(Module1.GetSystemMenu(this.Handle.ToInt32(), 0), 0xf060, 1);
            base.TopMost = true;
            // With the Win32 meanings, 1 is HWND_BOTTOM, -1 is HWND_TOPMOST, and 0x43 is
            // SWP_NOSIZE | SWP_NOMOVE | SWP_SHOWWINDOW, so size and position are kept. Keep this
            // order: the last call is the one that leaves the window topmost.
            Module1.SetWindowPos(this.Handle.ToInt32(), 1, 0, 0, 0, 0, 0x43);
            Module1.SetWindowPos(this.Handle.ToInt32(), -1, 0, 0, 0, 0, 0x43);
        }
    }
}
#pragma warning restore
