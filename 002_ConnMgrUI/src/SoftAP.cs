/*
 * Lets the user edit the device's hotspot SSID and key and see the clients joined to it, as a
 * fixed dialog. The constructor sets localized texts, lays the form out to fit them, loads the
 * current settings and starts a one-second timer that rebuilds the client list. A right-click on a
 * client stores its MAC in szDeviceMAC and opens a menu whose item starts SoftAP_EditName for that
 * MAC. Apply is enabled only when both SSID and key are non-empty and there are unsaved edits.
 * Closing the form sets bFormClosing and stops the timer so no refresh runs afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;

namespace ConnMgrUI
{
    public partial class SoftAP : System.Windows.Forms.Form
    {
        /// <summary>
        /// MAC of the last right-clicked client, and null until then; ListDevices keeps that row
        /// selected and EditDeviceName_Click passes it to the rename dialog.
        /// </summary>
        string szDeviceMAC;
        /// <summary>
        /// Set by SoftAP_FormClosing so that a timer tick still queued after closing starts does
        /// not rebuild the list.
        /// </summary>
        bool bFormClosing = false;
        private ResourceManager resources_SoftAP;
        private TextBox textBox_SSID;
        private TextBox textBox_Password;
        private TextBox textBox_Security;
        private Label label_SSID;
        private Label label_Password;
        private Label label_Security;
        private CheckBox checkBox_ShowPassowrd;
        private Button button_Apply;
        private Label label_AutoLaunch;
        private CheckBox checkBox_AutoLaunch;
        private System.ComponentModel.IContainer components;
        private Timer timer_CheckDevice;
        private ListView listView_Device;
        private PictureBox pictureBox_Banner;
        private ColumnHeader columnHeader1;
        private Label label_KeyLimit;
        private ContextMenuStrip contextMenuStrip_Edit;
        private ToolStripMenuItem toolStripMenuItem_Edit;

        /// <summary>
        /// Shows the device's SSID and key and lists the clients joined to its hotspot, checking
        /// the list every second.
        /// </summary>
        public SoftAP()
        {
            InitializeComponent();

            // Resource strings replace the designer texts, and this must happen before
            // OptimizeLayout because the AutoSize labels only get their real widths from these
            // texts.
            resources_SoftAP = new ResourceManager(typeof(SoftAP));
            this.Text = resources_SoftAP.GetString("Title");
            label_SSID.Text = resources_SoftAP.GetString("SSID");
            label_Security.Text = resources_SoftAP.GetString("Security");
            label_Password.Text = resources_SoftAP.GetString("Password");
            label_KeyLimit.Text = resources_SoftAP.GetString("KeyLimit");
            checkBox_ShowPassowrd.Text = resources_SoftAP.GetString("ShowPassword");
            button_Apply.Text = resources_SoftAP.GetString("Apply");
            columnHeader1.Text = resources_SoftAP.GetString("Devices");
            toolStripMenuItem_Edit.Text = resources_SoftAP.GetString("EditName");
            OptimizeLayout();

            // Setting these texts raises the TextChanged handlers, which enable Apply when both
            // are non-empty, so Apply has to be disabled again after them.
            textBox_SSID.Text = Module1.Device.GetSoftAPSSID();
            textBox_Password.Text = Module1.Device.GetSoftAPPassword();
            // Nothing to apply until the user edits the settings.
            button_Apply.Enabled = false;
            // The list is filled once here so it is not empty during the first second before the
            // timer fires.
            ListDevices();
            timer_CheckDevice.Start();
        }

        /// <summary>
        /// components owns the timer and the context menu, because both were created with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout; the SSID box is limited to 32 characters, the key box to 63, and the
        /// timer interval is 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox_SSID = new System.Windows.Forms.TextBox();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.textBox_Security = new System.Windows.Forms.TextBox();
            this.label_SSID = new System.Windows.Forms.Label();
            this.label_Password = new System.Windows.Forms.Label();
            this.label_Security = new System.Windows.Forms.Label();
            this.checkBox_ShowPassowrd = new System.Windows.Forms.CheckBox();
            this.button_Apply = new System.Windows.Forms.Button();
            this.label_AutoLaunch = new System.Windows.Forms.Label();
            this.checkBox_AutoLaunch = new System.Windows.Forms.CheckBox();
            this.timer_CheckDevice = new System.Windows.Forms.Timer(this.components);
            this.listView_Device = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip_Edit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
            this.label_KeyLimit = new System.Windows.Forms.Label();
            this.contextMenuStrip_Edit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox_SSID
            // 
            this.textBox_SSID.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_SSID.Location = new System.Drawing.Point(142, 68);
            this.textBox_SSID.MaxLength = 32;
            this.textBox_SSID.Name = "textBox_SSID";
            this.textBox_SSID.Size = new System.Drawing.Size(249, 25);
            this.textBox_SSID.TabIndex = 17;
            this.textBox_SSID.TextChanged += new System.EventHandler(this.textBox_SSID_TextChanged);
            // 
            // textBox_Password
            // 
            this.textBox_Password.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_Password.Location = new System.Drawing.Point(142, 120);
            this.textBox_Password.MaxLength = 63;
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(249, 25);
            this.textBox_Password.TabIndex = 19;
            this.textBox_Password.TextChanged += new System.EventHandler(this.textBox_Password_TextChanged);
            // 
            // textBox_Security
            // 
            this.textBox_Security.Enabled = false;
            this.textBox_Security.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textBox_Security.Location = new System.Drawing.Point(142, 94);
            this.textBox_Security.MaxLength = 32;
            this.textBox_Security.Name = "textBox_Security";
            this.textBox_Security.Size = new System.Drawing.Size(249, 25);
            this.textBox_Security.TabIndex = 18;
            this.textBox_Security.Text = "WPA2-PSK";
            // 
            // label_SSID
            // 
            this.label_SSID.AutoSize = true;
            this.label_SSID.Location = new System.Drawing.Point(10, 70);
            this.label_SSID.Name = "label_SSID";
            this.label_SSID.Size = new System.Drawing.Size(0, 19);
            this.label_SSID.TabIndex = 14;
            this.label_SSID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Password
            // 
            this.label_Password.AutoSize = true;
            this.label_Password.Location = new System.Drawing.Point(10, 122);
            this.label_Password.Name = "label_Password";
            this.label_Password.Size = new System.Drawing.Size(0, 19);
            this.label_Password.TabIndex = 16;
            this.label_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Security
            // 
            this.label_Security.AutoSize = true;
            this.label_Security.Location = new System.Drawing.Point(10, 96);
            this.label_Security.Name = "label_Security";
            this.label_Security.Size = new System.Drawing.Size(0, 19);
            this.label_Security.TabIndex = 15;
            this.label_Security.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_ShowPassowrd
            // 
            this.checkBox_ShowPassowrd.AutoSize = true;
            this.checkBox_ShowPassowrd.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.checkBox_ShowPassowrd.Location = new System.Drawing.Point(142, 151);
            this.checkBox_ShowPassowrd.MaximumSize = new System.Drawing.Size(200, 30);
            this.checkBox_ShowPassowrd.Name = "checkBox_ShowPassowrd";
            this.checkBox_ShowPassowrd.Size = new System.Drawing.Size(15, 14);
            this.checkBox_ShowPassowrd.TabIndex = 1;
            this.checkBox_ShowPassowrd.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBox_ShowPassowrd.UseVisualStyleBackColor = true;
            this.checkBox_ShowPassowrd.CheckedChanged += new System.EventHandler(this.checkBox_ShowPassowrd_CheckedChanged);
            // 
            // button_Apply
            // 
            this.button_Apply.AutoSize = true;
            this.button_Apply.Enabled = false;
            this.button_Apply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Apply.Location = new System.Drawing.Point(378, 177);
            this.button_Apply.MinimumSize = new System.Drawing.Size(118, 24);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(118, 24);
            this.button_Apply.TabIndex = 22;
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // label_AutoLaunch
            // 
            this.label_AutoLaunch.Location = new System.Drawing.Point(249, 397);
            this.label_AutoLaunch.Name = "label_AutoLaunch";
            this.label_AutoLaunch.Size = new System.Drawing.Size(98, 30);
            this.label_AutoLaunch.TabIndex = 26;
            this.label_AutoLaunch.Visible = false;
            // 
            // checkBox_AutoLaunch
            // 
            this.checkBox_AutoLaunch.AutoSize = true;
            this.checkBox_AutoLaunch.Location = new System.Drawing.Point(13, 379);
            this.checkBox_AutoLaunch.MaximumSize = new System.Drawing.Size(200, 30);
            this.checkBox_AutoLaunch.Name = "checkBox_AutoLaunch";
            this.checkBox_AutoLaunch.Size = new System.Drawing.Size(15, 14);
            this.checkBox_AutoLaunch.TabIndex = 25;
            this.checkBox_AutoLaunch.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBox_AutoLaunch.UseVisualStyleBackColor = true;
            this.checkBox_AutoLaunch.Visible = false;
            // 
            // timer_CheckDevice
            // 
            this.timer_CheckDevice.Interval = 1000;
            this.timer_CheckDevice.Tick += new System.EventHandler(this.timer_CheckDevice_Tick);
            // 
            // listView_Device
            // 
            this.listView_Device.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_Device.FullRowSelect = true;
            this.listView_Device.GridLines = true;
            this.listView_Device.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_Device.Location = new System.Drawing.Point(11, 207);
            this.listView_Device.MultiSelect = false;
            this.listView_Device.Name = "listView_Device";
            this.listView_Device.ShowItemToolTips = true;
            this.listView_Device.Size = new System.Drawing.Size(485, 166);
            this.listView_Device.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView_Device.TabIndex = 27;
            this.listView_Device.UseCompatibleStateImageBehavior = false;
            this.listView_Device.View = System.Windows.Forms.View.Details;
            this.listView_Device.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_Device_MouseDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 481;
            // 
            // contextMenuStrip_Edit
            // 
            this.contextMenuStrip_Edit.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contextMenuStrip_Edit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Edit});
            this.contextMenuStrip_Edit.Name = "contextMenuStrip_Edit";
            this.contextMenuStrip_Edit.Size = new System.Drawing.Size(70, 26);
            // 
            // toolStripMenuItem_Edit
            // 
            this.toolStripMenuItem_Edit.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolStripMenuItem_Edit.Name = "toolStripMenuItem_Edit";
            this.toolStripMenuItem_Edit.Size = new System.Drawing.Size(68, 22);
            this.toolStripMenuItem_Edit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripMenuItem_Edit.Click += new System.EventHandler(this.EditDeviceName_Click);
            // 
            // pictureBox_Banner
            // 
            this.pictureBox_Banner.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_Banner.Name = "pictureBox_Banner";
            this.pictureBox_Banner.Size = new System.Drawing.Size(506, 50);
            this.pictureBox_Banner.TabIndex = 28;
            this.pictureBox_Banner.TabStop = false;
            // 
            // label_KeyLimit
            // 
            this.label_KeyLimit.AutoSize = true;
            this.label_KeyLimit.Location = new System.Drawing.Point(397, 122);
            this.label_KeyLimit.Name = "label_KeyLimit";
            this.label_KeyLimit.Size = new System.Drawing.Size(0, 19);
            this.label_KeyLimit.TabIndex = 29;
            // 
            // SoftAP
            // 
            this.ClientSize = new System.Drawing.Size(506, 385);
            this.Controls.Add(this.pictureBox_Banner);
            this.Controls.Add(this.label_KeyLimit);
            this.Controls.Add(this.label_AutoLaunch);
            this.Controls.Add(this.checkBox_AutoLaunch);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.textBox_SSID);
            this.Controls.Add(this.checkBox_ShowPassowrd);
            this.Controls.Add(this.textBox_Password);
            this.Controls.Add(this.listView_Device);
            this.Controls.Add(this.textBox_Security);
            this.Controls.Add(this.label_SSID);
            this.Controls.Add(this.label_Password);
            this.Controls.Add(this.label_Security);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftAP";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SoftAP";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SoftAP_FormClosing);
            this.contextMenuStrip_Edit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion // Windows Form Designer generated code


        /// <summary>
        /// Moves the text boxes right of the widest label and sizes them to end 10 px before
        /// label_KeyLimit. For example, with KeyLimit 80 px wide and the widest label 60 px:
        /// KeyLimit x = 506-15-80 = 411, boxes x = 75, width = 411-10-10-60-5 = 326, right edge
        /// 401.
        /// </summary>
        private void OptimizeLayout()
        {
            int iLongestLabel;

            //------------------------------
            // Adjacent KeyLimit Label
            //------------------------------
            // 15 px from the right hand side
            label_KeyLimit.Location =
                new System.Drawing.Point(506 - 15 - label_KeyLimit.Width, label_KeyLimit.Top);

            //------------------------------
            // Step1: find the longest label
            //------------------------------
            iLongestLabel = label_SSID.Width;
            // Only the three labels beside the text boxes are compared; label_KeyLimit is placed
            // separately above.
            if (label_Security.Width > iLongestLabel)
                iLongestLabel = label_Security.Width;
            if (label_Password.Width > iLongestLabel)
                iLongestLabel = label_Password.Width;

            //------------------------------
            // Step2-1: re-position textbox_SSID
            //------------------------------
            textBox_SSID.Location =
                new System.Drawing.Point(iLongestLabel + 15, textBox_SSID.Top);
            //------------------------------
            // Step2-2: re-position textBox_Security (just like SSID)
            //------------------------------
            textBox_Security.Location =
                new System.Drawing.Point(iLongestLabel + 15, textBox_Security.Top);
            //------------------------------
            // Step2-3: re-position textBox_Password (just like SSID)
            //------------------------------
            textBox_Password.Location =
                new System.Drawing.Point(iLongestLabel + 15, textBox_Password.Top);

            //----------------------------------
            // STEP3-1: resize textbox_SSID to fit the display
            //----------------------------------
            textBox_SSID.Size =
                new System.Drawing.Size(
                    label_KeyLimit.Left - 10 -
                        10 - iLongestLabel - 5,
                    21);
            //----------------------------------
            // STEP3-2: resize textBox_Security to fit the display
            //----------------------------------
            textBox_Security.Size =
                new System.Drawing.Size(
                    label_KeyLimit.Left - 10 -
                        10 - iLongestLabel - 5,
                    21);
            //----------------------------------
            // STEP3-3: resize textBox_Password to fit the display
            //----------------------------------
            textBox_Password.Size =
                new System.Drawing.Size(
                    label_KeyLimit.Left - 10 -
                        10 - iLongestLabel - 5,
                    21);

            //-----------------------
            // STEP5: shift checkbox_Pwd
            //-----------------------
            checkBox_ShowPassowrd.Location =
                new System.Drawing.Point(iLongestLabel + 15, checkBox_ShowPassowrd.Top);


            // To make button_Apply fit width.
            button_Apply.Width = button_Apply.Width + 30;
            //------------------------------
            // SETP6: re-position button_Apply
            //------------------------------
            button_Apply.Location =
                new System.Drawing.Point(500 - 4 - button_Apply.Width, button_Apply.Top);

        }


        private void checkBox_ShowPassowrd_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_ShowPassowrd.Checked)
            {
                // A PasswordChar of (char)0 turns masking off, so the key shows as plain text.
                textBox_Password.PasswordChar = (char)0; // Show Password
            }
            else
            {
                textBox_Password.PasswordChar = '*'; // Hide Password
            }
        }

        /// <summary>
        /// Same rule as textBox_Password_TextChanged; an empty SSID or key disables Apply and also
        /// clears and disables the hidden auto-launch box.
        /// </summary>
        private void textBox_SSID_TextChanged(object sender, EventArgs e)
        {
            if ((0 == textBox_SSID.Text.Length) || (0 == textBox_Password.Text.Length))
            {
                button_Apply.Enabled = false;
                checkBox_AutoLaunch.Checked = false;
                checkBox_AutoLaunch.Enabled = false;
            }
            else
            {
                checkBox_AutoLaunch.Enabled = true;
                button_Apply.Enabled = true;
            }
        }


        /// <summary>
        /// Mirrors textBox_SSID_TextChanged so that editing either field re-checks both.
        /// </summary>
        private void textBox_Password_TextChanged(object sender, EventArgs e)
        {
            if ((0 == textBox_SSID.Text.Length) || (0 == textBox_Password.Text.Length))
            {
                button_Apply.Enabled = false;
                checkBox_AutoLaunch.Checked = false;
                checkBox_AutoLaunch.Enabled = false;
            }
            else
            {
                checkBox_AutoLaunch.Enabled = true;
                button_Apply.Enabled = true;
            }
        }

        /// <summary>Stores the SSID and key on the device; it refuses a key outside 8 to 63 characters.</summary>
        private void button_Apply_Click(object sender, EventArgs e)
        {
            // On success Apply stays disabled until the next edit; on failure it stays enabled so
            // the user can retry after the message.
            if (Module1.Device.SetSoftAPConfig(textBox_SSID.Text, textBox_Password.Text))
            {
                button_Apply.Enabled = false;
            }
            else
            {
                MessageBox.Show(this, resources_SoftAP.GetString("ApplyFailed"), this.Text);
            }
        }

        /// <summary>Lists the clients as "name (MAC)", keyed by MAC; the one in szDeviceMAC stays selected.</summary>
        private void ListDevices()
        {
            // The list is rebuilt from scratch on each call, inside BeginUpdate/EndUpdate so the
            // clear and refill draw once.
            listView_Device.BeginUpdate();
            listView_Device.Items.Clear();
            foreach (LibSyncMgrLib.SoftAPClient client in Module1.Device.GetSoftAPClients())
            {
                // The MAC is the item key, so item.Name holds the MAC that
                // listView_Device_MouseDown reads; ascending Sorting orders rows by the "name
                // (MAC)" text.
                ListViewItem item = listView_Device.Items.Add(client.MAC, client.Name + "  (" + client.MAC + ")", -1);
                item.ToolTipText = client.MAC;
                item.Selected = (client.MAC == szDeviceMAC);
            }
            listView_Device.EndUpdate();
        }

        /// <summary>
        /// Runs on the UI thread every 1000 ms while the form is open.
        /// </summary>
        private void timer_CheckDevice_Tick(object sender, EventArgs e)
        {
            // Clients come and go; the list is left alone while its menu is open.
            if (!bFormClosing && !contextMenuStrip_Edit.Visible)
            {
                ListDevices();
            }
        }

        private void listView_Device_MouseDown(object sender, MouseEventArgs e)
        {
            // GetItemAt returns null on empty space, so clicks outside a row do nothing here.
            ListViewItem item = listView_Device.GetItemAt(e.X, e.Y);

            if ((null != item) && (MouseButtons.Right == e.Button))
            {
                // The MAC is stored before the menu opens, because EditDeviceName_Click reads it
                // once the menu item is chosen.
                szDeviceMAC = item.Name;
                item.Selected = true;
                // While this menu is visible the timer skips its refresh, so the row under the
                // menu is not cleared.
                contextMenuStrip_Edit.Show(listView_Device, e.Location);
            }
        }

        private void SoftAP_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is set before the timer stops so that a tick already queued sees it and
            // skips the refresh.
            bFormClosing = true;
            timer_CheckDevice.Stop();
        }

        private void EditDeviceName_Click(object sender, EventArgs e)
        {
            SoftAP_EditName dlg_EditName;

            // The dialog gets the MAC captured at the right-click, not the current selection.
            dlg_EditName = new SoftAP_EditName(szDeviceMAC);

            // The dialog returns OK only if the device accepted the new name, so the list is only
            // refreshed then.
            if (DialogResult.OK == dlg_EditName.ShowDialog())
            {
                ListDevices();
            }    
        }

        /// <summary>
        /// Same as SoftAP_EditName.MarshalString: the temporary UTF-16 buffer is freed right after
        /// Module1.AssignNativeString, so os must not hold on to the chars pointer.
        /// </summary>
        unsafe private void MarshalString(string s, Std.NativeStringBuffer* os)
        {
            IntPtr nativeUTF16 = Marshal.StringToHGlobalUni(s);
            char* chars = (char*)nativeUTF16.ToPointer();
            Module1.AssignNativeString(os, chars);
            // This IntPtr is rebuilt from chars and points to the same block that
            // StringToHGlobalUni allocated, so FreeHGlobal releases that block.
            IntPtr nativeUTF16_toFree = new System.IntPtr(chars);
            Marshal.FreeHGlobal(nativeUTF16_toFree);
        }
    } // End of SoftAP class
} // End of namespace ConnMgrUI
