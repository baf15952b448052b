/*
 * Asks for a SIM code in one of three modes and runs it through Module1.Device. Mode 0 enters the
 * PIN, mode 1 changes the PIN, and mode 2 enters the PUK with a new PIN. SetUI fills the texts and
 * clears the boxes for the current iMode, and the digit-only KeyPress handlers limit what can be
 * typed. The shared TextChanged rule enables OK, and EnablePIN runs the code and reports the
 * outcome through SIMCodeMsg. A half-second timer reads the SIM lock state and switches the open
 * dialog to mode 2 the first time a PUK is required; Closing stops that timer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Resources;


namespace ConnMgrUI
{
    public partial class SIMEnterCode : Form
    {
	    /// <summary>
	    /// Holds the current mode (0, 1 or 2). The timer tick can change it to 2 while the dialog
	    /// is open, and SetUI, EnablePIN and the TextChanged handlers all read it.
	    /// </summary>
	    public int iMode;
        /// <summary>
        /// Keeps the mode passed to the constructor, even after iMode changes to 2.
        /// </summary>
        public int iOriginalMode;
        public bool bLaunchedByChangePIN;

        /// <summary>
        /// Set at start in mode 2, or by the first tick that sees PukRequired. Later ticks then
        /// skip SetUI, which would otherwise clear the typed entries every 500 ms.
        /// </summary>
        public bool bPUKLocked;
        Thread tCheckPUK;
        System.Windows.Forms.Timer timer_CheckPUK;
        private System.Windows.Forms.Label label_SIMCode_Info_2;
        private System.Windows.Forms.Label label_SIMCode_Info_1;

        public unsafe HWND__* PFK_HWND;
        /// <summary>
        /// These hold the lock state and PUK retry count read by the latest timer tick.
        /// </summary>
        int lPUKRet;
        uint dwPUKRetryCount_Return;
        /// <summary>
        /// Records the PIN retry count read by SetUI, but only when SetUI runs in mode 0.
        /// </summary>
        public int iLastPINRetryCount;
        public bool bQualcomm1000;

        private System.Resources.ResourceManager resources_EnterPIN;
        private System.Windows.Forms.Label label_Desc;
        private System.Windows.Forms.Label label_Command;
        private System.Windows.Forms.TextBox textBox_Code;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.TextBox textBox_PIN1;
        private System.Windows.Forms.Label label_PIN1;
        private System.Windows.Forms.Label label_PIN2;
        private System.Windows.Forms.TextBox textBox_PIN2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Opens the dialog in mode iMode (see the field). The PUK check runs every half second,
        /// so the dialog turns to mode 2 once the SIM asks for its PUK.
        /// </summary>
        public SIMEnterCode(int iMode)
        {
            // This must run first because the controls and timer_CheckPUK are created here, and
            // the lines below use them.
            InitializeComponent();

            resources_EnterPIN = new System.Resources.ResourceManager(typeof(SIMEnterCode));
            this.iMode = iMode;
            iOriginalMode = iMode;
            bLaunchedByChangePIN = (1 == iMode);
            bPUKLocked = (2 == iMode);
            // OK stays disabled until a TextChanged handler finds enough input for the current
            // mode.
            button_OK.Enabled = false;
            SetUI();
            // A Windows Forms timer ticks on the UI thread, so the tick can call SetUI and change
            // controls directly.
            timer_CheckPUK.Start();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SIMEnterCode));
            this.label_Desc = new System.Windows.Forms.Label();
            this.textBox_PIN1 = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_PIN1 = new System.Windows.Forms.Label();
            this.label_PIN2 = new System.Windows.Forms.Label();
            this.textBox_PIN2 = new System.Windows.Forms.TextBox();
            this.label_Command = new System.Windows.Forms.Label();
            this.textBox_Code = new System.Windows.Forms.TextBox();
            this.timer_CheckPUK = new System.Windows.Forms.Timer(this.components);
            this.label_SIMCode_Info_2 = new System.Windows.Forms.Label();
            this.label_SIMCode_Info_1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Desc
            // 
            this.label_Desc.Location = new System.Drawing.Point(15, 8);
            this.label_Desc.Name = "label_Desc";
            this.label_Desc.Size = new System.Drawing.Size(409, 48);
            this.label_Desc.TabIndex = 0;
            // 
            // textBox_PIN1
            // 
            this.textBox_PIN1.Location = new System.Drawing.Point(139, 85);
            this.textBox_PIN1.MaxLength = 8;
            this.textBox_PIN1.Name = "textBox_PIN1";
            this.textBox_PIN1.PasswordChar = '*';
            this.textBox_PIN1.Size = new System.Drawing.Size(200, 26);
            this.textBox_PIN1.TabIndex = 1;
            this.textBox_PIN1.TextChanged += new System.EventHandler(this.textBox_PIN1_TextChanged);
            this.textBox_PIN1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_PIN1_KeyPress);
            // 
            // button_OK
            // 
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_OK.Location = new System.Drawing.Point(184, 151);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(118, 24);
            this.button_OK.TabIndex = 3;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_Cancel.Location = new System.Drawing.Point(305, 151);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(118, 24);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // label_PIN1
            // 
            this.label_PIN1.AutoSize = true;
            this.label_PIN1.Location = new System.Drawing.Point(15, 87);
            this.label_PIN1.Name = "label_PIN1";
            this.label_PIN1.Size = new System.Drawing.Size(67, 19);
            this.label_PIN1.TabIndex = 4;
            this.label_PIN1.Text = "PIN code:";
            // 
            // label_PIN2
            // 
            this.label_PIN2.AutoSize = true;
            this.label_PIN2.Location = new System.Drawing.Point(15, 114);
            this.label_PIN2.Name = "label_PIN2";
            this.label_PIN2.Size = new System.Drawing.Size(67, 19);
            this.label_PIN2.TabIndex = 6;
            this.label_PIN2.Text = "PIN code:";
            // 
            // textBox_PIN2
            // 
            this.textBox_PIN2.Location = new System.Drawing.Point(139, 112);
            this.textBox_PIN2.MaxLength = 8;
            this.textBox_PIN2.Name = "textBox_PIN2";
            this.textBox_PIN2.PasswordChar = '*';
            this.textBox_PIN2.Size = new System.Drawing.Size(200, 26);
            this.textBox_PIN2.TabIndex = 2;
            this.textBox_PIN2.TextChanged += new System.EventHandler(this.textBox_PIN2_TextChanged);
            this.textBox_PIN2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_PIN2_KeyPress);
            // 
            // label_Command
            // 
            this.label_Command.AutoSize = true;
            this.label_Command.Location = new System.Drawing.Point(15, 58);
            this.label_Command.Name = "label_Command";
            this.label_Command.Size = new System.Drawing.Size(42, 19);
            this.label_Command.TabIndex = 8;
            this.label_Command.Text = "PUK :";
            // 
            // textBox_Code
            // 
            this.textBox_Code.Location = new System.Drawing.Point(139, 58);
            this.textBox_Code.MaxLength = 8;
            this.textBox_Code.Name = "textBox_Code";
            this.textBox_Code.PasswordChar = '*';
            this.textBox_Code.Size = new System.Drawing.Size(200, 26);
            this.textBox_Code.TabIndex = 0;
            this.textBox_Code.TextChanged += new System.EventHandler(this.textBox_Code_TextChanged);
            this.textBox_Code.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Code_KeyPress);
            // 
            // timer_CheckPUK
            // 
            this.timer_CheckPUK.Interval = 500;
            this.timer_CheckPUK.Tick += new System.EventHandler(this.timer_CheckPUK_Tick);
            // 
            // label_SIMCode_Info_2
            // 
            this.label_SIMCode_Info_2.AutoSize = true;
            this.label_SIMCode_Info_2.Location = new System.Drawing.Point(350, 114);
            this.label_SIMCode_Info_2.Name = "label_SIMCode_Info_2";
            this.label_SIMCode_Info_2.Size = new System.Drawing.Size(80, 19);
            this.label_SIMCode_Info_2.TabIndex = 10;
            this.label_SIMCode_Info_2.Text = "4~8 figures";
            // 
            // label_SIMCode_Info_1
            // 
            this.label_SIMCode_Info_1.AutoSize = true;
            this.label_SIMCode_Info_1.Location = new System.Drawing.Point(350, 87);
            this.label_SIMCode_Info_1.Name = "label_SIMCode_Info_1";
            this.label_SIMCode_Info_1.Size = new System.Drawing.Size(80, 19);
            this.label_SIMCode_Info_1.TabIndex = 9;
            this.label_SIMCode_Info_1.Text = "4~8 figures";
            // 
            // SIMEnterCode
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
            this.ClientSize = new System.Drawing.Size(434, 184);
            this.Controls.Add(this.label_SIMCode_Info_2);
            this.Controls.Add(this.label_SIMCode_Info_1);
            this.Controls.Add(this.label_Command);
            this.Controls.Add(this.textBox_Code);
            this.Controls.Add(this.label_PIN2);
            this.Controls.Add(this.textBox_PIN2);
            this.Controls.Add(this.label_PIN1);
            this.Controls.Add(this.textBox_PIN1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_Desc);
            this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SIMEnterCode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SIMEnterCode";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SIMEnterCode_Closing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
       
        /// <summary>
        /// Positions the boxes after SetUI has put localized text into the auto-sized labels.
        /// </summary>
        private void OptimizeLayout()
        {
            int iCommandWidth = label_Command.Width;

            if(iCommandWidth < label_PIN1.Width)
            {
                iCommandWidth = label_PIN1.Width;
            }
            if(iCommandWidth < label_PIN2.Width)
            {
                iCommandWidth = label_PIN2.Width;
            }
            // If the widest label is wider than 120, each box moves 3 pixels past the label
            // column. For a widest label of 150, that is 15 + 150 + 3 = 168. At 120 or less, the
            // boxes keep the designer's x of 139.
            if(iCommandWidth > 120)
            {
                textBox_Code.Location = new Point(label_Command.Left + iCommandWidth + 3, textBox_Code.Top);
                
                textBox_PIN1.Location = new Point(label_PIN1.Left + iCommandWidth + 3, textBox_PIN1.Top);

                textBox_PIN2.Location = new Point(label_PIN2.Left + iCommandWidth + 3, textBox_PIN2.Top);                
            }

            // An info label wider than 65 is right-aligned. A width of 80 gives 440 - 80 - 10 =
            // 350.
            if(label_SIMCode_Info_1.Width > 65)
            {
                label_SIMCode_Info_1.Location = new Point(440 - label_SIMCode_Info_1.Width - 10, label_SIMCode_Info_1.Top);
                label_SIMCode_Info_2.Location = new Point(440 - label_SIMCode_Info_2.Width - 10, label_SIMCode_Info_2.Top);
            }            

            // All three widths are measured to label_SIMCode_Info_1. With the info label at 350
            // and a box at 139, the width is 350 - 139 - 10 = 201.
            textBox_Code.Size = new Size(label_SIMCode_Info_1.Left - textBox_Code.Left - 10, 21);

            textBox_PIN1.Size = new Size(label_SIMCode_Info_1.Left - textBox_PIN1.Left - 10, 21);
            textBox_PIN2.Size = new Size(label_SIMCode_Info_1.Left - textBox_PIN2.Left - 10, 21);            
        }

        /// <summary>
        /// Shows the entries and texts of iMode: 0 the PIN; 1 the current PIN (textBox_Code), the
        /// new PIN and its confirmation; 2 the PUK (textBox_Code), the new PIN and its confirmation.
        /// The retries left are those of the code asked for in textBox_Code or textBox_PIN1.
        /// </summary>
        private void SetUI()
        {
            // The count read here fills the {0} of the "Desc_" string. Mode 2 reads PUK retries,
            // and modes 0 and 1 read PIN retries. For example, mode 0 with 3 retries formats
            // "Desc_0" with 3.
            int iRetries = (2 == iMode) ? Module1.Device.GetPukRetries() : Module1.Device.GetPinRetries();

            if (0 == iMode)
            {
                iLastPINRetryCount = iRetries;
            }
            // Every text key ends with the mode number, for example "Title_2" and "Command_2" in
            // PUK mode.
            this.Text = resources_EnterPIN.GetString("Title_" + iMode);
            label_Desc.Text = string.Format(resources_EnterPIN.GetString("Desc_" + iMode), iRetries);
            label_Command.Text = resources_EnterPIN.GetString("Command_" + iMode);
            label_PIN1.Text = resources_EnterPIN.GetString("PIN1_" + iMode);
            label_PIN2.Text = resources_EnterPIN.GetString("PIN2_" + iMode);
            // Mode 0 hides the code box, the second PIN box and its hint, so it uses only
            // textBox_PIN1.
            label_Command.Visible = textBox_Code.Visible = (0 != iMode);
            label_PIN2.Visible = textBox_PIN2.Visible = label_SIMCode_Info_2.Visible = (0 != iMode);
            // The entries are cleared on every call: at start, after Retry, and after the switch
            // to PUK mode. This keeps text typed for an earlier mode from being sent.
            textBox_Code.Text = "";
            textBox_PIN1.Text = "";
            textBox_PIN2.Text = "";
            // Layout must follow the text changes, because the label widths depend on their new
            // text.
            OptimizeLayout();
        }

        /// <summary>
        /// Runs the code of iMode on the SIM and shows the result through SIMCodeMsg. Success
        /// closes the dialog with OK. After a wrong code, Retry clears the entries and OK closes
        /// the dialog; when the PIN retries are used up the dialog turns to the PUK (mode 2), and
        /// when the PUK retries are used up the SIM is blocked and the dialog closes.
        /// </summary>
        private void EnablePIN()
        {
            bool bDone;
            int iMsg;
            SIMCodeMsg MyMsgBox;

            // In modes 1 and 2 a mismatch stops the device from being called at all. A new PIN
            // "1234" with a confirmation "1243" gives message 4 and bDone false.
            if ((0 != iMode) && (textBox_PIN1.Text != textBox_PIN2.Text))
            {
                iMsg = 4;
                bDone = false;
            }
            else
            {
                if (0 == iMode)
                {
                    bDone = Module1.Device.VerifyPin(textBox_PIN1.Text);
                }
                else if (1 == iMode)
                {
                    bDone = Module1.Device.ChangePin(textBox_Code.Text, textBox_PIN1.Text);
                }
                else
                {
                    bDone = Module1.Device.UnblockPin(textBox_Code.Text, textBox_PIN1.Text);
                }
                // A success gives 0, 5 or 7 by mode. A failure gives 6 in mode 2 and 1 in the
                // other modes. For example, a failed change in mode 1 gives 1.
                iMsg = bDone ? (0 == iMode ? 0 : (1 == iMode ? 5 : 7)) : (2 == iMode ? 6 : 1);
            }

            // The lock state is read after every attempt, including a mismatch, and can override
            // the message. Blocked gives 9. PukRequired outside PUK mode gives 8. For example, the
            // last wrong PIN in mode 0 shows 8 instead of 1.
            LibSyncMgrLib.SimLockState state = Module1.Device.GetSimLockState();
            if (!bDone && (LibSyncMgrLib.SimLockState.Blocked == state))
            {
                iMsg = 9;
            }
            else if (!bDone && (2 != iMode) && (LibSyncMgrLib.SimLockState.PukRequired == state))
            {
                iMsg = 8;
            }

            MyMsgBox = new SIMCodeMsg(iMsg);
            DialogResult result = MyMsgBox.ShowDialog();

            // For message 8, the tick runs at once instead of waiting for the next timer interval.
            // That turns the dialog to mode 2 straight away, and the box's result is not looked
            // at.
            if (8 == iMsg)
            {
                timer_CheckPUK_Tick(this, EventArgs.Empty);
            }
            else if (DialogResult.Retry == result)
            {
                // After Retry the dialog stays open. SetUI reads the retries again and clears the
                // boxes, so OK stays disabled until the user types again.
                SetUI();
                textBox_PIN1.Focus();
            }
            else
            {
                // Any other result closes the dialog, with OK only when the code was accepted. For
                // example, message 1 followed by OK ends in Cancel, and message 9 does too.
                this.DialogResult = bDone ? DialogResult.OK : DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Reads the SIM's lock state; the first time it asks for the PUK the dialog turns to mode 2.
        /// </summary>
        private void timer_CheckPUK_Tick(object sender, System.EventArgs e)
        {
            lPUKRet = (int)Module1.Device.GetSimLockState();
            dwPUKRetryCount_Return = (uint)Module1.Device.GetPukRetries();

            // Only the first tick that sees PukRequired changes the mode. Later ticks just refresh
            // the two fields above.
            if (!bPUKLocked && ((int)LibSyncMgrLib.SimLockState.PukRequired == lPUKRet))
            {
                bPUKLocked = true;
                iMode = 2;
                SetUI();
            }
        }

        private void SIMEnterCode_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stopping the timer here means no tick queries the device or calls SetUI while the
            // form closes.
            timer_CheckPUK.Stop();
        }

        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // OK is disabled before the attempt. Only a TextChanged handler enables it again, once
            // the user retypes enough input.
            button_OK.Enabled = false;

            EnablePIN();
        }

        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            // Cancel closes without any device call.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Only backspace (char 8) and the digits 0 to 9 pass. Any other key, including '.', shows
        /// GeneralMsg(6) modally, and setting Handled drops the character.
        /// </summary>
        private void textBox_Code_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            GeneralMsg MyMsgBox;
            
            if(e.KeyChar == '.') 
            {
                if(e.KeyChar == '.') //'@.' v3.3.3 '@.' dot no allowed
                {
                    MyMsgBox = new GeneralMsg(6); //'@6' illegal character is captured
                    MyMsgBox.ShowDialog();
                    e.Handled = true;
                }
            }
            else
            {
                if(e.KeyChar == (char)8) // backspace
                {                    
                }
                else if(e.KeyChar == '1')
                {       
                }
                else if(e.KeyChar == '2')
                {
                }
                else if(e.KeyChar == '3')
                {
                }
                else if(e.KeyChar == '4')
                {
                }
                else if(e.KeyChar == '5')
                {
                }
                else if(e.KeyChar == '6')
                {
                }
                else if(e.KeyChar == '7')
                {
                }
                else if(e.KeyChar == '8')
                {
                }
                else if(e.KeyChar == '9')
                {       
                }
                else if(e.KeyChar == '0')
                {
                }                                
                else
                {
                    MyMsgBox = new GeneralMsg(6); //'@6' illegal character is captured
                    MyMsgBox.ShowDialog();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Uses the same digit-and-backspace rule as textBox_Code_KeyPress.
        /// </summary>
        private void textBox_PIN1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            GeneralMsg MyMsgBox;
            
            if(e.KeyChar == '.') 
            {
                if(e.KeyChar == '.') //'@.' v3.3.3 '@.' dot no allowed
                {
                    MyMsgBox = new GeneralMsg(6); //'@6' illegal character is captured
                    MyMsgBox.ShowDialog();
                    e.Handled = true;
                }
            }
            else
            {
                if(e.KeyChar == (char)8) // backspace
                {                    
                }
                else if(e.KeyChar == '1')
                {       
                }
                else if(e.KeyChar == '2')
                {
                }
                else if(e.KeyChar == '3')
                {
                }
                else if(e.KeyChar == '4')
                {
                }
                else if(e.KeyChar == '5')
                {
                }
                else if(e.KeyChar == '6')
                {
                }
                else if(e.KeyChar == '7')
                {
                }
                else if(e.KeyChar == '8')
                {
                }
                else if(e.KeyChar == '9')
                {       
                }
                else if(e.KeyChar == '0')
                {
                }                                
                else
                {
                    MyMsgBox = new GeneralMsg(6); //'@6' illegal character is captured
                    MyMsgBox.ShowDialog();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Uses the same digit-and-backspace rule as textBox_Code_KeyPress.
        /// </summary>
        private void textBox_PIN2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            GeneralMsg MyMsgBox;
            
            if(e.KeyChar == '.') 
            {
                if(e.KeyChar == '.') //'@.' v3.3.3 '@.' dot no allowed
                {
                    MyMsgBox = new GeneralMsg(6); //'@6' illegal character is captured
                    MyMsgBox.ShowDialog();
                    e.Handled = true;
                }
            }
            else
            {
                if(e.KeyChar == (char)8) // backspace
                {                    
                }
                else if(e.KeyChar == '1')
                {       
                }
                else if(e.KeyChar == '2')
                {
                }
                else if(e.KeyChar == '3')
                {
                }
                else if(e.KeyChar == '4')
                {
                }
                else if(e.KeyChar == '5')
                {
                }
                else if(e.KeyChar == '6')
                {
                }
                else if(e.KeyChar == '7')
                {
                }
                else if(e.KeyChar == '8')
                {
                }
                else if(e.KeyChar == '9')
                {       
                }
                else if(e.KeyChar == '0')
                {
                }                                
                else
                {
                    MyMsgBox = new GeneralMsg(6); //'@6' illegal character is captured
                    MyMsgBox.ShowDialog();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// All three TextChanged handlers apply the same rule, so editing any box recomputes OK.
        /// Mode 0 needs 4 or more characters in PIN1. Mode 1 needs 4 or more in both PIN boxes and
        /// does not check the current PIN box. Mode 2 also needs a non-empty PUK. For example, PUK
        /// "1" with new PINs "1234" and "1234" enables OK. MaxLength keeps each box at 8 or fewer
        /// characters.
        /// </summary>
        private void textBox_Code_TextChanged(object sender, System.EventArgs e)
        {
            if(0 == iMode) // pin
            {
                if(textBox_PIN1.Text.Length < 4)
                {
                    button_OK.Enabled = false;
                }
                else
                {
                    button_OK.Enabled = true;
                }
            }
            else if(1 == iMode) // do not change pin unless :
                                // the PIN codes are provided and 
                                // the PIN1 code has to be equal to PIN2 code
            {
                if((textBox_PIN1.Text.Length < 4) || (textBox_PIN2.Text.Length < 4))
                {
                    button_OK.Enabled = false;
                }
                else
                {
                    button_OK.Enabled = true;
                }

            }   
            else if(2 == iMode) // PIN Unblocking Key
            {
                if((textBox_PIN1.Text.Length < 4) || (textBox_PIN2.Text.Length < 4) || (textBox_Code.Text.Length == 0))
                {
                    button_OK.Enabled = false;
                }
                else
                {
                    button_OK.Enabled = true;
                }
            }  
        }

        /// <summary>
        /// Uses the same rule as textBox_Code_TextChanged.
        /// </summary>
        private void textBox_PIN1_TextChanged(object sender, System.EventArgs e)
        {
            if(0 == iMode) // pin
            {
                if(textBox_PIN1.Text.Length < 4)
                {
                    button_OK.Enabled = false;
                }
                else
                {
                    button_OK.Enabled = true;
                }
            }
            else if(1 == iMode) // do not change pin unless :
                // the PIN codes are provided and 
                // the PIN1 code has to be equal to PIN2 code
            {
                if((textBox_PIN1.Text.Length < 4) || (textBox_PIN2.Text.Length < 4))
                {
                    button_OK.Enabled = false;
                }
                else
                {
                    button_OK.Enabled = true;
                }
                
            }    
            else if(2 == iMode) // PIN Unblocking Key
            {
                if((textBox_PIN1.Text.Length < 4) || (textBox_PIN2.Text.Length < 4) || (textBox_Code.Text.Length == 0))
                {
                    button_OK.Enabled = false;
                }
                else
                {
                    button_OK.Enabled = true;
                }
            }  
        }

        /// <summary>
        /// Uses the same rule as textBox_Code_TextChanged.
        /// </summary>
        private void textBox_PIN2_TextChanged(object sender, System.EventArgs e)
        {
            if(0 == iMode) // pin
            {
                if(textBox_PIN1.Text.Length < 4)
                {
                    button_OK.Enabled = false;
                }
                else
                {
                    button_OK.Enabled = true;
                }
            }
            else if(1 == iMode) // do not change pin unless :
                // the PIN codes are provided and 
                // the PIN1 code has to be equal to PIN2 code
            {
                if((textBox_PIN1.Text.Length < 4) || (textBox_PIN2.Text.Length < 4))
                {
                    button_OK.Enabled = false;
                }
                else
                {
                    button_OK.Enabled = true;
                }
                
            }   
            else if(2 == iMode) // PIN Unblocking Key
            {
                if((textBox_PIN1.Text.Length < 4) || (textBox_PIN2.Text.Length < 4) || (textBox_Code.Text.Length == 0))
                {
                    button_OK.Enabled = false;
                }
                else
                {
                    button_OK.Enabled = true;
                }
            }  
        }
    }

}
