#pragma warning disable 1591

namespace ConnMsg
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.ComponentModel;
    using ConnMgrUI;

    /// <summary>
    /// Summary description for SMSDisplayWindow.
    /// </summary>
    public partial class SMSDisplayWindow : System.Windows.Forms.Form
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.Label label_Inbox_Date;
        private System.Windows.Forms.Label label_Inbox_From;
        private System.Windows.Forms.Label label_Inbox_From_Index;
        private System.Windows.Forms.Label label_Inbox_Date_Index;
        private System.Windows.Forms.TextBox textBox_Content;
        private System.Windows.Forms.Button button_Functional;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Label label_Time;
        private ResourceManager resources_SMSDiaplayWindow;	// resources for the SMS display UI

        //_________________________________________________________________
        // Name: SMSDisplayWindow()
        // Desc: shows the newest unread message: sender (a contact's name or the number), time
        //       and text.
        //_________________________________________________________________
        public SMSDisplayWindow()
        {
            DateTime time;

            InitializeComponent();
            resources_SMSDiaplayWindow = new ResourceManager(typeof(SMSDisplayWindow));
            this.Text = resources_SMSDiaplayWindow.GetString("Title");
            this.label_Inbox_From_Index.Text = resources_SMSDiaplayWindow.GetString("From");
            this.label_Inbox_Date_Index.Text = resources_SMSDiaplayWindow.GetString("Date");
            this.button_Functional.Text = resources_SMSDiaplayWindow.GetString("Read");
            this.button_Close.Text = resources_SMSDiaplayWindow.GetString("Close");

            PCStore.Sms sms = Module1.GetNewestUnreadSms();
            if (sms != null)
            {
                this.label_Inbox_From.Text = PCStore.Load().SmsNameOf(sms.Number);
                this.label_Inbox_Date.Text = DateTime.TryParse(sms.TimeStamp, out time) ? time.ToString("g") : sms.TimeStamp;
                this.textBox_Content.Text = sms.Body;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( components != null)
                    components.Dispose();
            }
            base.Dispose ( disposing );
        }
        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_Main = new Panel();
            this.label_Inbox_From = new Label();
            this.label_Inbox_Date = new Label();
            this.label_Inbox_From_Index = new Label();
            this.label_Inbox_Date_Index = new Label();
            this.textBox_Content = new TextBox();
            this.button_Functional = new Button();
            this.button_Close = new Button();
            this.label_Time = new Label();
            this.panel_Main.SuspendLayout();
            SuspendLayout();
            this.panel_Main.BackColor = Color.FromArgb(218, 218, 218);
            this.panel_Main.Controls.Add(this.label_Inbox_From);
            this.panel_Main.Controls.Add(this.label_Inbox_Date);
            this.panel_Main.Location = new Point(0, 0);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new Size(440, 47);
            this.panel_Main.TabIndex = 0;
            this.label_Inbox_From.BackColor = Color.FromArgb(218, 218, 218);
            this.label_Inbox_From.Location = new Point(60, 2);
            this.label_Inbox_From.Name = "label_Inbox_From";
            this.label_Inbox_From.Size = new Size(300, 20);
            this.label_Inbox_From.TabIndex = 11;
            this.label_Inbox_From.TextAlign = ContentAlignment.MiddleLeft;
            this.label_Inbox_Date.BackColor = Color.FromArgb(218, 218, 218);
            this.label_Inbox_Date.Location = new Point(60, 22);
            this.label_Inbox_Date.Name = "label_Inbox_Date";
            this.label_Inbox_Date.Size = new Size(300, 20);
            this.label_Inbox_Date.TabIndex = 12;
            this.label_Inbox_Date.TextAlign = ContentAlignment.MiddleLeft;
            this.label_Inbox_From_Index.AutoSize = true;
            this.label_Inbox_From_Index.BackColor = Color.FromArgb(218, 218, 218);
            this.label_Inbox_From_Index.Font = new Font("Segoe UI", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            this.label_Inbox_From_Index.Location = new Point(12, 0);
            this.label_Inbox_From_Index.Name = "label_Inbox_From_Index";
            this.label_Inbox_From_Index.Size = new Size(0, 19);
            this.label_Inbox_From_Index.TabIndex = 7;
            this.label_Inbox_From_Index.TextAlign = ContentAlignment.MiddleLeft;
            this.label_Inbox_Date_Index.AutoSize = true;
            this.label_Inbox_Date_Index.BackColor = Color.FromArgb(218, 218, 218);
            this.label_Inbox_Date_Index.Font = new Font("Segoe UI", 14f, FontStyle.Bold, GraphicsUnit.Pixel, 136);
            this.label_Inbox_Date_Index.Location = new Point(12, 20);
            this.label_Inbox_Date_Index.Name = "label_Inbox_Date_Index";
            this.label_Inbox_Date_Index.Size = new Size(0, 19);
            this.label_Inbox_Date_Index.TabIndex = 8;
            this.label_Inbox_Date_Index.TextAlign = ContentAlignment.MiddleLeft;
            this.textBox_Content.BackColor = Color.FromArgb(240, 240, 240);
            this.textBox_Content.BorderStyle = BorderStyle.None;
            this.textBox_Content.Location = new Point(12, 56);
            this.textBox_Content.Multiline = true;
            this.textBox_Content.Name = "textBox_Content";
            this.textBox_Content.Size = new Size(412, 88);
            this.textBox_Content.TabIndex = 14;
            this.textBox_Content.TabStop = false;
            this.button_Functional.FlatStyle = FlatStyle.System;
            this.button_Functional.Location = new Point(184, 151);
            this.button_Functional.Name = "button_Functional";
            this.button_Functional.Size = new Size(118, 24);
            this.button_Functional.TabIndex = 16;
            this.button_Functional.Click += new EventHandler(this.button_Functional_Click);
            this.button_Close.FlatStyle = FlatStyle.System;
            this.button_Close.Location = new Point(305, 151);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new Size(118, 24);
            this.button_Close.TabIndex = 15;
            this.button_Close.Click += new EventHandler(this.button_Close_Click);
            this.label_Time.Location = new Point(16, 152);
            this.label_Time.Name = "label_Time";
            this.label_Time.Size = new Size(48, 23);
            this.label_Time.TabIndex = 17;
            this.label_Time.Visible = false;
            base.AutoScaleBaseSize = new Size(7, 19);
            this.BackColor = Color.FromArgb(240, 240, 240);
            base.ClientSize = new Size(434, 184);
            base.Controls.Add(this.label_Time);
            base.Controls.Add(this.button_Functional);
            base.Controls.Add(this.button_Close);
            base.Controls.Add(this.textBox_Content);
            base.Controls.Add(this.label_Inbox_Date_Index);
            base.Controls.Add(this.label_Inbox_From_Index);
            base.Controls.Add(this.panel_Main);
            base.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, 136);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "SMSDisplayWindow";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SMSDisplayWindow";
            base.TopMost = true;
            base.Load += new EventHandler(this.SMSDisplayWindow_Load);
            this.panel_Main.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        //______________________________________________________________________________
        // Name: MarshalString()
        // Desc: input string, then convert it to the format of wstring.
        //
        //  s --> input string
        //  os --> output parameter
        //______________________________________________________________________________
        private unsafe void MarshalString(string s, Std.NativeStringBuffer* os)
        {
            char* chars;

            // Marshal the string to a global allocated block of memory*
            IntPtr globalNativeString = Marshal.StringToHGlobalUni(s);

            // A null s gives IntPtr.Zero, so AssignNativeString then receives a null pointer.
            chars = (char*)globalNativeString.ToPointer();

            Module1.AssignNativeString(os, chars);

            // free the global allocated memory
            // The native copy exists only for the AssignNativeString call. Nothing reached through os may use chars
            // after this point, because the block is freed here.
            Marshal.FreeHGlobal(new IntPtr(chars));

        } // end protected unsafe void MarshalString(string s, NativeStringBuffer* os)

        //_________________________________________________________________
        // Name: button_Functional_Click()
        // Desc: asks the main window to open its SMS window, and closes.
        //_________________________________________________________________
        private void button_Functional_Click(object sender, EventArgs e)
        {
            Module1.RequestOpenSmsWindow();
            this.Close();
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //_________________________________________________________________
        // Name: SMSDisplayWindow_Load()
        // Desc: brings the message window to the top when it is loaded.
        //_________________________________________________________________
        private unsafe void SMSDisplayWindow_Load(object sender, EventArgs e)
        {
            // TopMost is set before the SetWindowPos calls below re-order the window, so the flag
            // is already on when they run.
            this.TopMost = true;

            // set active, and show in top most.
            // With the Win32 meanings, 1 is HWND_BOTTOM, -1 is HWND_TOPMOST, and 0x43 keeps size
            // and position while showing the window. The calls must stay in this order, since the
            // second one leaves the window topmost; swapping them ends with it at the bottom.
            Module1.SetWindowPos(this.Handle.ToInt32(), 1, 0, 0, 0, 0, 0x43);
            Module1.SetWindowPos(this.Handle.ToInt32(), -1, 0, 0, 0, 0, 0x43);

        } // end private unsafe void SMSDisplayWindow_Load(Object sender, EventArgs e)
    }// end public class SMSDisplayWindow : System.Windows.Forms.Form
}
#pragma warning restore
