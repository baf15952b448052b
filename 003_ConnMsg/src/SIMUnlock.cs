/*
 * Asks the user for the SIM's PIN, or for the PUK and a new PIN typed twice, and passes the code
 * to the device through Module1.Device. The constructor starts timer_FormReady, whose first tick
 * stops it and calls SetUI_PUK. SetUI_PUK reads the SIM lock state, sets iPIN_PUK_Mode and lays
 * out the fields. The TextChanged handlers enable the unlock button only when the entries are long
 * enough for the current mode, and the KeyPress handlers let only digits and code 8 through. The
 * unlock click calls the device, shows the result through SIMCodeMsg, and then either closes or
 * calls SetUI_PUK again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SIMMsg = ConnMgrUI.SIMCodeMsg;

namespace ConnMsg
{
	public partial class SIMUnlock : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label_Desc;
		private System.Windows.Forms.TextBox textBox_Code;
		private System.Windows.Forms.Button button_SIMUnlock;
		private System.Windows.Forms.Label label_Command;
		private System.Windows.Forms.Timer timer_SIMStatus;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBox_PIN_1;
		private System.Windows.Forms.TextBox textBox_PIN_2;
		private System.Windows.Forms.Label label_PIN_New;
		private System.Windows.Forms.Label label_PIN_Confirm;

		int iSerialPortConnected;
		/// <summary>
		/// Holds 0 while asking for the PIN and 1 while asking for the PUK and a new PIN; the key
		/// and text handlers branch on it.
		/// </summary>
		int iPIN_PUK_Mode;

		System.Resources.ResourceManager resources_SIMUnlock;

		System.Windows.Forms.Label label_SIMCode_Info_2;
		System.Windows.Forms.Label label_SIMCode_Info_1;
		System.Windows.Forms.Timer timer_FormReady;

		/// <summary>
		/// Holds the PIN retry count last read in SetUI_PUK.
		/// </summary>
		int iOld_Retry_PIN;
		bool bQualcomm1000;

		public SIMUnlock()
		{
			InitializeComponent();
			resources_SIMUnlock = new System.Resources.ResourceManager(typeof(SIMUnlock));
			Text = resources_SIMUnlock.GetString("Title");
			button_SIMUnlock.Text = resources_SIMUnlock.GetString("Unlock");
			label_PIN_New.Text = resources_SIMUnlock.GetString("PIN_New");
			label_PIN_Confirm.Text = resources_SIMUnlock.GetString("PIN_Confirm");
			// The first SIM query runs on this timer's first tick, after the form's message loop
			// is running, rather than in the constructor.
			timer_FormReady.Start();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnMsg.SIMUnlock));
			this.label_Desc = new System.Windows.Forms.Label();
			this.textBox_Code = new System.Windows.Forms.TextBox();
			this.button_SIMUnlock = new System.Windows.Forms.Button();
			this.label_Command = new System.Windows.Forms.Label();
			this.timer_SIMStatus = new System.Windows.Forms.Timer(this.components);
			this.textBox_PIN_1 = new System.Windows.Forms.TextBox();
			this.textBox_PIN_2 = new System.Windows.Forms.TextBox();
			this.label_PIN_New = new System.Windows.Forms.Label();
			this.label_PIN_Confirm = new System.Windows.Forms.Label();
			this.label_SIMCode_Info_2 = new System.Windows.Forms.Label();
			this.label_SIMCode_Info_1 = new System.Windows.Forms.Label();
			this.timer_FormReady = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// label_Desc
			// 
			this.label_Desc.Location = new System.Drawing.Point(15, 8);
			this.label_Desc.Name = "label_Desc";
			this.label_Desc.Size = new System.Drawing.Size(409, 48);
			this.label_Desc.TabIndex = 0;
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
			// button_SIMUnlock
			// 
			this.button_SIMUnlock.Enabled = false;
			this.button_SIMUnlock.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_SIMUnlock.Location = new System.Drawing.Point(305, 151);
			this.button_SIMUnlock.Name = "button_SIMUnlock";
			this.button_SIMUnlock.Size = new System.Drawing.Size(118, 24);
			this.button_SIMUnlock.TabIndex = 3;
			this.button_SIMUnlock.Click += new System.EventHandler(this.button_SIMUnlock_Click);
			// 
			// label_Command
			// 
			this.label_Command.AutoSize = true;
			this.label_Command.Location = new System.Drawing.Point(15, 60);
			this.label_Command.Name = "label_Command";
			this.label_Command.Size = new System.Drawing.Size(31, 19);
			this.label_Command.TabIndex = 3;
			this.label_Command.Text = "PIN";
			// 
			// timer_SIMStatus
			// 
			this.timer_SIMStatus.Interval = 200;
			this.timer_SIMStatus.Tick += new System.EventHandler(this.timer_SIMStatus_Tick);
			// 
			// textBox_PIN_1
			// 
			this.textBox_PIN_1.Location = new System.Drawing.Point(139, 85);
			this.textBox_PIN_1.MaxLength = 8;
			this.textBox_PIN_1.Name = "textBox_PIN_1";
			this.textBox_PIN_1.PasswordChar = '*';
			this.textBox_PIN_1.Size = new System.Drawing.Size(200, 26);
			this.textBox_PIN_1.TabIndex = 1;
			this.textBox_PIN_1.Visible = false;
			this.textBox_PIN_1.TextChanged += new System.EventHandler(this.textBox_PIN_1_TextChanged);
			this.textBox_PIN_1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_PIN_1_KeyPress);
			// 
			// textBox_PIN_2
			// 
			this.textBox_PIN_2.Location = new System.Drawing.Point(139, 112);
			this.textBox_PIN_2.MaxLength = 8;
			this.textBox_PIN_2.Name = "textBox_PIN_2";
			this.textBox_PIN_2.PasswordChar = '*';
			this.textBox_PIN_2.Size = new System.Drawing.Size(200, 26);
			this.textBox_PIN_2.TabIndex = 2;
			this.textBox_PIN_2.Visible = false;
			this.textBox_PIN_2.TextChanged += new System.EventHandler(this.textBox_PIN_2_TextChanged);
			this.textBox_PIN_2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_PIN_2_KeyPress);
			// 
			// label_PIN_New
			// 
			this.label_PIN_New.AutoSize = true;
			this.label_PIN_New.Location = new System.Drawing.Point(15, 87);
			this.label_PIN_New.Name = "label_PIN_New";
			this.label_PIN_New.Size = new System.Drawing.Size(31, 19);
			this.label_PIN_New.TabIndex = 6;
			this.label_PIN_New.Text = "PIN";
			this.label_PIN_New.Visible = false;
			// 
			// label_PIN_Confirm
			// 
			this.label_PIN_Confirm.AutoSize = true;
			this.label_PIN_Confirm.Location = new System.Drawing.Point(15, 114);
			this.label_PIN_Confirm.Name = "label_PIN_Confirm";
			this.label_PIN_Confirm.Size = new System.Drawing.Size(31, 19);
			this.label_PIN_Confirm.TabIndex = 7;
			this.label_PIN_Confirm.Text = "PIN";
			this.label_PIN_Confirm.Visible = false;
			// 
			// label_SIMCode_Info_2
			// 
			this.label_SIMCode_Info_2.AutoSize = true;
			this.label_SIMCode_Info_2.Location = new System.Drawing.Point(350, 114);
			this.label_SIMCode_Info_2.Name = "label_SIMCode_Info_2";
			this.label_SIMCode_Info_2.Size = new System.Drawing.Size(31, 19);
			this.label_SIMCode_Info_2.TabIndex = 12;
			this.label_SIMCode_Info_2.Text = "4-8";
			// 
			// label_SIMCode_Info_1
			// 
			this.label_SIMCode_Info_1.AutoSize = true;
			this.label_SIMCode_Info_1.Location = new System.Drawing.Point(350, 87);
			this.label_SIMCode_Info_1.Name = "label_SIMCode_Info_1";
			this.label_SIMCode_Info_1.Size = new System.Drawing.Size(31, 19);
			this.label_SIMCode_Info_1.TabIndex = 11;
			this.label_SIMCode_Info_1.Text = "4-8";
			// 
			// timer_FormReady
			// 
			this.timer_FormReady.Tick += new System.EventHandler(this.timer_FormReady_Tick);
			// 
			// SIMUnlock
			// 
			this.AcceptButton = this.button_SIMUnlock;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.ClientSize = new System.Drawing.Size(434, 184);
			this.Controls.Add(this.label_SIMCode_Info_2);
			this.Controls.Add(this.label_SIMCode_Info_1);
			this.Controls.Add(this.label_PIN_Confirm);
			this.Controls.Add(this.label_PIN_New);
			this.Controls.Add(this.textBox_PIN_2);
			this.Controls.Add(this.textBox_PIN_1);
			this.Controls.Add(this.label_Command);
			this.Controls.Add(this.textBox_Code);
			this.Controls.Add(this.button_SIMUnlock);
			this.Controls.Add(this.label_Desc);
			this.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SIMUnlock";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SIMUnlock";
			this.Load += new System.EventHandler(this.SIMUnlock_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Answers the same way as in Profile_SetDefault: message 17 or 22 with LParam 1 gets 1 or
		/// 0 and skips the base handling.
		/// </summary>
		protected override void WndProc(ref Message pMsg)
		{
			int iLParam;

			if(17==pMsg.Msg)
			{
				iLParam = (int)pMsg.LParam.ToInt64();
				if(1==iLParam)
				{
					pMsg.Result=new IntPtr(1);
					return;
				}
			}
			else if(22==pMsg.Msg)
			{
				iLParam = (int)pMsg.LParam.ToInt64();
				if(1==iLParam)
				{
					pMsg.Result = (IntPtr)0;
					return;
				}
			}
			base.WndProc(ref pMsg);
		}

		/// <summary>
		/// Aligns the three entry boxes after the widest of the three left labels and sizes each
		/// box to end 10 pixels before label_SIMCode_Info_1. Example: a widest label of 150 (over
		/// 120) moves each box to 15+150+3 = 168. An info label 70 wide (over 65) moves to
		/// 440-70-10 = 360. Each box then becomes 360-168-10 = 182 wide and 21 high. With widths at
		/// or under these limits the designer positions stay, giving boxes 350-139-10 = 201 wide.
		/// </summary>
		void OptimizeLayout()
		{
			int iWidth;
			int iGap;
			System.Drawing.Point pPoint;
			System.Drawing.Size pSize;

			iWidth = label_Command.Width;
			if(iWidth<label_PIN_New.Width)
			{
				iWidth = label_PIN_New.Width;
			}
			if(iWidth<label_PIN_Confirm.Width)
			{
				iWidth = label_PIN_Confirm.Width;
			}

			if(120<iWidth)
			{
				pPoint = new System.Drawing.Point(label_Command.Left+iWidth+3, textBox_Code.Top);
				textBox_Code.Location = pPoint;
				
				pPoint = new System.Drawing.Point(label_PIN_New.Left+iWidth+3, textBox_PIN_1.Top);
				textBox_PIN_1.Location = pPoint;

				pPoint = new System.Drawing.Point(label_PIN_Confirm.Left+iWidth+3, textBox_PIN_2.Top);
				textBox_PIN_2.Location = pPoint;
			}
			if(65<label_SIMCode_Info_1.Width)
			{
				pPoint = new System.Drawing.Point(440-label_SIMCode_Info_1.Width-10, label_SIMCode_Info_1.Top);
				label_SIMCode_Info_1.Location = pPoint;

				pPoint = new System.Drawing.Point(440-label_SIMCode_Info_2.Width-10, label_SIMCode_Info_2.Top);
				label_SIMCode_Info_2.Location = pPoint;
			}

			iGap = label_SIMCode_Info_1.Left-textBox_Code.Left-10;
			pSize = new System.Drawing.Size(iGap, 21);
			textBox_Code.Size = pSize;

			iGap = label_SIMCode_Info_1.Left-textBox_PIN_1.Left-10;
			pSize = new System.Drawing.Size(iGap, 21);
			textBox_PIN_1.Size = pSize;

			iGap = label_SIMCode_Info_1.Left-textBox_PIN_2.Left-10;
			pSize = new System.Drawing.Size(iGap, 21);
			textBox_PIN_2.Size = pSize;
		}
		void timer_SIMStatus_Tick(object sender, System.EventArgs e)
		{
		}

		void textBox_Code_TextChanged(object sender, System.EventArgs e)
		{
			// PIN mode needs at least 4 digits; MaxLength caps every entry at 8.
			if(0==iPIN_PUK_Mode)
			{
				if(4>textBox_Code.Text.Length)
				{
					button_SIMUnlock.Enabled = false;
				}
				else
				{
					button_SIMUnlock.Enabled = true;
				}
			}
			else if(1==iPIN_PUK_Mode)
			{
				// PUK mode needs a non-empty PUK and both new PINs of 4 or more digits. For
				// example, PUK 12345678 with new PINs 1234 and 123 keeps the button off. Whether
				// the two PINs are equal is checked only on click.
				if(0==textBox_Code.Text.Length || 4>textBox_PIN_1.Text.Length  || 4>textBox_PIN_2.Text.Length)
				{
					button_SIMUnlock.Enabled = false;
				}
				else
				{
					button_SIMUnlock.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Applies the same PUK-mode rule as textBox_Code_TextChanged, so typing in any of the
		/// three boxes re-evaluates the button.
		/// </summary>
		void textBox_PIN_1_TextChanged(object sender, System.EventArgs e)
		{
			if(1==iPIN_PUK_Mode)
			{
				if(0==textBox_Code.Text.Length || 4>textBox_PIN_1.Text.Length  || 4>textBox_PIN_2.Text.Length)
				{
					button_SIMUnlock.Enabled = false;
				}
				else
				{
					button_SIMUnlock.Enabled = true;
				}
			}
		}

		void textBox_PIN_2_TextChanged(object sender, System.EventArgs e)
		{
			if(1==iPIN_PUK_Mode)
			{
				if(0==textBox_Code.Text.Length || 4>textBox_PIN_1.Text.Length  || 4>textBox_PIN_2.Text.Length)
				{
					button_SIMUnlock.Enabled = false;
				}
				else
				{
					button_SIMUnlock.Enabled = true;
				}
			}
		}

		void textBox_Code_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			SIMMsg pSIMMsgTip1;
			SIMMsg pSIMMagTip2;
			SIMMsg pSIMMagTip3;
			SIMMsg pSIMMsgTip4;
			
			// A '.' and every key other than a digit or code 8 show SIMCodeMsg 2 in PIN mode or 3
			// in PUK mode; setting Handled drops the character from the box.
			if(e.KeyChar=='.')
			{
				if(e.KeyChar=='.')
				{
					if(0==iPIN_PUK_Mode)
					{
						pSIMMagTip3 = new SIMMsg(2);
						pSIMMagTip3.ShowDialog();
						pSIMMagTip3.Dispose();
					}
					else
					{
						pSIMMagTip2 = new SIMMsg(3);
						pSIMMagTip2.ShowDialog();
						pSIMMagTip2.Dispose();
					}
							
					e.Handled = true;
				}	
			}
			else if(e.KeyChar==8 || e.KeyChar=='1' || e.KeyChar=='2' || e.KeyChar=='3' || e.KeyChar=='4' || e.KeyChar=='5' || e.KeyChar=='6' || e.KeyChar=='7' || e.KeyChar=='8' || e.KeyChar=='9' || e.KeyChar=='0')
			{
			}
			else
			{
				if(0==iPIN_PUK_Mode)
				{
					pSIMMsgTip4 = new SIMMsg(2);
					pSIMMsgTip4.ShowDialog();
					pSIMMsgTip4.Dispose();
				}
				else
				{
					pSIMMsgTip1 = new SIMMsg(3);
					pSIMMsgTip1.ShowDialog();
					pSIMMsgTip1.Dispose();
				}
					
				e.Handled = true;
			}
		}
		
		/// <summary>
		/// Uses the same filter as textBox_Code_KeyPress.
		/// </summary>
		void textBox_PIN_1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			SIMMsg pSIMMsgTip1;
			SIMMsg pSIMMagTip2;
			SIMMsg pSIMMagTip3;
			SIMMsg pSIMMsgTip4;
			
			if(e.KeyChar=='.')
			{
				if(e.KeyChar=='.')
				{
					if(0==iPIN_PUK_Mode)
					{
						pSIMMagTip3 = new SIMMsg(2);
						pSIMMagTip3.ShowDialog();
						pSIMMagTip3.Dispose();
					}
					else
					{
						pSIMMagTip2 = new SIMMsg(3);
						pSIMMagTip2.ShowDialog();
						pSIMMagTip2.Dispose();
					}					
					e.Handled = true;

				}	
			}
			else if(e.KeyChar==8 || e.KeyChar=='1' || e.KeyChar=='2' || e.KeyChar=='3' || e.KeyChar=='4' || e.KeyChar=='5' || e.KeyChar=='6' || e.KeyChar=='7' || e.KeyChar=='8' || e.KeyChar=='9' || e.KeyChar=='0')
			{
			}
			else
			{
				if(0==iPIN_PUK_Mode)
				{
					pSIMMsgTip4 = new SIMMsg(2);
					pSIMMsgTip4.ShowDialog();
					pSIMMsgTip4.Dispose();
				}
				else
				{
					pSIMMsgTip1 = new SIMMsg(3);
					pSIMMsgTip1.ShowDialog();
					pSIMMsgTip1.Dispose();
				}					
				e.Handled = true;
			}
		}

		/// <summary>
		/// Uses the same filter as textBox_Code_KeyPress.
		/// </summary>
		private void textBox_PIN_2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			SIMMsg pSIMMsgTip1;
			SIMMsg pSIMMagTip2;
			SIMMsg pSIMMagTip3;
			SIMMsg pSIMMsgTip4;
			
			if(e.KeyChar=='.')
			{
				if(e.KeyChar=='.')
				{
					if(0==iPIN_PUK_Mode)
					{
						pSIMMagTip3 = new SIMMsg(2);
						pSIMMagTip3.ShowDialog();
						pSIMMagTip3.Dispose();
					}
					else
					{
						pSIMMagTip2 = new SIMMsg(3);
						pSIMMagTip2.ShowDialog();
						pSIMMagTip2.Dispose();
					}				
					e.Handled = true;
				}	
			}
			else if(e.KeyChar==8 || e.KeyChar=='1' || e.KeyChar=='2' || e.KeyChar=='3' || e.KeyChar=='4' || e.KeyChar=='5' || e.KeyChar=='6' || e.KeyChar=='7' || e.KeyChar=='8' || e.KeyChar=='9' || e.KeyChar=='0')
			{
			}
			else
			{
				if(0==iPIN_PUK_Mode)
				{
					pSIMMsgTip4 = new SIMMsg(2);
					pSIMMsgTip4.ShowDialog();
					pSIMMsgTip4.Dispose();
				}
				else
				{
					pSIMMsgTip1 = new SIMMsg(3);
					pSIMMsgTip1.ShowDialog();
					pSIMMsgTip1.Dispose();
				}					
				e.Handled = true;
			}		
		}
		
		void SIMUnlock_Load(object sender, System.EventArgs e)
		{
			// Turning TopMost on and off raises the window above others without keeping it on top,
			// then Activate gives it focus.
			TopMost = true;
			TopMost = false;
			Activate();
		}

		/// <summary>
		/// Shows the code the SIM asks for with its retries left: the PIN (mode 0), or once the PIN
		/// retries are used up the PUK and a new PIN twice (mode 1). The entries are cleared.
		/// </summary>
		void SetUI_PUK()
		{
			// Compares enum order, so any lock state at or above PukRequired switches to PUK mode;
			// iPIN_PUK_Mode is never set back to 0 in this class.
			if(LibSyncMgrLib.SimLockState.PukRequired<=Module1.Device.GetSimLockState())
			{
				iPIN_PUK_Mode = 1;
				label_Desc.Text = string.Format(resources_SIMUnlock.GetString("Desc_PUK"), Module1.Device.GetPukRetries());
			}
			else
			{
				iOld_Retry_PIN = Module1.Device.GetPinRetries();
				label_Desc.Text = string.Format(resources_SIMUnlock.GetString("Desc_PIN"), iOld_Retry_PIN);
			}
			label_Command.Text = resources_SIMUnlock.GetString(1==iPIN_PUK_Mode ? "PUK" : "PIN");
			label_PIN_New.Visible = textBox_PIN_1.Visible = label_SIMCode_Info_1.Visible = (1==iPIN_PUK_Mode);
			label_PIN_Confirm.Visible = textBox_PIN_2.Visible = label_SIMCode_Info_2.Visible = (1==iPIN_PUK_Mode);
			// After a failed try, clearing the boxes also disables the button through TextChanged,
			// since each rule needs at least one character.
			textBox_Code.Text = "";
			textBox_PIN_1.Text = "";
			textBox_PIN_2.Text = "";
			// Layout runs after the label texts and visibility are set, since the widths of the
			// AutoSize labels it measures depend on them.
			OptimizeLayout();
			textBox_Code.Focus();
		}

		/// <summary>
		/// Unlocks the SIM with the PIN, or in PUK mode unblocks it with the PUK and the new PIN
		/// typed twice, and shows the result. Success closes the window, and so does a SIM blocked
		/// for good; after a wrong code the window asks again, for the PUK once the PIN retries
		/// are used up.
		/// </summary>
		void button_SIMUnlock_Click(object sender, System.EventArgs e)
		{
			bool bDone;
			int iMsg;
			SIMMsg pSIMMsg;

			// Mismatched new PINs are rejected with message 4 before any device call.
			if(1==iPIN_PUK_Mode && textBox_PIN_1.Text!=textBox_PIN_2.Text)
			{
				bDone = false;
				iMsg = 4;
			}
			else if(0==iPIN_PUK_Mode)
			{
				bDone = Module1.Device.VerifyPin(textBox_Code.Text);
				iMsg = bDone ? 0 : 1;
			}
			else
			{
				bDone = Module1.Device.UnblockPin(textBox_Code.Text, textBox_PIN_1.Text);
				iMsg = bDone ? 7 : 6;
			}
			// A Blocked state overrides the failure message with 9, which closes the window; a
			// failed PIN that leaves the SIM needing the PUK gets 8. Example: a wrong PIN on the
			// last retry leaves the state at PukRequired, so iMsg is 8, and SetUI_PUK then
			// switches to PUK mode.
			if(!bDone && LibSyncMgrLib.SimLockState.Blocked==Module1.Device.GetSimLockState())
			{
				iMsg = 9;
			}
			else if(!bDone && 0==iPIN_PUK_Mode && LibSyncMgrLib.SimLockState.PukRequired==Module1.Device.GetSimLockState())
			{
				iMsg = 8;
			}
			pSIMMsg = new SIMMsg(iMsg);
			pSIMMsg.ShowDialog();
			// On success or message 9 the window closes; otherwise SetUI_PUK rereads the lock
			// state and retry count and clears the entries.
			if(bDone || 9==iMsg)
			{
				Close();
				return;
			}
			SetUI_PUK();
		}

		void timer_FormReady_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped first so the setup runs only once.
			timer_FormReady.Stop();

			SetUI_PUK();
		}

	}
}
