/*
 * A dialog that adds one SIM phonebook entry or edits an existing one, talking to the SIM through
 * Module1.Device. The constructor chooses the mode from the index it gets: 0 means new, any other
 * value means edit. It limits the name box to the name length the device reports and fills both
 * boxes from the SIM entry whose index matches. OK stays disabled until both name and number have
 * text. On OK an edit first deletes the original index and then adds the entry again. Load then
 * moves the text boxes just right of the wider of the two labels.
 */
#pragma warning disable 1591

namespace ConnMgrUI
{
    using System;
    using System.Resources;
    using System.Windows.Forms;


    /// <summary>
    /// Summary description for PhoneBookCreate.
    /// </summary>
    public partial class PhoneBookCreate : Form
    {
        public string szOriginalName;
        /// <summary>
        /// The SIM index given to the constructor. In edit mode button_OK_Click deletes this index
        /// before it adds the entry again.
        /// </summary>
        public int iOriginalIndex;

        private System.Windows.Forms.Label label_Desc;
        /// <summary>
        /// 0 when the constructor got index 0 (new entry), 1 otherwise. It picks the title and
        /// decides whether OK deletes first.
        /// </summary>
        private int iMode;
        private bool bEriccsonModule;
        /// <summary>
        /// The name length the device reports. It caps the name box and is the format argument of
        /// the label_Desc resource text.
        /// </summary>
        private int iNameLength;

        private System.Resources.ResourceManager resources_PhoneBookCreate;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_FirstName;
        private System.Windows.Forms.Label label_Phone;
        private System.Windows.Forms.TextBox textBox_Phone;
        private System.Windows.Forms.TextBox textBox_FirstName;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// A new SIM phonebook entry (iIndex 0), or the edit of the entry at SIM index iIndex. The
        /// name takes no more letters than the SIM keeps.
        /// </summary>
        public PhoneBookCreate(int iIndex)
        {
            InitializeComponent();
            resources_PhoneBookCreate = new System.Resources.ResourceManager(typeof(PhoneBookCreate));
            // Only 0 selects new mode; negative indexes also select edit mode.
            iMode = iIndex == 0 ? 0 : 1;
            iOriginalIndex = iIndex;
            iNameLength = Module1.Device.SIMPhonebookNameLength();
            // This replaces the designer's MaxLength of 40, so it has to run after
            // InitializeComponent.
            textBox_FirstName.MaxLength = iNameLength;
            this.Text = resources_PhoneBookCreate.GetString(iMode == 0 ? "Title_New" : "Title_Edit");
            label_Desc.Text = string.Format(resources_PhoneBookCreate.GetString("label_Desc"), iNameLength);
            // Setting the box texts below raises TextChanged, which turns OK back on when the
            // matching entry has both a name and a number.
            button_OK.Enabled = false;
            // Every entry is scanned. If none has this index, both boxes stay empty; if several
            // match, the last one wins.
            foreach (LibSyncMgrLib.SIMPhonebookEntry entry in Module1.Device.ReadSIMPhonebook())
            {
                if (entry.Index == iIndex)
                {
                    textBox_FirstName.Text = entry.Name;
                    textBox_Phone.Text = entry.Number;
                }
            }
        }

