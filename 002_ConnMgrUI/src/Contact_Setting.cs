/*
 * Edits two contact-list display flags, ShowIcon and ShowTel, kept in PCStore. The constructor
 * localizes the captions and loads the store to tick the two boxes. OK loads the store again,
 * writes both flags, saves and closes with DialogResult.OK. Cancel closes with DialogResult.Cancel
 * and saves nothing.
 */
using System;
using System.Windows.Forms;


namespace ConnMgrUI
{
    public partial class Contact_Setting : Form
    {

        private PictureBox pictureBox_Banner;
        System.Resources.ResourceManager resources_ContactSetting;
        private Label label_Layout;
        private Label label_LayoutSeparater;

        private CheckBox checkBox_Show_Icon;
        private CheckBox checkBox_Show_Tel;

        private Label label_Show_Icon;
        private Label label_Show_Tel;
        private Label label2;
        private Button button_Cancel;
        private Button button_OK;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Shows the display setting kept in the PC store; Contact_Main applies it after OK.
        /// </summary>
        public Contact_Setting()
        {
            this.InitializeComponent();
            this.resources_ContactSetting = new System.Resources.ResourceManager(typeof(Contact_Setting));
            // Must follow InitializeComponent, which creates the controls and sets the designer
            // captions that these resource strings replace.
            this.Text = this.resources_ContactSetting.GetString("Title");
            this.label_Layout.Text = this.resources_ContactSetting.GetString("Layout");
            this.label_Show_Tel.Text = this.resources_ContactSetting.GetString("Show_Tel");
            this.label_Show_Icon.Text = this.resources_ContactSetting.GetString("Show_Icon");
            this.button_OK.Text = this.resources_ContactSetting.GetString("OK");
            this.button_Cancel.Text = this.resources_ContactSetting.GetString("Cancel");
            PCStore store = PCStore.Load();
            this.checkBox_Show_Icon.Checked = store.ShowIcon;
            this.checkBox_Show_Tel.Checked = store.ShowTel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
            this.label_Layout = new System.Windows.Forms.Label();
            this.label_LayoutSeparater = new System.Windows.Forms.Label();
            this.checkBox_Show_Icon = new System.Windows.Forms.CheckBox();
            this.checkBox_Show_Tel = new System.Windows.Forms.CheckBox();
            this.label_Show_Icon = new System.Windows.Forms.Label();
            this.label_Show_Tel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_Banner
            // 
            this.pictureBox_Banner.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_Banner.Name = "pictureBox_Banner";
            this.pictureBox_Banner.Size = new System.Drawing.Size(506, 50);
            this.pictureBox_Banner.TabIndex = 6;
            this.pictureBox_Banner.TabStop = false;
            // 
            // label_Layout
            // 
            this.label_Layout.AutoSize = true;
            this.label_Layout.BackColor = System.Drawing.SystemColors.Control;
            this.label_Layout.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(136)));
            this.label_Layout.Location = new System.Drawing.Point(16, 69);
            this.label_Layout.Name = "label_Layout";
            this.label_Layout.Size = new System.Drawing.Size(57, 17);
            this.label_Layout.TabIndex = 21;
            this.label_Layout.Text = "Layout";
            this.label_Layout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_LayoutSeparater
            // 
            this.label_LayoutSeparater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(177)))), ((int)(((byte)(177)))));
            this.label_LayoutSeparater.Location = new System.Drawing.Point(16, 79);
            this.label_LayoutSeparater.Name = "label_LayoutSeparater";
            this.label_LayoutSeparater.Size = new System.Drawing.Size(470, 1);
            this.label_LayoutSeparater.TabIndex = 22;
            // 
            // checkBox_Show_Icon
            // 
            this.checkBox_Show_Icon.Location = new System.Drawing.Point(19, 130);
            this.checkBox_Show_Icon.Name = "checkBox_Show_Icon";
            this.checkBox_Show_Icon.Size = new System.Drawing.Size(21, 21);
            this.checkBox_Show_Icon.TabIndex = 28;
            // 
            // checkBox_Show_Tel
            // 
            this.checkBox_Show_Tel.Location = new System.Drawing.Point(19, 100);
            this.checkBox_Show_Tel.Name = "checkBox_Show_Tel";
            this.checkBox_Show_Tel.Size = new System.Drawing.Size(21, 21);
            this.checkBox_Show_Tel.TabIndex = 27;
            // 
            // label_Show_Icon
            // 
            this.label_Show_Icon.Location = new System.Drawing.Point(40, 130);
            this.label_Show_Icon.Name = "label_Show_Icon";
            this.label_Show_Icon.Size = new System.Drawing.Size(410, 30);
            this.label_Show_Icon.TabIndex = 30;
            // 
            // label_Show_Tel
            // 
            this.label_Show_Tel.Location = new System.Drawing.Point(40, 100);
            this.label_Show_Tel.Name = "label_Show_Tel";
            this.label_Show_Tel.Size = new System.Drawing.Size(410, 30);
            this.label_Show_Tel.TabIndex = 32;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.label2.Location = new System.Drawing.Point(0, 300);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(506, 1);
            this.label2.TabIndex = 37;
            // 
            // button_Cancel
            // 
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Cancel.Location = new System.Drawing.Point(375, 326);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(118, 24);
            this.button_Cancel.TabIndex = 39;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_OK.Location = new System.Drawing.Point(254, 326);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(118, 24);
            this.button_OK.TabIndex = 38;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // Contact_Setting
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(506, 360);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label_Show_Tel);
            this.Controls.Add(this.label_Show_Icon);
            this.Controls.Add(this.checkBox_Show_Icon);
            this.Controls.Add(this.checkBox_Show_Tel);
            this.Controls.Add(this.label_Layout);
            this.Controls.Add(this.label_LayoutSeparater);
            this.Controls.Add(this.pictureBox_Banner);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Contact_Setting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contact_Setting";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        void button_OK_Click(object sender, EventArgs e)
        {
            // Loads the store afresh rather than keeping the copy read in the constructor, and
            // changes only the two flags before saving.
            PCStore store = PCStore.Load();
            store.ShowIcon = this.checkBox_Show_Icon.Checked;
            store.ShowTel = this.checkBox_Show_Tel.Checked;
            store.Save();
            // Set before Close so ShowDialog returns OK; Cancel and the title-bar close both leave
            // the store untouched.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

    }

}
