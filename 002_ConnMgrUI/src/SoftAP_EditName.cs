/*
 * Dialog that renames one hotspot client, chosen by the MAC passed to its constructor. It fills
 * the name box with that client's current name from the device, enables OK only while the name is
 * non-empty, and on OK asks the device to store the new name. The dialog result is OK only when
 * the device accepts it, and the caller uses that to decide whether to refresh its list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;

namespace ConnMgrUI
{
	public partial class SoftAP_EditName : System.Windows.Forms.Form
	{
        /// <summary>
        /// MAC given to the constructor; button_OK_Click sends the new name for it.
        /// </summary>
        string szIn_MAC;

		private System.Windows.Forms.Label label_Name;
		private System.Windows.Forms.TextBox textBox_Name;
        private ResourceManager resources_SoftAP_EditName;

        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_Desc;
        private System.ComponentModel.Container components = null;

        /// <summary>Renames the hotspot client with this MAC address, starting from its name.</summary>
        public SoftAP_EditName(string mac)
        {
            InitializeComponent();

            szIn_MAC = mac;
            resources_SoftAP_EditName = new ResourceManager(typeof(SoftAP_EditName));
            this.Text = resources_SoftAP_EditName.GetString("Title");
            // The description is the "Desc" resource string formatted with the MAC.
            label_Desc.Text = string.Format(resources_SoftAP_EditName.GetString("Desc"), mac);
            label_Name.Text = resources_SoftAP_EditName.GetString("Name");
            // If several clients match, the last one's name wins; if none matches, the box stays
            // empty and OK stays disabled.
            foreach (LibSyncMgrLib.SoftAPClient client in Module1.Device.GetSoftAPClients())
            {
                if (client.MAC == mac)
                {
                    // Setting Text raises textBox_Name_TextChanged, which enables OK for a
                    // non-empty name.
                    textBox_Name.Text = client.Name;
                }
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.label_Name = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_Desc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(13, 59);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(0, 19);
            this.label_Name.TabIndex = 13;
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(137, 59);
            this.textBox_Name.MaxLength = 40;
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(200, 26);
            this.textBox_Name.TabIndex = 9;
            this.textBox_Name.TextChanged += new System.EventHandler(this.textBox_Name_TextChanged);
            // 
            // button_Cancel
            // 
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Cancel.Location = new System.Drawing.Point(303, 152);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(118, 24);
            this.button_Cancel.TabIndex = 12;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Enabled = false;
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_OK.Location = new System.Drawing.Point(182, 152);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(118, 24);
            this.button_OK.TabIndex = 11;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_Desc
            // 
            this.label_Desc.Location = new System.Drawing.Point(13, 9);
            this.label_Desc.Name = "label_Desc";
            this.label_Desc.Size = new System.Drawing.Size(409, 48);
            this.label_Desc.TabIndex = 10;
            // 
            // SoftAP_EditName
            // 
            this.ClientSize = new System.Drawing.Size(434, 184);
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.textBox_Name);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_Desc);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftAP_EditName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion // Windows Form Designer generated code

        /// <summary>
        /// Names are limited to 40 characters by the designer's MaxLength.
        /// </summary>
        private void textBox_Name_TextChanged(object sender, EventArgs e)
        {
            if (textBox_Name.Text.Length > 0)
            {
                button_OK.Enabled = true;
            }
            else
            {
                button_OK.Enabled = false;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // A rejected name is returned as Cancel without a message, so the caller simply does
            // not refresh.
            this.DialogResult = Module1.Device.SetSoftAPClientName(szIn_MAC, textBox_Name.Text) ? DialogResult.OK : DialogResult.Cancel;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Copies s through a temporary unmanaged UTF-16 buffer into os. The buffer is freed as
        /// soon as Module1.AssignNativeString returns, so os must not keep the chars pointer.
        /// </summary>
        unsafe private void MarshalString(string s, Std.NativeStringBuffer* os)
        {
            IntPtr nativeUTF16 = Marshal.StringToHGlobalUni(s);
            char* chars = (char*)nativeUTF16.ToPointer();
            Module1.AssignNativeString(os, chars);
            // The pointer is wrapped again to free the same block that StringToHGlobalUni
            // allocated.
            IntPtr nativeUTF16_toFree = new System.IntPtr(chars);
            Marshal.FreeHGlobal(nativeUTF16_toFree);
        }
	} // End of SoftAP_EditName class
} // End of namespace ConnMgrUI
