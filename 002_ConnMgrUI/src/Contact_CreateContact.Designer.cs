#pragma warning disable 1591

namespace ConnMgrUI
{
    partial class Contact_CreateContact
    {
        /// <summary>
        /// Restauriert alle verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.pictureBox_Banner = new System.Windows.Forms.PictureBox();
			this.label_FirstName = new System.Windows.Forms.Label();
			this.textBox_FirstName = new System.Windows.Forms.TextBox();
			this.textBox_LastName = new System.Windows.Forms.TextBox();
			this.label_LastName = new System.Windows.Forms.Label();
			this.textBox_NickName = new System.Windows.Forms.TextBox();
			this.label_NickName = new System.Windows.Forms.Label();
			this.textBox_Mobile = new System.Windows.Forms.TextBox();
			this.label_Mobile = new System.Windows.Forms.Label();
			this.textBox_Note = new System.Windows.Forms.TextBox();
			this.label_Note = new System.Windows.Forms.Label();
			this.label_Group = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label_Favorite = new System.Windows.Forms.Label();
			this.radioButton_Favorite_No = new System.Windows.Forms.RadioButton();
			this.radioButton_Favorite_Yes = new System.Windows.Forms.RadioButton();
			this.label_Separater = new System.Windows.Forms.Label();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.pictureBox_Icon = new System.Windows.Forms.PictureBox();
			this.contextMenuStrip_Photo = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem_Change = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_Remove = new System.Windows.Forms.ToolStripMenuItem();
			this.pictureBox_Must_NickName = new System.Windows.Forms.PictureBox();
			this.pictureBox_Must_Mobile = new System.Windows.Forms.PictureBox();
			this.label_GUID = new System.Windows.Forms.Label();
			this.openFileDialog_Icon = new System.Windows.Forms.OpenFileDialog();
			this.label_Test = new System.Windows.Forms.Label();
			this.toolTip_ComboBox = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).BeginInit();
			this.contextMenuStrip_Photo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Must_NickName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Must_Mobile)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox_Banner
			// 
			this.pictureBox_Banner.Location = new System.Drawing.Point(0, 0);
			this.pictureBox_Banner.Name = "pictureBox_Banner";
			this.pictureBox_Banner.Size = new System.Drawing.Size(506, 50);
			this.pictureBox_Banner.TabIndex = 7;
			this.pictureBox_Banner.TabStop = false;
			// 
			// label_FirstName
			// 
			this.label_FirstName.AutoSize = true;
			this.label_FirstName.Location = new System.Drawing.Point(21, 74);
			this.label_FirstName.Name = "label_FirstName";
			this.label_FirstName.Size = new System.Drawing.Size(45, 19);
			this.label_FirstName.TabIndex = 8;
			this.label_FirstName.Text = "label1";
			// 
			// textBox_FirstName
			// 
			this.textBox_FirstName.Location = new System.Drawing.Point(68, 71);
			this.textBox_FirstName.MaxLength = 20;
			this.textBox_FirstName.Name = "textBox_FirstName";
			this.textBox_FirstName.Size = new System.Drawing.Size(258, 26);
			this.textBox_FirstName.TabIndex = 9;
			// 
			// textBox_LastName
			// 
			this.textBox_LastName.Location = new System.Drawing.Point(68, 105);
			this.textBox_LastName.MaxLength = 20;
			this.textBox_LastName.Name = "textBox_LastName";
			this.textBox_LastName.Size = new System.Drawing.Size(258, 26);
			this.textBox_LastName.TabIndex = 11;
			// 
			// label_LastName
			// 
			this.label_LastName.AutoSize = true;
			this.label_LastName.Location = new System.Drawing.Point(21, 108);
			this.label_LastName.Name = "label_LastName";
			this.label_LastName.Size = new System.Drawing.Size(45, 19);
			this.label_LastName.TabIndex = 10;
			this.label_LastName.Text = "label1";
			// 
			// textBox_NickName
			// 
			this.textBox_NickName.Location = new System.Drawing.Point(68, 139);
			this.textBox_NickName.MaxLength = 40;
			this.textBox_NickName.Name = "textBox_NickName";
			this.textBox_NickName.Size = new System.Drawing.Size(258, 26);
			this.textBox_NickName.TabIndex = 13;
			this.textBox_NickName.TextChanged += new System.EventHandler(this.textBox_NickName_TextChanged);
			// 
			// label_NickName
			// 
			this.label_NickName.AutoSize = true;
			this.label_NickName.Location = new System.Drawing.Point(21, 142);
			this.label_NickName.Name = "label_NickName";
			this.label_NickName.Size = new System.Drawing.Size(45, 19);
			this.label_NickName.TabIndex = 12;
			this.label_NickName.Text = "label1";
			// 
			// textBox_Mobile
			// 
			this.textBox_Mobile.Location = new System.Drawing.Point(68, 173);
			this.textBox_Mobile.MaxLength = 20;
			this.textBox_Mobile.Name = "textBox_Mobile";
			this.textBox_Mobile.Size = new System.Drawing.Size(258, 26);
			this.textBox_Mobile.TabIndex = 15;
			this.textBox_Mobile.TextChanged += new System.EventHandler(this.textBox_Mobile_TextChanged);
			// 
			// label_Mobile
			// 
			this.label_Mobile.AutoSize = true;
			this.label_Mobile.Location = new System.Drawing.Point(21, 176);
			this.label_Mobile.Name = "label_Mobile";
			this.label_Mobile.Size = new System.Drawing.Size(45, 19);
			this.label_Mobile.TabIndex = 14;
			this.label_Mobile.Text = "label1";
			// 
			// textBox_Note
			// 
			this.textBox_Note.Location = new System.Drawing.Point(68, 275);
			this.textBox_Note.MaxLength = 64;
			this.textBox_Note.Multiline = true;
			this.textBox_Note.Name = "textBox_Note";
			this.textBox_Note.Size = new System.Drawing.Size(385, 50);
			this.textBox_Note.TabIndex = 17;
			// 
			// label_Note
			// 
			this.label_Note.AutoSize = true;
			this.label_Note.Location = new System.Drawing.Point(21, 278);
			this.label_Note.Name = "label_Note";
			this.label_Note.Size = new System.Drawing.Size(45, 19);
			this.label_Note.TabIndex = 16;
			this.label_Note.Text = "label1";
			// 
			// label_Group
			// 
			this.label_Group.AutoSize = true;
			this.label_Group.Location = new System.Drawing.Point(21, 244);
			this.label_Group.Name = "label_Group";
			this.label_Group.Size = new System.Drawing.Size(82, 19);
			this.label_Group.TabIndex = 18;
			this.label_Group.Text = "label_Group";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.ItemHeight = 19;
			this.comboBox1.Location = new System.Drawing.Point(68, 241);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(385, 27);
			this.comboBox1.TabIndex = 19;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label_Favorite
			// 
			this.label_Favorite.AutoSize = true;
			this.label_Favorite.Location = new System.Drawing.Point(21, 210);
			this.label_Favorite.Name = "label_Favorite";
			this.label_Favorite.Size = new System.Drawing.Size(45, 19);
			this.label_Favorite.TabIndex = 20;
			this.label_Favorite.Text = "label2";
			// 
			// radioButton_Favorite_No
			// 
			this.radioButton_Favorite_No.AutoSize = true;
			this.radioButton_Favorite_No.Checked = true;
			this.radioButton_Favorite_No.Location = new System.Drawing.Point(68, 207);
			this.radioButton_Favorite_No.Name = "radioButton_Favorite_No";
			this.radioButton_Favorite_No.Size = new System.Drawing.Size(108, 23);
			this.radioButton_Favorite_No.TabIndex = 21;
			this.radioButton_Favorite_No.TabStop = true;
			this.radioButton_Favorite_No.Text = "radioButton1";
			this.radioButton_Favorite_No.UseVisualStyleBackColor = true;
			// 
			// radioButton_Favorite_Yes
			// 
			this.radioButton_Favorite_Yes.AutoSize = true;
			this.radioButton_Favorite_Yes.Location = new System.Drawing.Point(206, 207);
			this.radioButton_Favorite_Yes.Name = "radioButton_Favorite_Yes";
			this.radioButton_Favorite_Yes.Size = new System.Drawing.Size(108, 23);
			this.radioButton_Favorite_Yes.TabIndex = 22;
			this.radioButton_Favorite_Yes.Text = "radioButton2";
			this.radioButton_Favorite_Yes.UseVisualStyleBackColor = true;
			// 
			// label_Separater
			// 
			this.label_Separater.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(177)))), ((int)(((byte)(177)))));
			this.label_Separater.Location = new System.Drawing.Point(0, 340);
			this.label_Separater.Name = "label_Separater";
			this.label_Separater.Size = new System.Drawing.Size(506, 1);
			this.label_Separater.TabIndex = 25;
			// 
			// button_OK
			// 
			this.button_OK.Enabled = false;
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_OK.Location = new System.Drawing.Point(255, 355);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(118, 24);
			this.button_OK.TabIndex = 3;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Cancel.Location = new System.Drawing.Point(376, 355);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(118, 24);
			this.button_Cancel.TabIndex = 4;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// pictureBox_Icon
			// 
			this.pictureBox_Icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureBox_Icon.ContextMenuStrip = this.contextMenuStrip_Photo;
			this.pictureBox_Icon.Location = new System.Drawing.Point(362, 71);
			this.pictureBox_Icon.Name = "pictureBox_Icon";
			this.pictureBox_Icon.Size = new System.Drawing.Size(132, 132);
			this.pictureBox_Icon.TabIndex = 26;
			this.pictureBox_Icon.TabStop = false;
			this.pictureBox_Icon.Click += new System.EventHandler(this.pictureBox_Icon_Click);
			this.pictureBox_Icon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_Icon_MouseDown);
			// 
			// contextMenuStrip_Photo
			// 
			this.contextMenuStrip_Photo.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.contextMenuStrip_Photo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Change,
            this.toolStripMenuItem_Remove});
			this.contextMenuStrip_Photo.Name = "contextMenuStrip_Photo";
			this.contextMenuStrip_Photo.Size = new System.Drawing.Size(203, 74);
			// 
			// toolStripMenuItem_Change
			// 
			this.toolStripMenuItem_Change.Name = "toolStripMenuItem_Change";
			this.toolStripMenuItem_Change.Size = new System.Drawing.Size(180, 22);
			this.toolStripMenuItem_Change.Text = "toolStripMenuItem1";
			// 
			// toolStripMenuItem_Remove
			// 
			this.toolStripMenuItem_Remove.Name = "toolStripMenuItem_Remove";
			this.toolStripMenuItem_Remove.Size = new System.Drawing.Size(180, 22);
			this.toolStripMenuItem_Remove.Text = "toolStripMenuItem2";
			// 
			// pictureBox_Must_NickName
			// 
			this.pictureBox_Must_NickName.Location = new System.Drawing.Point(6, 146);
			this.pictureBox_Must_NickName.Name = "pictureBox_Must_NickName";
			this.pictureBox_Must_NickName.Size = new System.Drawing.Size(11, 11);
			this.pictureBox_Must_NickName.TabIndex = 27;
			this.pictureBox_Must_NickName.TabStop = false;
			// 
			// pictureBox_Must_Mobile
			// 
			this.pictureBox_Must_Mobile.Location = new System.Drawing.Point(6, 180);
			this.pictureBox_Must_Mobile.Name = "pictureBox_Must_Mobile";
			this.pictureBox_Must_Mobile.Size = new System.Drawing.Size(11, 11);
			this.pictureBox_Must_Mobile.TabIndex = 28;
			this.pictureBox_Must_Mobile.TabStop = false;
			// 
			// label_GUID
			// 
			this.label_GUID.AutoSize = true;
			this.label_GUID.Location = new System.Drawing.Point(362, 216);
			this.label_GUID.Name = "label_GUID";
			this.label_GUID.Size = new System.Drawing.Size(43, 19);
			this.label_GUID.TabIndex = 29;
			this.label_GUID.Text = "GUID";
			this.label_GUID.Visible = false;
			// 
			// openFileDialog_Icon
			// 
			this.openFileDialog_Icon.FileName = "openFileDialog1";
			// 
			// label_Test
			// 
			this.label_Test.AutoSize = true;
			this.label_Test.Location = new System.Drawing.Point(421, 216);
			this.label_Test.Name = "label_Test";
			this.label_Test.Size = new System.Drawing.Size(34, 19);
			this.label_Test.TabIndex = 30;
			this.label_Test.Text = "Test";
			this.label_Test.Visible = false;
			// 
			// Contact_CreateContact
			// 
			this.ClientSize = new System.Drawing.Size(506, 387);
			this.Controls.Add(this.label_GUID);
			this.Controls.Add(this.pictureBox_Must_Mobile);
			this.Controls.Add(this.pictureBox_Must_NickName);
			this.Controls.Add(this.pictureBox_Icon);
			this.Controls.Add(this.label_Test);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.label_Separater);
			this.Controls.Add(this.radioButton_Favorite_Yes);
			this.Controls.Add(this.radioButton_Favorite_No);
			this.Controls.Add(this.label_Favorite);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label_Group);
			this.Controls.Add(this.textBox_Note);
			this.Controls.Add(this.label_Note);
			this.Controls.Add(this.textBox_Mobile);
			this.Controls.Add(this.label_Mobile);
			this.Controls.Add(this.textBox_NickName);
			this.Controls.Add(this.label_NickName);
			this.Controls.Add(this.textBox_LastName);
			this.Controls.Add(this.label_LastName);
			this.Controls.Add(this.textBox_FirstName);
			this.Controls.Add(this.label_FirstName);
			this.Controls.Add(this.pictureBox_Banner);
			this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Contact_CreateContact";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Contact_CreateContact";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Contact_CreateContact_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Banner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).EndInit();
			this.contextMenuStrip_Photo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Must_NickName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Must_Mobile)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        public System.Resources.ResourceManager resources_Contact_CreateContact;
        private System.Windows.Forms.Label label_FirstName;
        private System.Windows.Forms.TextBox textBox_FirstName;
        private System.Windows.Forms.TextBox textBox_LastName;
        private System.Windows.Forms.Label label_GUID;
        private System.Windows.Forms.Label label_LastName;
        private System.Windows.Forms.TextBox textBox_NickName;
        private System.Windows.Forms.Label label_NickName;
        private System.Windows.Forms.TextBox textBox_Mobile;
        private System.Windows.Forms.Label label_Mobile;
        private System.Windows.Forms.TextBox textBox_Note;
        private System.Windows.Forms.Label label_Note;
        private System.Windows.Forms.OpenFileDialog openFileDialog_Icon;
        private System.Windows.Forms.Label label_Group;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label_Favorite;
        private System.Windows.Forms.RadioButton radioButton_Favorite_No;
        private System.Windows.Forms.RadioButton radioButton_Favorite_Yes;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_Separater;
        private System.Windows.Forms.PictureBox pictureBox_Banner;
        private System.Windows.Forms.PictureBox pictureBox_Icon;
        private System.Windows.Forms.PictureBox pictureBox_Must_NickName;
        private System.Windows.Forms.PictureBox pictureBox_Must_Mobile;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Photo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Change;
        private System.Windows.Forms.Label label_Test;
        private System.Windows.Forms.ToolTip toolTip_ComboBox;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Remove;
        private System.ComponentModel.IContainer components;
    }
}