        /// <summary>
        /// Writes the entry to the SIM: an edit takes the place of the original entry. When the
        /// SIM takes no more entries the window stays open and says so.
        /// </summary>
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            if (iMode == 1)
            {
                // Removing the original first means the add below replaces it instead of leaving
                // two copies.
                Module1.Device.DeleteSIMPhonebookEntry(iOriginalIndex);
            }
            // A negative result keeps DialogResult unset and returns, so the dialog stays open
            // showing the full-SIM text.
            if (Module1.Device.AddSIMPhonebookEntry(textBox_FirstName.Text, textBox_Phone.Text) < 0)
            {
                label_Desc.Text = resources_PhoneBookCreate.GetString("label_Desc_Full");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>OK needs a name and a number.</summary>
        private void textBox_Phone_TextChanged(object sender, System.EventArgs e)
        {
            // Both TextChanged handlers run this one check. For example, name "Ann" with an empty
            // number leaves OK disabled.
            button_OK.Enabled = textBox_FirstName.Text.Length > 0 && textBox_Phone.Text.Length > 0;
        }

        private void textBox_FirstName_TextChanged(object sender, System.EventArgs e)
        {
            textBox_Phone_TextChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))

                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneBookCreate));
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_Phone = new System.Windows.Forms.Label();
            this.label_FirstName = new System.Windows.Forms.Label();
            this.textBox_Phone = new System.Windows.Forms.TextBox();
            this.textBox_FirstName = new System.Windows.Forms.TextBox();
            this.label_Desc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // button_OK
            //
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_OK.Location = new System.Drawing.Point(184, 151);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(118, 24);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_Cancel
            //
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Cancel.Location = new System.Drawing.Point(305, 151);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(118, 24);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            //
            // label_Phone
            //
            this.label_Phone.AutoSize = true;
            this.label_Phone.Location = new System.Drawing.Point(15, 84);
            this.label_Phone.Name = "label_Phone";
            this.label_Phone.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label_Phone.Size = new System.Drawing.Size(48, 19);
            this.label_Phone.TabIndex = 12;
            this.label_Phone.Text = "Phone";
            //
            // label_FirstName
            //
            this.label_FirstName.AutoSize = true;
            this.label_FirstName.Location = new System.Drawing.Point(15, 58);
            this.label_FirstName.Name = "label_FirstName";
            this.label_FirstName.Size = new System.Drawing.Size(45, 19);
            this.label_FirstName.TabIndex = 10;
            this.label_FirstName.Text = "Name";
            //
            // textBox_Phone
            //
            this.textBox_Phone.Location = new System.Drawing.Point(139, 86);
            this.textBox_Phone.MaxLength = 14;
            this.textBox_Phone.Name = "textBox_Phone";
            this.textBox_Phone.Size = new System.Drawing.Size(200, 26);
            this.textBox_Phone.TabIndex = 1;
            this.textBox_Phone.TextChanged += new System.EventHandler(this.textBox_Phone_TextChanged);
            //
            // textBox_FirstName
            //
            this.textBox_FirstName.Location = new System.Drawing.Point(139, 58);
            this.textBox_FirstName.MaxLength = 40;
            this.textBox_FirstName.Name = "textBox_FirstName";
            this.textBox_FirstName.Size = new System.Drawing.Size(200, 26);
            this.textBox_FirstName.TabIndex = 0;
            this.textBox_FirstName.TextChanged += new System.EventHandler(this.textBox_FirstName_TextChanged);
            //
            // label_Desc
            //
            this.label_Desc.Location = new System.Drawing.Point(15, 12);
            this.label_Desc.Name = "label_Desc";
            this.label_Desc.Size = new System.Drawing.Size(407, 56);
            this.label_Desc.TabIndex = 13;
            //
            // PhoneBookCreate
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(434, 184);
            this.Controls.Add(this.label_Phone);
            this.Controls.Add(this.label_FirstName);
            this.Controls.Add(this.textBox_Phone);
            this.Controls.Add(this.textBox_FirstName);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_Desc);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhoneBookCreate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PhoneBookCreate";
            this.Load += new System.EventHandler(this.PhoneBookCreate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void PhoneBookCreate_Load(object sender, System.EventArgs e)
        {
            int iLabelMaxWidth;

            // The text boxes line up against whichever label renders wider.
            if (label_FirstName.Width > label_Phone.Width)
            {
                iLabelMaxWidth = label_FirstName.Width;
            }
            else
            {
                iLabelMaxWidth = label_Phone.Width;
            }

            // The boxes start 25 px right of the wider label and are 410 minus that left edge
            // wide, so their right edge stays at x=410. A 48 px label gives left 73 and width 337,
            // with height 21 instead of the designer's 26.
            this.textBox_FirstName.Location = new System.Drawing.Point(iLabelMaxWidth + 25, 58);
            this.textBox_Phone.Location = new System.Drawing.Point(iLabelMaxWidth + 25, 86);
            this.textBox_FirstName.Size = new System.Drawing.Size(410 - (iLabelMaxWidth + 25), 21);
            this.textBox_Phone.Size = new System.Drawing.Size(410 - (iLabelMaxWidth + 25), 21);
        }
    }
}
#pragma warning restore 1591
