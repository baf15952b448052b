/*
 * Runs the main window of a 3G modem connection manager. It shows the connection state, operator,
 * signal, network type and this connection's traffic, and it opens the profile, SMS, 3G Wi-Fi, PIN
 * and APN tools. After the window is shown, timer_FormReady makes one device read on the UI
 * thread. It then starts two background threads that poll Module1.Device once a second and pass
 * each result back to the UI thread with BeginInvoke. Within this form only SetConnectStatus
 * writes Module1.iCurrentConnectStatus, and the duration thread reads it to decide whether to
 * poll. Power events pause the polling while the computer sleeps and for two minutes after it
 * wakes, and Form1_Closing clears bThreadAllowed and joins both threads.
 */
using System;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Resources;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using IxroTro;

namespace ConnMgrUI
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// True while the window is unfolded to 286 pixels high and the tool bar shows.
		/// label_Arrow_Down_Click flips it, and the arrow mouse handlers pick Up or Down images by
		/// it.
		/// </summary>
		private bool bMenuPop;
		/// <summary>
		/// While true, the arrow strip neither folds nor changes image. The constructor sets it and
		/// only EnableUI clears it.
		/// </summary>
		private bool bMenudisabled;
		private int iTotalAdapter;
		private int iCurrentAdapter;
		/// <summary>
		/// Download counter at the previous poll. ShowBytes subtracts it to get the speed, then
		/// stores the new counter here.
		/// </summary>
		private uint r_in;
		/// <summary>
		/// Upload counter at the previous poll, used by ShowBytes the same way as r_in.
		/// </summary>
		private uint r_out;
		private int iMaxLen;
		private bool bPhoneBookInitStarted;
		/// <summary>
		/// Set when ConnectDefaultProfile succeeds. SetConnectStatus clears it for every state
		/// except 2.
		/// </summary>
		private bool bConnecting;
		/// <summary>
		/// Set once the first device read finishes, so timer_UI_Open_Tick does not call EnableUI a
		/// second time.
		/// </summary>
		private bool bInfoInitialed;
		private bool bSignalInitialed;
		private bool bProfileInitialed;
		/// <summary>
		/// Blocks further help clicks until timer_LaunchHelpFile has counted 30 ticks.
		/// </summary>
		private bool bHelpFilelaunching;
		private Contact_Main wContactMain;
		private int iHelpFileCounter;
		/// <summary>
		/// True from a resume until timer_AfterResume60Sec ticks. Polling_Conn_1 reads nothing
		/// meanwhile, but Polling_Conn_Duration does not test it.
		/// </summary>
		private bool bInResume60Sec;
		private bool bParserReady;
		/// <summary>
		/// True between the Suspend and Resume power events. Both polling loops skip their reads
		/// while it is set but keep sleeping in one-second steps.
		/// </summary>
		private bool bInS3S4;
		private bool bConnectBtn_LongStyle;
		/// <summary>
		/// Set by the polling thread and consumed by timer_SMSLaunchNew_Tick, so the SMS window is
		/// always created on the UI thread.
		/// </summary>
		private bool bNeedToLaunchNewSMS;
		/// <summary>
		/// Download counter when the current connection came up. The shown download total is the
		/// current counter minus this.
		/// </summary>
		private uint dwInitDownloadByte;
		/// <summary>
		/// Upload counter when the current connection came up, the base of the shown upload total.
		/// </summary>
		private uint dwInitUploadByte;
		private string szInputCmd;
		private unsafe CMNCParser* m_CMNCParser;
		private string szTargetAdapterDesc;
		/// <summary>
		/// Loop condition of both polling threads. It is set before they start and cleared in
		/// Form1_Closing, after which each thread ends within about one second of sleep.
		/// </summary>
		private bool bThreadAllowed;
		/// <summary>
		/// Frame index, 0 to 11, of the connecting animation.
		/// </summary>
		private int iCounter;
		private bool bRoamingON;
		private Thread tPolling_Conn_1;
		private Thread tPolling_Conn_Duration;
		private Image Image_Button_D;
		private Image Image_Button_H;
		private Image Image_Button_N;
		private Image Image_Button_P;
		private Image Image_Help_D;
		private Image Image_Help_H;
		private Image Image_Help_N;
		private Image Image_Help_P;
		private Image Image_Browser_D;
		private Image Image_Browser_H;
		private Image Image_Browser_N;
		private Image Image_Browser_P;
		private Image Image_SMS_D;
		private Image Image_SMS_H;
		private Image Image_SMS_N;
		private Image Image_SMS_P;
		private Image Image_WiFi_D;
		private Image Image_WiFi_H;
		private Image Image_WiFi_N;
		private Image Image_WiFi_P;
		private Image Image_Profile_D;
		private Image Image_Profile_H;
		private Image Image_Profile_N;
		private Image Image_Profile_P;
		private Image Image_Setting_D;
		private Image Image_Setting_H;
		private Image Image_Setting_N;
		private Image Image_Setting_P;
		private Image Image_Signal_0;
		private Image Image_Signal_1;
		private Image Image_Signal_2;
		private Image Image_Signal_3;
		private Image Image_Signal_4;
		private Image Image_Signal_5;
		private Image Image_Conn_Connected;
		private Image Image_Conn_DisConnected;
		private Image Image_Conn_Animation_1;
		private Image Image_Conn_Animation_2;
		private Image Image_Conn_Animation_3;
		private Image Image_Conn_Animation_4;
		private Image Image_Conn_Animation_5;
		private Image Image_Conn_Animation_6;
		private Image Image_Conn_Animation_7;
		private Image Image_Conn_Animation_8;
		private Image Image_Conn_Animation_9;
		private Image Image_Conn_Animation_10;
		private Image Image_Conn_Animation_11;
		private Image Image_Conn_Animation_12;
		private Image Image_ToolBar_Up_N;
		private Image Image_ToolBar_Up_H;
		private Image Image_ToolBar_Up_P;
		private Image Image_ToolBar_Down_N;
		private Image Image_ToolBar_Down_H;
		private Image Image_ToolBar_Down_P;
		private System.Windows.Forms.Timer timer_LaunchHelpFile;
		private System.Windows.Forms.Timer timer_AfterResume60Sec;
		private CheckBox checkBox_SMS;
		private System.Windows.Forms.Timer timer_SMSLaunchNew;
		private Label label_WiFi;
		private Image Image_ToolBar_Disabled;
		/// <summary>
		/// WPF element hosted in _host. It reports width changes and on/off requests through its
		/// two events.
		/// </summary>
		private OnOffButton m_OnOffButton;
		private ElementHost _host;
		/// <summary>
		/// Source of every picture and caption set in code. GetObject and GetString return null for
		/// a missing name, which the null tests in the image handlers allow for.
		/// </summary>
		private ResourceManager resources_UI;
		private System.Windows.Forms.Timer timer_FormReady;
		private Label label_Connect;
		private Label label_Help;
		private System.Windows.Forms.Timer timer_ConnAnimation;
		private Label label_Browser;
		private Label label_Browser_Desc;
		private Label label_SMS_Desc;
		private Label label_SMS;
		private Label label_WiFi_Setting;
		private Label label_WiFi_Setting_Desc;
		private Label label_Profile;
		private Label label_Profile_Desc;
		private Label label_Setting;
		private Label label_Setting_Desc;
		private Label label_Signal_strength;
		private Label label_Roaming;
		private Label label_Operator_Name;
		private Label label_Network_Type_Desc;
		private Label label_Network_Type;
		private Label label_TX_Speed_Desc;
		private Label label_TX_Speed;
		private Label label_RX_Speed_Desc;
		private Label label_RX_Speed;
		private Label label_Upload_Byte;
		private Label label_Upload_Byte_Desc;
		private Label label_Download_Byte_Desc;
		private Label label_Download_Byte;
		private Label label_Conn_Duration;
		private Label label_Conn_Duration_Desc;
		private IContainer components;
		private Label label_Arrow_Down;
		private Label label_ConnAnimation;
		private System.Windows.Forms.Timer timer_UI_Open;
		private ContextMenuStrip contextMenu_Setting;

		/// <summary>
		/// Loads the words and pictures, titles the window by brand (UpdateAPN finds it by that
		/// title), starts folded with the bar disabled until the first device read, and hosts the
		/// 3G Wi-Fi switch.
		/// </summary>
		public Form1()
		{
			InitializeComponent();
			// A plain ResourceManager over the same resources that InitializeComponent reads
			// through ComponentResourceManager. The images loaded below stay in fields and are
			// swapped on hover, press and state changes.
			this.resources_UI = new ResourceManager(typeof(Form1));
			this.Image_Button_D = (Image)this.resources_UI.GetObject("Image_Button_D");
			this.Image_Button_H = (Image)this.resources_UI.GetObject("Image_Button_H");
			this.Image_Button_N = (Image)this.resources_UI.GetObject("Image_Button_N");
			this.Image_Button_P = (Image)this.resources_UI.GetObject("Image_Button_P");
			this.Image_Help_D = (Image)this.resources_UI.GetObject("Image_Help_D");
			this.Image_Help_H = (Image)this.resources_UI.GetObject("Image_Help_H");
			this.Image_Help_N = (Image)this.resources_UI.GetObject("Image_Help_N");
			this.Image_Help_P = (Image)this.resources_UI.GetObject("Image_Help_P");
			this.Image_Browser_D = (Image)this.resources_UI.GetObject("Image_Browser_D");
			this.Image_Browser_H = (Image)this.resources_UI.GetObject("Image_Browser_H");
			this.Image_Browser_N = (Image)this.resources_UI.GetObject("Image_Browser_N");
			this.Image_Browser_P = (Image)this.resources_UI.GetObject("Image_Browser_P");
			this.Image_SMS_D = (Image)this.resources_UI.GetObject("Image_SMS_D");
			this.Image_SMS_H = (Image)this.resources_UI.GetObject("Image_SMS_H");
			this.Image_SMS_N = (Image)this.resources_UI.GetObject("Image_SMS_N");
			this.Image_SMS_P = (Image)this.resources_UI.GetObject("Image_SMS_P");
			this.Image_WiFi_D = (Image)this.resources_UI.GetObject("Image_WiFi_D");
			this.Image_WiFi_H = (Image)this.resources_UI.GetObject("Image_WiFi_H");
			this.Image_WiFi_N = (Image)this.resources_UI.GetObject("Image_WiFi_N");
			this.Image_WiFi_P = (Image)this.resources_UI.GetObject("Image_WiFi_P");
			this.Image_Profile_D = (Image)this.resources_UI.GetObject("Image_Profile_D");
			this.Image_Profile_H = (Image)this.resources_UI.GetObject("Image_Profile_H");
			this.Image_Profile_N = (Image)this.resources_UI.GetObject("Image_Profile_N");
			this.Image_Profile_P = (Image)this.resources_UI.GetObject("Image_Profile_P");
			this.Image_Setting_D = (Image)this.resources_UI.GetObject("Image_Setting_D");
			this.Image_Setting_H = (Image)this.resources_UI.GetObject("Image_Setting_H");
			this.Image_Setting_N = (Image)this.resources_UI.GetObject("Image_Setting_N");
			this.Image_Setting_P = (Image)this.resources_UI.GetObject("Image_Setting_P");
			this.Image_Signal_0 = (Image)this.resources_UI.GetObject("Image_Signal_0");
			this.Image_Signal_1 = (Image)this.resources_UI.GetObject("Image_Signal_1");
			this.Image_Signal_2 = (Image)this.resources_UI.GetObject("Image_Signal_2");
			this.Image_Signal_3 = (Image)this.resources_UI.GetObject("Image_Signal_3");
			this.Image_Signal_4 = (Image)this.resources_UI.GetObject("Image_Signal_4");
			this.Image_Signal_5 = (Image)this.resources_UI.GetObject("Image_Signal_5");
			this.Image_Conn_Connected = (Image)this.resources_UI.GetObject("Image_Conn_Connected");
			this.Image_Conn_DisConnected = (Image)this.resources_UI.GetObject("Image_Conn_DisConnected");
			this.Image_Conn_Animation_1 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_1");
			this.Image_Conn_Animation_2 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_2");
			this.Image_Conn_Animation_3 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_3");
			this.Image_Conn_Animation_4 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_4");
			this.Image_Conn_Animation_5 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_5");
			this.Image_Conn_Animation_6 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_6");
			this.Image_Conn_Animation_7 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_7");
			this.Image_Conn_Animation_8 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_8");
			this.Image_Conn_Animation_9 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_9");
			this.Image_Conn_Animation_10 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_10");
			this.Image_Conn_Animation_11 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_11");
			this.Image_Conn_Animation_12 = (Image)this.resources_UI.GetObject("Image_Conn_Animation_12");
			this.Image_ToolBar_Up_N = (Image)this.resources_UI.GetObject("Image_ToolBar_Up_N");
			this.Image_ToolBar_Up_H = (Image)this.resources_UI.GetObject("Image_ToolBar_Up_H");
			this.Image_ToolBar_Up_P = (Image)this.resources_UI.GetObject("Image_ToolBar_Up_P");
			this.Image_ToolBar_Down_N = (Image)this.resources_UI.GetObject("Image_ToolBar_Down_N");
			this.Image_ToolBar_Down_H = (Image)this.resources_UI.GetObject("Image_ToolBar_Down_H");
			this.Image_ToolBar_Down_P = (Image)this.resources_UI.GetObject("Image_ToolBar_Down_P");
			this.Image_ToolBar_Disabled = (Image)this.resources_UI.GetObject("Image_ToolBar_Disabled");

			// Brands 1, 2 and 4 each get their own title. 0, which GetBrand returns on any
			// failure, and every other number get the last title.
			int iBrand = GetBrand();
			if (1 == iBrand)
			{
				this.Text = "Gateway 3G Connection Manager    ";
			}
			else if (2 == iBrand)
			{
				this.Text = "Calmelix Bell 3G Connection Manager    ";
			}
			else if (4 == iBrand)
			{
				this.Text = "Founder 3G Connection Manager    ";
			}
			else
			{
				this.Text = "Alririo 3G Connection Manager    ";
			}
			// Designer captions are replaced by localized strings. The value labels beside them
			// stay empty until the first connected poll.
			this.label_Connect.Text = this.resources_UI.GetString("Connect");
			this.label_Conn_Duration_Desc.Text = this.resources_UI.GetString("Conn_Duration");
			this.label_Download_Byte_Desc.Text = this.resources_UI.GetString("Download_Byte");
			this.label_Upload_Byte_Desc.Text = this.resources_UI.GetString("Upload_Byte");
			this.label_RX_Speed_Desc.Text = this.resources_UI.GetString("RX_Speed");
			this.label_TX_Speed_Desc.Text = this.resources_UI.GetString("TX_Speed");
			this.label_Network_Type_Desc.Text = this.resources_UI.GetString("Network_Type");
			this.label_Help.Image = this.Image_Help_N;
			this.label_Browser.Image = this.Image_Browser_N;
			this.label_SMS.Image = this.Image_SMS_N;
			this.label_WiFi_Setting.Image = this.Image_WiFi_N;
			this.label_Setting.Image = this.Image_Setting_N;
			this.label_ConnAnimation.Image = this.Image_Conn_DisConnected;
			this.label_Signal_strength.Image = this.Image_Signal_0;
			EnableProfileBtn(true);

			// Folded, as label_Arrow_Down_Click leaves it; the bar waits for the first device read.
			this.bMenuPop = false;
			this.label_Arrow_Down.Image = this.Image_ToolBar_Down_N;
			// 207 pixels ends just under the arrow strip, which sits at y 183 with height 24, so
			// the tool bar at y 212 is cut off. label_Arrow_Down_Click uses 286 to show the tool
			// bar and its captions, which end at y 285.
			this.ClientSize = new Size(557, 207);
			this.bMenudisabled = true;
			// Connect stays disabled with the bar until EnableUI, so no connection can start
			// before the first device read or the one-minute limit.
			this.label_Connect.Enabled = false;

			float fScaleDPI;
			using (Graphics g = this.CreateGraphics())
			{
				// Ratio of 96 to the screen's horizontal DPI, for example 96/144 = 0.667 at 144
				// DPI. It is handed to OnOffButton as is.
				fScaleDPI = 96f / g.DpiX;
			}
			this.m_OnOffButton = new OnOffButton(iBrand, this.resources_UI.GetString("WiFi_On"), this.resources_UI.GetString("WiFi_Off"), false, false, fScaleDPI);
			// The switch reports its new width, which OnOffButtonSizeChanged gives to the host.
			this.m_OnOffButton.mEV_OnOffButton_SizeChanged += new Event_OnOffButton_SizeChanged(this.OnOffButtonSizeChanged);
			this.m_OnOffButton.mEV_OnOffButton_Set3GWiFi += new Event_OnOffButton_Set3GWiFi(this.OnOffButtonSet3GWiFi);
			this._host = new ElementHost();
			this._host.Location = new Point(80, 151);
			this._host.Size = new Size(100, 28);
			this._host.Child = this.m_OnOffButton;
			this.Controls.Add(this._host);

			// Added to components, so it is disposed with the form. label_Setting_Click reaches
			// items by index, so this order matters: 0 PIN, 1 quick connect, 2 APN update.
			this.contextMenu_Setting = new ContextMenuStrip(this.components);
			this.contextMenu_Setting.Items.Add(this.resources_UI.GetString("Menu_ChangePIN"), null, new EventHandler(this.menuItem_ChangePIN_Click));
			this.contextMenu_Setting.Items.Add(this.resources_UI.GetString("Menu_QuickConnect"), null, new EventHandler(this.menuItem_QuickConnect_Click));
			this.contextMenu_Setting.Items.Add(this.resources_UI.GetString("Menu_UpdateAPN"), null, new EventHandler(this.menuItem_UpdateAPN_Click));

			// SystemEvents is static and holds this handler until Form1_Closing removes it.
			SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(this.Form1_PowerModeChanged);
		}

		/// <summary>
		/// The brand in HKLM\Software\OEM\3G Connection Manager, value Brand, as UpdateAPN reads
		/// it: 0 when missing or not a number.
		/// </summary>
		private static int GetBrand()
		{
			try
			{
				// Opened read-only. OpenSubKey returns null when the key is absent, which the test
				// below handles.
				using (RegistryKey brandKey = Registry.LocalMachine.OpenSubKey("Software\\OEM\\3G Connection Manager", false))
				{
					if (brandKey != null && brandKey.GetValue("Brand") != null)
					{
						// Converts the value's text, so a string "2" and a DWORD 2 both give 2.
						// Text that is not a number throws and ends in the catch.
						return Convert.ToInt32(brandKey.GetValue("Brand").ToString());
					}
				}
			}
			catch (Exception)
			{
			}
			return 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The traffic values and captions on the right start hidden and show only
		/// while connected. The five tool buttons and their captions sit below y 207, in the part
		/// of the window that folds away. Timers given no Interval here run at the Windows Forms
		/// default of 100 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
			this.label_Conn_Duration = new Label();
			this.label_Conn_Duration_Desc = new Label();
			this.label_Download_Byte = new Label();
			this.label_Download_Byte_Desc = new Label();
			this.label_Upload_Byte = new Label();
			this.label_Upload_Byte_Desc = new Label();
			this.label_RX_Speed = new Label();
			this.label_RX_Speed_Desc = new Label();
			this.label_TX_Speed = new Label();
			this.label_TX_Speed_Desc = new Label();
			this.label_Network_Type = new Label();
			this.label_Network_Type_Desc = new Label();
			this.label_Operator_Name = new Label();
			this.label_Signal_strength = new Label();
			this.label_Roaming = new Label();
			this.timer_FormReady = new System.Windows.Forms.Timer(this.components);
			this.label_Connect = new Label();
			this.label_Help = new Label();
			this.label_Arrow_Down = new Label();
			this.timer_ConnAnimation = new System.Windows.Forms.Timer(this.components);
			this.label_ConnAnimation = new Label();
			this.label_Browser = new Label();
			this.label_Browser_Desc = new Label();
			this.label_Setting = new Label();
			this.label_Setting_Desc = new Label();
			this.label_Profile = new Label();
			this.label_Profile_Desc = new Label();
			this.label_WiFi_Setting = new Label();
			this.label_WiFi_Setting_Desc = new Label();
			this.label_SMS = new Label();
			this.label_SMS_Desc = new Label();
			this.timer_UI_Open = new System.Windows.Forms.Timer(this.components);
			this.timer_LaunchHelpFile = new System.Windows.Forms.Timer(this.components);
			this.timer_AfterResume60Sec = new System.Windows.Forms.Timer(this.components);
			this.checkBox_SMS = new CheckBox();
			this.timer_SMSLaunchNew = new System.Windows.Forms.Timer(this.components);
			this.label_WiFi = new Label();
			this.SuspendLayout();
			// 
			// label_Conn_Duration
			// 
			this.label_Conn_Duration.BackColor = SystemColors.Control;
			this.label_Conn_Duration.ForeColor = Color.White;
			this.label_Conn_Duration.Location = new Point(444, 130);
			this.label_Conn_Duration.Name = "label_Conn_Duration";
			this.label_Conn_Duration.Size = new Size(100, 15);
			this.label_Conn_Duration.TabIndex = 14;
			this.label_Conn_Duration.TextAlign = ContentAlignment.MiddleLeft;
			this.label_Conn_Duration.Visible = false;
			// 
			// label_Conn_Duration_Desc
			// 
			this.label_Conn_Duration_Desc.BackColor = SystemColors.Control;
			this.label_Conn_Duration_Desc.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_Conn_Duration_Desc.ForeColor = Color.White;
			this.label_Conn_Duration_Desc.Location = new Point(327, 130);
			this.label_Conn_Duration_Desc.Name = "label_Conn_Duration_Desc";
			this.label_Conn_Duration_Desc.Size = new Size(100, 15);
			this.label_Conn_Duration_Desc.TabIndex = 13;
			this.label_Conn_Duration_Desc.TextAlign = ContentAlignment.MiddleLeft;
			this.label_Conn_Duration_Desc.Visible = false;
			// 
			// label_Download_Byte
			// 
			this.label_Download_Byte.BackColor = SystemColors.Control;
			this.label_Download_Byte.ForeColor = Color.White;
			this.label_Download_Byte.Location = new Point(444, 109);
			this.label_Download_Byte.Name = "label_Download_Byte";
			this.label_Download_Byte.Size = new Size(100, 15);
			this.label_Download_Byte.TabIndex = 12;
			this.label_Download_Byte.TextAlign = ContentAlignment.MiddleLeft;
			this.label_Download_Byte.Visible = false;
			// 
			// label_Download_Byte_Desc
			// 
			this.label_Download_Byte_Desc.BackColor = SystemColors.Control;
			this.label_Download_Byte_Desc.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_Download_Byte_Desc.ForeColor = Color.White;
			this.label_Download_Byte_Desc.Location = new Point(327, 109);
			this.label_Download_Byte_Desc.Name = "label_Download_Byte_Desc";
			this.label_Download_Byte_Desc.Size = new Size(100, 15);
			this.label_Download_Byte_Desc.TabIndex = 11;
			this.label_Download_Byte_Desc.TextAlign = ContentAlignment.MiddleLeft;
			this.label_Download_Byte_Desc.Visible = false;
			// 
			// label_Upload_Byte
			// 
			this.label_Upload_Byte.BackColor = SystemColors.Control;
			this.label_Upload_Byte.ForeColor = Color.White;
			this.label_Upload_Byte.Location = new Point(444, 88);
			this.label_Upload_Byte.Name = "label_Upload_Byte";
			this.label_Upload_Byte.Size = new Size(100, 15);
			this.label_Upload_Byte.TabIndex = 10;
			this.label_Upload_Byte.TextAlign = ContentAlignment.MiddleLeft;
			this.label_Upload_Byte.Visible = false;
			// 
			// label_Upload_Byte_Desc
			// 
			this.label_Upload_Byte_Desc.BackColor = SystemColors.Control;
			this.label_Upload_Byte_Desc.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_Upload_Byte_Desc.ForeColor = Color.White;
			this.label_Upload_Byte_Desc.Location = new Point(327, 88);
			this.label_Upload_Byte_Desc.Name = "label_Upload_Byte_Desc";
			this.label_Upload_Byte_Desc.Size = new Size(100, 15);
			this.label_Upload_Byte_Desc.TabIndex = 9;
			this.label_Upload_Byte_Desc.TextAlign = ContentAlignment.MiddleLeft;
			this.label_Upload_Byte_Desc.Visible = false;
			// 
			// label_RX_Speed
			// 
			this.label_RX_Speed.BackColor = SystemColors.Control;
			this.label_RX_Speed.ForeColor = Color.White;
			this.label_RX_Speed.Location = new Point(444, 67);
			this.label_RX_Speed.Name = "label_RX_Speed";
			this.label_RX_Speed.Size = new Size(100, 15);
			this.label_RX_Speed.TabIndex = 8;
			this.label_RX_Speed.TextAlign = ContentAlignment.MiddleLeft;
			this.label_RX_Speed.Visible = false;
			// 
			// label_RX_Speed_Desc
			// 
			this.label_RX_Speed_Desc.BackColor = SystemColors.Control;
			this.label_RX_Speed_Desc.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_RX_Speed_Desc.ForeColor = Color.White;
			this.label_RX_Speed_Desc.Location = new Point(327, 67);
			this.label_RX_Speed_Desc.Name = "label_RX_Speed_Desc";
			this.label_RX_Speed_Desc.Size = new Size(100, 15);
			this.label_RX_Speed_Desc.TabIndex = 7;
			this.label_RX_Speed_Desc.TextAlign = ContentAlignment.MiddleLeft;
			this.label_RX_Speed_Desc.Visible = false;
			// 
			// label_TX_Speed
			// 
			this.label_TX_Speed.BackColor = SystemColors.Control;
			this.label_TX_Speed.ForeColor = Color.White;
			this.label_TX_Speed.Location = new Point(444, 46);
			this.label_TX_Speed.Name = "label_TX_Speed";
			this.label_TX_Speed.Size = new Size(100, 15);
			this.label_TX_Speed.TabIndex = 6;
			this.label_TX_Speed.TextAlign = ContentAlignment.MiddleLeft;
			this.label_TX_Speed.Visible = false;
			// 
			// label_TX_Speed_Desc
			// 
			this.label_TX_Speed_Desc.BackColor = SystemColors.Control;
			this.label_TX_Speed_Desc.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_TX_Speed_Desc.ForeColor = Color.White;
			this.label_TX_Speed_Desc.Location = new Point(327, 46);
			this.label_TX_Speed_Desc.Name = "label_TX_Speed_Desc";
			this.label_TX_Speed_Desc.Size = new Size(100, 15);
			this.label_TX_Speed_Desc.TabIndex = 5;
			this.label_TX_Speed_Desc.TextAlign = ContentAlignment.MiddleLeft;
			this.label_TX_Speed_Desc.Visible = false;
			// 
			// label_Network_Type
			// 
			this.label_Network_Type.BackColor = SystemColors.Control;
			this.label_Network_Type.ForeColor = Color.White;
			this.label_Network_Type.Location = new Point(444, 25);
			this.label_Network_Type.Name = "label_Network_Type";
			this.label_Network_Type.Size = new Size(100, 15);
			this.label_Network_Type.TabIndex = 4;
			this.label_Network_Type.TextAlign = ContentAlignment.MiddleLeft;
			this.label_Network_Type.Visible = false;
			// 
			// label_Network_Type_Desc
			// 
			this.label_Network_Type_Desc.BackColor = SystemColors.Control;
			this.label_Network_Type_Desc.Font = new Font("Segoe UI", 12f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_Network_Type_Desc.ForeColor = Color.White;
			this.label_Network_Type_Desc.Location = new Point(327, 25);
			this.label_Network_Type_Desc.Name = "label_Network_Type_Desc";
			this.label_Network_Type_Desc.Size = new Size(100, 15);
			this.label_Network_Type_Desc.TabIndex = 3;
			this.label_Network_Type_Desc.TextAlign = ContentAlignment.MiddleLeft;
			this.label_Network_Type_Desc.Visible = false;
			// 
			// label_Operator_Name
			// 
			this.label_Operator_Name.BackColor = SystemColors.Control;
			this.label_Operator_Name.ForeColor = SystemColors.ControlText;
			this.label_Operator_Name.Location = new Point(99, 34);
			this.label_Operator_Name.Name = "label_Operator_Name";
			this.label_Operator_Name.Size = new Size(140, 15);
			this.label_Operator_Name.TabIndex = 2;
			this.label_Operator_Name.TextAlign = ContentAlignment.MiddleCenter;
			this.label_Operator_Name.UseMnemonic = false;
			// 
			// label_Signal_strength
			// 
			this.label_Signal_strength.BackColor = SystemColors.Control;
			this.label_Signal_strength.Location = new Point(95, 105);
			this.label_Signal_strength.Name = "label_Signal_strength";
			this.label_Signal_strength.Size = new Size(40, 20);
			this.label_Signal_strength.TabIndex = 8;
			// 
			// label_Roaming
			// 
			this.label_Roaming.BackColor = SystemColors.Control;
			this.label_Roaming.Location = new Point(141, 108);
			this.label_Roaming.Name = "label_Roaming";
			this.label_Roaming.Size = new Size(17, 17);
			this.label_Roaming.TabIndex = 9;
			this.label_Roaming.Visible = false;
			// 
			// timer_FormReady
			// 
			this.timer_FormReady.Tick += new EventHandler(this.timer_FormReady_Tick);
			// 
			// label_Connect
			// 
			this.label_Connect.AutoSize = true;
			this.label_Connect.BackColor = Color.Transparent;
			this.label_Connect.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label_Connect.Location = new Point(173, 102);
			this.label_Connect.Name = "label_Connect";
			this.label_Connect.Size = new Size(60, 19);
			this.label_Connect.TabIndex = 17;
			this.label_Connect.Text = "Connect";
			this.label_Connect.TextAlign = ContentAlignment.MiddleCenter;
			this.label_Connect.MouseLeave += new EventHandler(this.label_Connect_MouseLeave);
			this.label_Connect.Click += new EventHandler(this.label_Connect_Click);
			this.label_Connect.MouseDown += new MouseEventHandler(this.label_Connect_MouseDown);
			this.label_Connect.MouseEnter += new EventHandler(this.label_Connect_MouseEnter);
			// 
			// label_Help
			// 
			this.label_Help.BackColor = SystemColors.Control;
			this.label_Help.ForeColor = Color.Transparent;
			this.label_Help.Location = new Point(532, 3);
			this.label_Help.Name = "label_Help";
			this.label_Help.Size = new Size(18, 18);
			this.label_Help.TabIndex = 18;
			this.label_Help.MouseLeave += new EventHandler(this.label_Help_MouseLeave);
			this.label_Help.Click += new EventHandler(this.label_Help_Click);
			this.label_Help.MouseDown += new MouseEventHandler(this.label_Help_MouseDown);
			this.label_Help.MouseEnter += new EventHandler(this.label_Help_MouseEnter);
			// 
			// label_Arrow_Down
			// 
			this.label_Arrow_Down.BackColor = Color.Transparent;
			this.label_Arrow_Down.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_Arrow_Down.ForeColor = Color.White;
			this.label_Arrow_Down.Location = new Point(0, 183);
			this.label_Arrow_Down.Name = "label_Arrow_Down";
			this.label_Arrow_Down.Size = new Size(557, 24);
			this.label_Arrow_Down.TabIndex = 13;
			this.label_Arrow_Down.Text = "       ";
			this.label_Arrow_Down.TextAlign = ContentAlignment.MiddleLeft;
			this.label_Arrow_Down.MouseLeave += new EventHandler(this.label_Arrow_Down_MouseLeave);
			this.label_Arrow_Down.Click += new EventHandler(this.label_Arrow_Down_Click);
			this.label_Arrow_Down.MouseDown += new MouseEventHandler(this.label_Arrow_Down_MouseDown);
			this.label_Arrow_Down.MouseEnter += new EventHandler(this.label_Arrow_Down_MouseEnter);
			// 
			// timer_ConnAnimation
			// 
			this.timer_ConnAnimation.Tick += new EventHandler(this.timer_ConnAnimation_Tick);
			// 
			// label_ConnAnimation
			// 
			this.label_ConnAnimation.BackColor = SystemColors.Control;
			this.label_ConnAnimation.Location = new Point(30, 30);
			this.label_ConnAnimation.Name = "label_ConnAnimation";
			this.label_ConnAnimation.Size = new Size(265, 60);
			this.label_ConnAnimation.TabIndex = 27;
			// 
			// label_Browser
			// 
			this.label_Browser.BackColor = SystemColors.Control;
			this.label_Browser.Location = new Point(26, 212);
			this.label_Browser.Name = "label_Browser";
			this.label_Browser.Size = new Size(56, 56);
			this.label_Browser.TabIndex = 28;
			this.label_Browser.MouseLeave += new EventHandler(this.label_Browser_MouseLeave);
			this.label_Browser.Click += new EventHandler(this.label_Browser_Click);
			this.label_Browser.MouseDown += new MouseEventHandler(this.label_Browser_MouseDown);
			this.label_Browser.MouseEnter += new EventHandler(this.label_Browser_MouseEnter);
			// 
			// label_Browser_Desc
			// 
			this.label_Browser_Desc.BackColor = SystemColors.Control;
			this.label_Browser_Desc.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_Browser_Desc.Location = new Point(4, 266);
			this.label_Browser_Desc.Name = "label_Browser_Desc";
			this.label_Browser_Desc.Size = new Size(100, 19);
			this.label_Browser_Desc.TabIndex = 33;
			this.label_Browser_Desc.Text = "Browser";
			this.label_Browser_Desc.TextAlign = ContentAlignment.TopCenter;
			// 
			// label_Setting
			// 
			this.label_Setting.BackColor = SystemColors.Control;
			this.label_Setting.Location = new Point(474, 212);
			this.label_Setting.Name = "label_Setting";
			this.label_Setting.Size = new Size(56, 56);
			this.label_Setting.TabIndex = 40;
			this.label_Setting.MouseLeave += new EventHandler(this.label_Setting_MouseLeave);
			this.label_Setting.Click += new EventHandler(this.label_Setting_Click);
			this.label_Setting.MouseDown += new MouseEventHandler(this.label_Setting_MouseDown);
			this.label_Setting.MouseEnter += new EventHandler(this.label_Setting_MouseEnter);
			// 
			// label_Setting_Desc
			// 
			this.label_Setting_Desc.BackColor = SystemColors.Control;
			this.label_Setting_Desc.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label_Setting_Desc.Location = new Point(453, 266);
			this.label_Setting_Desc.Name = "label_Setting_Desc";
			this.label_Setting_Desc.Size = new Size(100, 19);
			this.label_Setting_Desc.TabIndex = 41;
			this.label_Setting_Desc.Text = "Settings";
			this.label_Setting_Desc.TextAlign = ContentAlignment.TopCenter;
			// 
			// label_Profile
			// 
			this.label_Profile.BackColor = SystemColors.Control;
			this.label_Profile.Location = new Point(362, 212);
			this.label_Profile.Name = "label_Profile";
			this.label_Profile.Size = new Size(56, 56);
			this.label_Profile.TabIndex = 38;
			this.label_Profile.MouseLeave += new EventHandler(this.label_Profile_MouseLeave);
			this.label_Profile.Click += new EventHandler(this.label_Profile_Click);
			this.label_Profile.MouseDown += new MouseEventHandler(this.label_Profile_MouseDown);
			this.label_Profile.MouseEnter += new EventHandler(this.label_Profile_MouseEnter);
			// 
			// label_Profile_Desc
			// 
			this.label_Profile_Desc.BackColor = SystemColors.Control;
			this.label_Profile_Desc.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.label_Profile_Desc.Location = new Point(341, 266);
			this.label_Profile_Desc.Name = "label_Profile_Desc";
			this.label_Profile_Desc.Size = new Size(100, 19);
			this.label_Profile_Desc.TabIndex = 39;
			this.label_Profile_Desc.Text = "Profile";
			this.label_Profile_Desc.TextAlign = ContentAlignment.TopCenter;
			// 
			// label_WiFi_Setting
			// 
			this.label_WiFi_Setting.BackColor = SystemColors.Control;
			this.label_WiFi_Setting.Location = new Point(250, 212);
			this.label_WiFi_Setting.Name = "label_WiFi_Setting";
			this.label_WiFi_Setting.Size = new Size(56, 56);
			this.label_WiFi_Setting.TabIndex = 36;
			this.label_WiFi_Setting.MouseLeave += new EventHandler(this.label_WiFi_Setting_MouseLeave);
			this.label_WiFi_Setting.Click += new EventHandler(this.label_WiFi_Setting_Click);
			this.label_WiFi_Setting.MouseDown += new MouseEventHandler(this.label_WiFi_Setting_MouseDown);
			this.label_WiFi_Setting.MouseEnter += new EventHandler(this.label_WiFi_Setting_MouseEnter);
			// 
			// label_WiFi_Setting_Desc
			// 
			this.label_WiFi_Setting_Desc.BackColor = SystemColors.Control;
			this.label_WiFi_Setting_Desc.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_WiFi_Setting_Desc.Location = new Point(228, 266);
			this.label_WiFi_Setting_Desc.Name = "label_WiFi_Setting_Desc";
			this.label_WiFi_Setting_Desc.Size = new Size(100, 19);
			this.label_WiFi_Setting_Desc.TabIndex = 37;
			this.label_WiFi_Setting_Desc.Text = "3G WiFi";
			this.label_WiFi_Setting_Desc.TextAlign = ContentAlignment.TopCenter;
			// 
			// label_SMS
			// 
			this.label_SMS.BackColor = SystemColors.Control;
			this.label_SMS.Location = new Point(138, 212);
			this.label_SMS.Name = "label_SMS";
			this.label_SMS.Size = new Size(56, 56);
			this.label_SMS.TabIndex = 34;
			this.label_SMS.MouseLeave += new EventHandler(this.label_SMS_MouseLeave);
			this.label_SMS.Click += new EventHandler(this.label_SMS_Click);
			this.label_SMS.MouseDown += new MouseEventHandler(this.label_SMS_MouseDown);
			this.label_SMS.MouseEnter += new EventHandler(this.label_SMS_MouseEnter);
			// 
			// label_SMS_Desc
			// 
			this.label_SMS_Desc.BackColor = SystemColors.Control;
			this.label_SMS_Desc.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_SMS_Desc.Location = new Point(116, 266);
			this.label_SMS_Desc.Name = "label_SMS_Desc";
			this.label_SMS_Desc.Size = new Size(100, 19);
			this.label_SMS_Desc.TabIndex = 35;
			this.label_SMS_Desc.Text = "SMS";
			this.label_SMS_Desc.TextAlign = ContentAlignment.TopCenter;
			// 
			// timer_UI_Open
			// 
			this.timer_UI_Open.Interval = 60000;
			this.timer_UI_Open.Tick += new EventHandler(this.timer_UI_Open_Tick);
			// 
			// timer_LaunchHelpFile
			// 
			this.timer_LaunchHelpFile.Tick += new EventHandler(this.timer_LaunchHelpFile_Tick);
			// 
			// timer_AfterResume60Sec
			// 
			this.timer_AfterResume60Sec.Interval = 120000;
			this.timer_AfterResume60Sec.Tick += new EventHandler(this.timer_AfterResume60Sec_Tick);
			// 
			// checkBox_SMS
			// 
			this.checkBox_SMS.Location = new Point(440, 152);
			this.checkBox_SMS.Name = "checkBox_SMS";
			this.checkBox_SMS.Size = new Size(16, 24);
			this.checkBox_SMS.TabIndex = 42;
			this.checkBox_SMS.Visible = false;
			this.checkBox_SMS.CheckedChanged += new EventHandler(this.checkBox_SMS_CheckedChanged);
			// 
			// timer_SMSLaunchNew
			// 
			this.timer_SMSLaunchNew.Interval = 1000;
			this.timer_SMSLaunchNew.Tick += new EventHandler(this.timer_SMSLaunchNew_Tick);
			// 
			// label_WiFi
			// 
			this.label_WiFi.BackColor = Color.Transparent;
			this.label_WiFi.Font = new Font("Segoe UI", 14f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.label_WiFi.ForeColor = Color.White;
			this.label_WiFi.Location = new Point(10, 153);
			this.label_WiFi.Name = "label_WiFi";
			this.label_WiFi.Size = new Size(65, 23);
			this.label_WiFi.TabIndex = 43;
			this.label_WiFi.Text = "3G Wi-Fi";
			this.label_WiFi.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new Size(6, 14);
			this.BackColor = SystemColors.Control;
			this.ClientSize = new Size(551, 302);
			this.Controls.Add(this.label_Browser_Desc);
			this.Controls.Add(this.label_SMS_Desc);
			this.Controls.Add(this.label_WiFi_Setting_Desc);
			this.Controls.Add(this.label_Profile_Desc);
			this.Controls.Add(this.label_Setting_Desc);
			this.Controls.Add(this.label_WiFi);
			this.Controls.Add(this.checkBox_SMS);
			this.Controls.Add(this.label_Operator_Name);
			this.Controls.Add(this.label_Connect);
			this.Controls.Add(this.label_Signal_strength);
			this.Controls.Add(this.label_Roaming);
			this.Controls.Add(this.label_ConnAnimation);
			this.Controls.Add(this.label_Help);
			this.Controls.Add(this.label_Upload_Byte);
			this.Controls.Add(this.label_Conn_Duration);
			this.Controls.Add(this.label_Conn_Duration_Desc);
			this.Controls.Add(this.label_Download_Byte);
			this.Controls.Add(this.label_RX_Speed);
			this.Controls.Add(this.label_RX_Speed_Desc);
			this.Controls.Add(this.label_TX_Speed_Desc);
			this.Controls.Add(this.label_Download_Byte_Desc);
			this.Controls.Add(this.label_TX_Speed);
			this.Controls.Add(this.label_Upload_Byte_Desc);
			this.Controls.Add(this.label_Network_Type_Desc);
			this.Controls.Add(this.label_Network_Type);
			this.Controls.Add(this.label_Profile);
			this.Controls.Add(this.label_WiFi_Setting);
			this.Controls.Add(this.label_Setting);
			this.Controls.Add(this.label_SMS);
			this.Controls.Add(this.label_Browser);
			this.Controls.Add(this.label_Arrow_Down);
			this.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(136)));
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Form1";
			this.Shown += new EventHandler(this.Form1_Shown);
			this.Closing += new CancelEventHandler(this.Form1_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Switches between 207 and 286 pixels of client height and sets the matching normal arrow
		/// image. It does nothing while the bar is disabled.
		/// </summary>
		private void label_Arrow_Down_Click(object sender, EventArgs e)
		{
			if (!this.bMenudisabled)
			{
				if (!this.bMenuPop)
				{
					this.bMenuPop = true;
					if (null != this.Image_ToolBar_Up_N)
					{
						this.label_Arrow_Down.Image = this.Image_ToolBar_Up_N;
					}
					this.ClientSize = new Size(557, 286);
				}
				else
				{
					this.bMenuPop = false;
					if (null != this.Image_ToolBar_Down_N)
					{
						this.label_Arrow_Down.Image = this.Image_ToolBar_Down_N;
					}
					this.ClientSize = new Size(557, 207);
				}
			}
		}

		/// <summary>
		/// Shows frame iCounter+1 and then advances, so at the default 100 ms interval the twelve
		/// frames repeat every 1.2 s. The first test brings any value above 11 back to 0 before it
		/// is used.
		/// </summary>
		private void timer_ConnAnimation_Tick(object sender, EventArgs e)
		{
			if (this.iCounter > 11)
			{
				this.iCounter = 0;
			}
			if (0 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_1)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_1;
				}
			}
			else if (1 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_2)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_2;
				}
			}
			else if (2 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_3)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_3;
				}
			}
			else if (3 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_4)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_4;
				}
			}
			else if (4 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_5)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_5;
				}
			}
			else if (5 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_6)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_6;
				}
			}
			else if (6 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_7)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_7;
				}
			}
			else if (7 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_8)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_8;
				}
			}
			else if (8 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_9)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_9;
				}
			}
			else if (9 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_10)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_10;
				}
			}
			else if (10 == this.iCounter)
			{
				if (null != this.Image_Conn_Animation_11)
				{
					this.label_ConnAnimation.Image = this.Image_Conn_Animation_11;
				}
			}
			else if (11 == this.iCounter && null != this.Image_Conn_Animation_12)
			{
				this.label_ConnAnimation.Image = this.Image_Conn_Animation_12;
			}
			if (this.iCounter < 11)
			{
				this.iCounter++;
			}
			else
			{
				this.iCounter = 0;
			}
		}

		/// <summary>
		/// Copies s into unmanaged UTF-16 memory, passes it to Module1.AssignNativeString to fill
		/// os, then frees the copy at once. The native side therefore has to take its own copy and
		/// must not keep the pointer.
		/// </summary>
		private unsafe void MarshalString(string s, Std.NativeStringBuffer* os)
		{
			IntPtr sztmp = Marshal.StringToHGlobalUni(s);
			Module1.AssignNativeString(os, (char*)sztmp);
			Marshal.FreeHGlobal(sztmp);
		}

		private void comboBox_ProfileName_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.bProfileInitialed = true;
		}

		/// <summary>
		/// Sets the pressed image unless the button shows Image_Button_D. The enter and leave
		/// handlers below follow the same rule with the hover and normal images.
		/// </summary>
		private void label_Connect_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.label_Connect.Image != this.Image_Button_D && null != this.Image_Button_P)
			{
				this.label_Connect.Image = this.Image_Button_P;
			}
		}

		private void label_Connect_MouseEnter(object sender, EventArgs e)
		{
			if (this.label_Connect.Image != this.Image_Button_D && null != this.Image_Button_H)
			{
				this.label_Connect.Image = this.Image_Button_H;
			}
		}

		private void label_Connect_MouseLeave(object sender, EventArgs e)
		{
			if (this.label_Connect.Image != this.Image_Button_D && null != this.Image_Button_N)
			{
				this.label_Connect.Image = this.Image_Button_N;
			}
		}

		/// <summary>
		/// The Help, Browser and Setting buttons change images on mouse down, enter and leave
		/// whatever the form's state. Each test only skips the change when an image is missing.
		/// </summary>
		private void label_Help_MouseDown(object sender, MouseEventArgs e)
		{
			if (null != this.Image_Help_P)
			{
				this.label_Help.Image = this.Image_Help_P;
			}
		}

		private void label_Help_MouseEnter(object sender, EventArgs e)
		{
			if (null != this.Image_Help_P)
			{
				this.label_Help.Image = this.Image_Help_H;
			}
		}

		private void label_Help_MouseLeave(object sender, EventArgs e)
		{
			if (null != this.Image_Help_P)
			{
				this.label_Help.Image = this.Image_Help_N;
			}
		}

		private void label_Browser_MouseDown(object sender, MouseEventArgs e)
		{
			if (null != this.Image_Browser_P)
			{
				this.label_Browser.Image = this.Image_Browser_P;
			}
		}

		private void label_Browser_MouseEnter(object sender, EventArgs e)
		{
			if (null != this.Image_Browser_H)
			{
				this.label_Browser.Image = this.Image_Browser_H;
			}
		}

		private void label_Browser_MouseLeave(object sender, EventArgs e)
		{
			if (null != this.Image_Browser_N)
			{
				this.label_Browser.Image = this.Image_Browser_N;
			}
		}

		/// <summary>
		/// No pressed image in the mode where label_SMS_Click does nothing, dwModeSelection 2 with
		/// CdmaIsp 0.
		/// </summary>
		private void label_SMS_MouseDown(object sender, MouseEventArgs e)
		{
			if (2u == Module1.dwModeSelection && 0u == Module1.CdmaIsp)
			{
				return;
			}
			if (null != this.Image_SMS_P)
			{
				this.label_SMS.Image = this.Image_SMS_P;
			}
		}

		private void label_SMS_MouseEnter(object sender, EventArgs e)
		{
			if (null != this.Image_SMS_H)
			{
				this.label_SMS.Image = this.Image_SMS_H;
			}
		}

		private void label_SMS_MouseLeave(object sender, EventArgs e)
		{
			if (null != this.Image_SMS_N)
			{
				this.label_SMS.Image = this.Image_SMS_N;
			}
		}

		private void label_Profile_MouseDown(object sender, MouseEventArgs e)
		{
			// While the button shows its disabled image, none of the profile mouse handlers change
			// it, so hovering while connected cannot make it look enabled.
			if (this.Image_Profile_D == this.label_Profile.Image)
			{
				return;
			}
			if (null != this.Image_Profile_P)
			{
				this.label_Profile.Image = this.Image_Profile_P;
			}
		}

		private void label_Profile_MouseEnter(object sender, EventArgs e)
		{
			if (this.Image_Profile_D == this.label_Profile.Image)
			{
				return;
			}
			if (null != this.Image_Profile_H)
			{
				this.label_Profile.Image = this.Image_Profile_H;
			}
		}

		private void label_Profile_MouseLeave(object sender, EventArgs e)
		{
			if (this.Image_Profile_D == this.label_Profile.Image)
			{
				return;
			}
			if (null != this.Image_Profile_N)
			{
				this.label_Profile.Image = this.Image_Profile_N;
			}
		}

		private void label_Setting_MouseDown(object sender, MouseEventArgs e)
		{
			if (null != this.Image_Setting_P)
			{
				this.label_Setting.Image = this.Image_Setting_P;
			}
		}

		private void label_Setting_MouseEnter(object sender, EventArgs e)
		{
			if (null != this.Image_Setting_H)
			{
				this.label_Setting.Image = this.Image_Setting_H;
			}
		}

		private void label_Setting_MouseLeave(object sender, EventArgs e)
		{
			if (null != this.Image_Setting_N)
			{
				this.label_Setting.Image = this.Image_Setting_N;
			}
		}

		private void label_Arrow_Down_MouseEnter(object sender, EventArgs e)
		{
			// The hover image changes only while bMenudisabled is false.
			if (!this.bMenudisabled)
			{
				if (!this.bMenuPop)
				{
					if (null != this.Image_ToolBar_Down_H)
					{
						this.label_Arrow_Down.Image = this.Image_ToolBar_Down_H;
					}
				}
				else if (null != this.Image_ToolBar_Up_H)
				{
					this.label_Arrow_Down.Image = this.Image_ToolBar_Up_H;
				}
			}
		}

		private void label_Arrow_Down_MouseLeave(object sender, EventArgs e)
		{
			if (!this.bMenudisabled)
			{
				if (!this.bMenuPop)
				{
					if (null != this.Image_ToolBar_Down_N)
					{
						this.label_Arrow_Down.Image = this.Image_ToolBar_Down_N;
					}
				}
				else if (null != this.Image_ToolBar_Up_N)
				{
					this.label_Arrow_Down.Image = this.Image_ToolBar_Up_N;
				}
			}
		}

		private void label_Arrow_Down_MouseDown(object sender, MouseEventArgs e)
		{
			// Pressed image of whichever arrow shows, picked by bMenuPop, and only while the bar
			// is enabled.
			if (!this.bMenudisabled)
			{
				if (!this.bMenuPop)
				{
					if (null != this.Image_ToolBar_Down_P)
					{
						this.label_Arrow_Down.Image = this.Image_ToolBar_Down_P;
					}
				}
				else if (null != this.Image_ToolBar_Up_P)
				{
					this.label_Arrow_Down.Image = this.Image_ToolBar_Up_P;
				}
			}
		}

		/// <summary>
		/// checkBox_SMS is hidden and serves as a trigger. Each change to checked opens a new
		/// Contact_Main. Setting it back to false raises this handler again, which then does
		/// nothing, so the next Checked = true fires once more.
		/// </summary>
		private void checkBox_SMS_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_SMS.Checked)
			{
				this.wContactMain = new Contact_Main();
				this.wContactMain.Show();
				this.checkBox_SMS.Checked = false;
			}
		}

		private void label_WiFi_Setting_MouseDown(object sender, MouseEventArgs e)
		{
			// The 3G Wi-Fi button reacts to the mouse only when Module1.bSoftAPSupported, the same
			// test label_WiFi_Setting_Click makes before opening anything.
			if (Module1.bSoftAPSupported && null != this.Image_WiFi_P)
			{
				this.label_WiFi_Setting.Image = this.Image_WiFi_P;
			}
		}

		private void label_WiFi_Setting_MouseEnter(object sender, EventArgs e)
		{
			if (Module1.bSoftAPSupported && null != this.Image_WiFi_H)
			{
				this.label_WiFi_Setting.Image = this.Image_WiFi_H;
			}
		}

		private void label_WiFi_Setting_MouseLeave(object sender, EventArgs e)
		{
			if (Module1.bSoftAPSupported && null != this.Image_WiFi_N)
			{
				this.label_WiFi_Setting.Image = this.Image_WiFi_N;
			}
		}

		private void OnOffButtonSizeChanged(int iSize)
		{
			// Only the width follows the switch; the height stays at the 28 pixels set in the
			// constructor.
			_host.Size = new Size(iSize, 28);
		}

		private void EnableProfileBtn(bool bEnabled)
		{
			// The D image doubles as the profile button's disabled flag. label_Profile_Click and
			// its mouse handlers compare against Image_Profile_D instead of a separate bool.
			if (bEnabled)
			{
				this.label_Profile.Image = this.Image_Profile_N;
				return;
			}
			this.label_Profile.Image = this.Image_Profile_D;
		}

		/// <summary>Starts the first device read and the one-minute limit on waiting for it.</summary>
		private void Form1_Shown(object sender, EventArgs e)
		{
			// timer_FormReady runs at the default 100 ms, so the first device read starts just
			// after the window appears rather than in the constructor.
			this.timer_FormReady.Start();
			this.timer_UI_Open.Start();
		}

		/// <summary>
		/// The first device read: the PIN or PUK prompt when the SIM asks for one, the connection
		/// state and the 3G Wi-Fi switch; then the polling threads, the new-SMS check and the bar.
		/// </summary>
		private void timer_FormReady_Tick(object sender, EventArgs e)
		{
			// Stopped first because ShowDialog below keeps pumping messages. A running timer would
			// tick again and start a second read and a second pair of threads.
			this.timer_FormReady.Stop();
			// A result of 0 or more is handed to SIMEnterCode as its mode; a negative result shows
			// no prompt.
			int iMode = Module1.ReadDevice();
			if (iMode >= 0)
			{
				SIMEnterCode wSIMEnterCode = new SIMEnterCode(iMode);
				wSIMEnterCode.ShowDialog(this);
			}
			// Sets the state on the UI thread before any polling thread exists, so the first poll
			// compares against this state.
			SetConnectStatus(Module1.Device.GetConnectionStatus(), Module1.Device.GetUploadBytes(), Module1.Device.GetDownloadBytes());
			this.m_OnOffButton.SetStatus(Module1.bSoftAPSupported, Module1.Device.GetSoftAPEnabled());
			this.bInfoInitialed = true;

			// The flag is set before Start, so neither loop sees false on its first test. Both are
			// background threads, so they do not keep the process alive on their own.
			this.bThreadAllowed = true;
			this.tPolling_Conn_1 = new Thread(new ThreadStart(this.Polling_Conn_1));
			this.tPolling_Conn_1.IsBackground = true;
			this.tPolling_Conn_1.Start();
			this.tPolling_Conn_Duration = new Thread(new ThreadStart(this.Polling_Conn_Duration));
			this.tPolling_Conn_Duration.IsBackground = true;
			this.tPolling_Conn_Duration.Start();
			// Begins checking bNeedToLaunchNewSMS once a second, now that Polling_Conn_1 can set
			// it.
			this.timer_SMSLaunchNew.Start();
			EnableUI();
		}

		/// <summary>After a minute the bar opens even if the first device read has not finished.</summary>
		private void timer_UI_Open_Tick(object sender, EventArgs e)
		{
			// Stops after one tick. If the first read is still held, for example while the PIN
			// dialog is open, the bar and Connect open anyway.
			this.timer_UI_Open.Stop();
			if (!this.bInfoInitialed)
			{
				EnableUI();
			}
		}

		private void EnableUI()
		{
			// Stopping timer_UI_Open here keeps it from calling EnableUI again a minute after the
			// window opened.
			this.timer_UI_Open.Stop();
			this.bMenudisabled = false;
			this.label_Connect.Enabled = true;
		}

		/// <summary>
		/// Connects with the default profile, or disconnects when a connection is up or being
		/// made. Connecting shows the animation until the polling sees the connection up.
		/// </summary>
		private void label_Connect_Click(object sender, EventArgs e)
		{
			// 0 is disconnected. States 1 and 2 both lead to Disconnect, so a click while
			// connecting also disconnects.
			if (0 == Module1.iCurrentConnectStatus)
			{
				if (!Module1.ConnectDefaultProfile())
				{
					MessageBox.Show(this, this.resources_UI.GetString("ConnectFailed"), this.Text);
					return;
				}
				this.bConnecting = true;
			}
			else
			{
				Module1.Device.Disconnect();
			}
			// Reads the state again at once, so the label and animation change without waiting for
			// the next poll.
			SetConnectStatus(Module1.Device.GetConnectionStatus(), Module1.Device.GetUploadBytes(), Module1.Device.GetDownloadBytes());
		}

		/// <summary>
		/// Shows a connection state (0 disconnected, 1 connected, 2 connecting) and keeps it in
		/// Module1.iCurrentConnectStatus. When the connection comes up, the byte counters read with
		/// the state are taken as the start of this connection's figures, which show while connected.
		/// </summary>
		private void SetConnectStatus(int iStatus, uint dwUpload, uint dwDownload)
		{
			// Runs only on the change into 1. For example, counters of 5000 up and 20000 down at
			// that moment make both totals start at 0, and a next poll of 6500 up shows 1500 bytes
			// sent and an upload speed of 1500.
			if (1 == iStatus && 1 != Module1.iCurrentConnectStatus)
			{
				this.dwInitUploadByte = this.r_out = dwUpload;
				this.dwInitDownloadByte = this.r_in = dwDownload;
			}
			// Written before the branches below, so the polling threads and label_Connect_Click
			// see the new state even though state 2 returns early.
			Module1.iCurrentConnectStatus = iStatus;
			Label[] figures = { this.label_Conn_Duration, this.label_Conn_Duration_Desc, this.label_Upload_Byte,
				this.label_Upload_Byte_Desc, this.label_Download_Byte, this.label_Download_Byte_Desc, this.label_TX_Speed,
				this.label_TX_Speed_Desc, this.label_RX_Speed, this.label_RX_Speed_Desc };
			foreach (Label label in figures)
			{
				// The traffic values and captions show only in state 1; connecting and
				// disconnected both hide them.
				label.Visible = (1 == iStatus);
			}
			if (2 == iStatus)
			{
				this.timer_ConnAnimation.Start();
				this.label_Connect.Text = this.resources_UI.GetString("Connecting");
				EnableProfileBtn(false);
				return;
			}
			// Every state except 2 ends the animation; state 1 then replaces its last frame with
			// the connected picture.
			this.timer_ConnAnimation.Stop();
			this.bConnecting = false;
			if (1 == iStatus)
			{
				this.label_ConnAnimation.Image = this.Image_Conn_Connected;
				this.label_Connect.Text = this.resources_UI.GetString("Disconnect");
				EnableProfileBtn(false);
				return;
			}
			// Any state other than 1 and 2 is shown as disconnected. The values are cleared so the
			// next connection does not briefly show old figures.
			this.label_ConnAnimation.Image = this.Image_Conn_DisConnected;
			this.label_Connect.Text = this.resources_UI.GetString("Connect");
			this.label_Conn_Duration.Text = "";
			this.label_Upload_Byte.Text = "";
			this.label_Download_Byte.Text = "";
			this.label_TX_Speed.Text = "";
			this.label_RX_Speed.Text = "";
			EnableProfileBtn(true);
		}

		/// <summary>
		/// Once a second: the connection state, network, byte counters and the SMS notices, shown
		/// on the UI thread. Nothing is read while the computer sleeps or has just woken up.
		/// </summary>
		private void Polling_Conn_1()
		{
			while (this.bThreadAllowed)
			{
				if (!this.bInS3S4 && !this.bInResume60Sec)
				{
					// All device reads happen on this thread, so a slow call holds back only the
					// polling, not the window.
					int iStatus = Module1.Device.GetConnectionStatus();
					string szOperator = Module1.Device.GetOperatorName();
					int iSignal = Module1.Device.GetSignalLevel();
					string szNetworkType = Module1.Device.GetNetworkType();
					bool bRoaming = Module1.Device.IsRoaming();
					uint dwUpload = Module1.Device.GetUploadBytes();
					uint dwDownload = Module1.Device.GetDownloadBytes();
					// ConnMsg shows a new message; its button asks for the SMS window, which
					// timer_SMSLaunchNew opens.
					if (Module1.CheckNewSms())
					{
						// ConnMsg.exe is started each time CheckNewSms returns true. Its path
						// comes from the program's own folder, not the working directory.
						Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConnMsg.exe"), "SMSDisplayWindow");
					}
					if (Module1.TakeOpenSmsWindowRequest())
					{
						// Only a flag is set here; timer_SMSLaunchNew_Tick opens the window on the
						// UI thread within a second.
						this.bNeedToLaunchNewSMS = true;
					}
					// BeginInvoke posts the values to the UI thread and returns without waiting,
					// so the loop keeps its pace.
					this.BeginInvoke(new PollingResult(this.ShowPolling), new object[] { iStatus, szOperator, iSignal, szNetworkType, bRoaming, dwUpload, dwDownload });
				}
				// The sleep also runs while paused, so the loop tests bThreadAllowed and the pause
				// flags about once a second.
				Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// Signature of ShowPolling. The object array in Polling_Conn_1 must match it in count,
		/// order and types, or the call fails at run time.
		/// </summary>
		private delegate void PollingResult(int iStatus, string szOperator, int iSignal, string szNetworkType, bool bRoaming, uint dwUpload, uint dwDownload);

		/// <summary>What Polling_Conn_1 read, shown on the UI thread.</summary>
		private void ShowPolling(int iStatus, string szOperator, int iSignal, string szNetworkType, bool bRoaming, uint dwUpload, uint dwDownload)
		{
			ShowNetwork(szOperator, iSignal, szNetworkType, bRoaming);
			// SetConnectStatus runs only on a change, so the starting counters are taken once per
			// connection. Because it runs before ShowBytes, the first connected poll shows 0 bytes
			// and 0 speed.
			if (iStatus != Module1.iCurrentConnectStatus)
			{
				SetConnectStatus(iStatus, dwUpload, dwDownload);
			}
			if (1 == iStatus)
			{
				ShowBytes(dwUpload, dwDownload);
			}
		}

		/// <summary>Once a second while connected: the connection's duration.</summary>
		private void Polling_Conn_Duration()
		{
			while (this.bThreadAllowed)
			{
				// Module1.iCurrentConnectStatus is written on the UI thread. Duration reads
				// therefore start on the loop pass after it becomes 1 and stop once it leaves 1.
				if (!this.bInS3S4 && 1 == Module1.iCurrentConnectStatus)
				{
					uint dwSeconds = Module1.Device.GetConnectionDuration();
					this.BeginInvoke(new DurationResult(this.ShowDuration), new object[] { dwSeconds });
				}
				Thread.Sleep(1000);
			}
		}

		private delegate void DurationResult(uint dwSeconds);

		private void ShowDuration(uint dwSeconds)
		{
			// The seconds are turned into text by Module1.FormatDuration.
			this.label_Conn_Duration.Text = Module1.FormatDuration(dwSeconds);
		}

		private void ShowNetwork(string szOperator, int iSignal, string szNetworkType, bool bRoaming)
		{
			// Six pictures for levels 0 to 5. iSignal indexes them directly, so it has to stay in
			// that range.
			Image[] signal = { this.Image_Signal_0, this.Image_Signal_1, this.Image_Signal_2, this.Image_Signal_3, this.Image_Signal_4, this.Image_Signal_5 };
			this.label_Operator_Name.Text = szOperator;
			this.label_Signal_strength.Image = signal[iSignal];
			this.label_Network_Type.Text = szNetworkType;
			// The network type and its caption hide when the type is null or empty and show
			// otherwise, even while disconnected.
			this.label_Network_Type.Visible = this.label_Network_Type_Desc.Visible = !string.IsNullOrEmpty(szNetworkType);
			this.bRoamingON = bRoaming;
			this.label_Roaming.Visible = bRoaming;
			this.bSignalInitialed = true;
		}

		/// <summary>
		/// The bytes this connection moved, from the counters at its start, and the speeds over
		/// the last second (r_out and r_in hold the previous counters).
		/// </summary>
		private void ShowBytes(uint dwUpload, uint dwDownload)
		{
			// uint subtraction wraps when unchecked, so a counter that rolls over past 4294967295
			// still gives the right difference, for example 5 - 4294967290 = 11.
			this.label_Upload_Byte.Text = Module1.FormatBytes(dwUpload - this.dwInitUploadByte);
			this.label_Download_Byte.Text = Module1.FormatBytes(dwDownload - this.dwInitDownloadByte);
			this.label_TX_Speed.Text = Module1.FormatSpeed(dwUpload - this.r_out);
			this.label_RX_Speed.Text = Module1.FormatSpeed(dwDownload - this.r_in);
			// Stored after use, so the next call measures one polling interval.
			this.r_out = dwUpload;
			this.r_in = dwDownload;
		}

		/// <summary>The 3G Wi-Fi switch asks for on or off; it then shows what the modem did.</summary>
		private void OnOffButtonSet3GWiFi(bool bSetEnabled)
		{
			// The switch is set to what Set3GWiFi returns rather than to the request, so a refused
			// change shows the old state.
			bool bOn = Module1.Set3GWiFi(bSetEnabled);
			this.m_OnOffButton.SetStatus(Module1.bSoftAPSupported, bOn);
		}

		/// <summary>Profiles, not while connected (EnableProfileBtn shows the D image then).</summary>
		private void label_Profile_Click(object sender, EventArgs e)
		{
			if (this.Image_Profile_D == this.label_Profile.Image)
			{
				return;
			}
			// Opens modal with the connected profile's name; the click is ignored in states 1 and
			// 2.
			ProfileMain wProfileMain = new ProfileMain(Module1.Device.GetConnectedProfileName());
			wProfileMain.ShowDialog(this);
		}

		private void label_WiFi_Setting_Click(object sender, EventArgs e)
		{
			// Without modem support for 3G Wi-Fi the click does nothing.
			if (Module1.bSoftAPSupported)
			{
				SoftAP wSoftAP = new SoftAP();
				wSoftAP.ShowDialog(this);
			}
		}

		/// <summary>The SMS window, through the checkBox_SMS trigger; not in the mode label_SMS_MouseDown skips.</summary>
		private void label_SMS_Click(object sender, EventArgs e)
		{
			if (2u == Module1.dwModeSelection && 0u == Module1.CdmaIsp)
			{
				return;
			}
			// Goes through checkBox_SMS, so this click and timer_SMSLaunchNew_Tick open the window
			// the same way.
			this.checkBox_SMS.Checked = true;
		}

		/// <summary>Opens the SMS window when the polling found it asked for.</summary>
		private void timer_SMSLaunchNew_Tick(object sender, EventArgs e)
		{
			if (this.bNeedToLaunchNewSMS)
			{
				// Cleared before opening, so requests made between two ticks open a single window.
				this.bNeedToLaunchNewSMS = false;
				label_SMS_Click(sender, e);
			}
		}

		/// <summary>Opens the help file; further clicks wait until the viewer has had 3 s to open.</summary>
		private void label_Help_Click(object sender, EventArgs e)
		{
			if (this.bHelpFilelaunching)
			{
				return;
			}
			// Set before Process.Start. At the default 100 ms interval, 30 ticks of
			// timer_LaunchHelpFile make the 3 s lockout.
			this.bHelpFilelaunching = true;
			this.iHelpFileCounter = 0;
			Process.Start(Module1.HelpFile);
			this.timer_LaunchHelpFile.Start();
		}

		private void timer_LaunchHelpFile_Tick(object sender, EventArgs e)
		{
			this.iHelpFileCounter++;
			// The lockout ends on the thirtieth tick, and the timer stops until the next click.
			if (this.iHelpFileCounter >= 30)
			{
				this.timer_LaunchHelpFile.Stop();
				this.bHelpFilelaunching = false;
			}
		}

		/// <summary>The system's web browser.</summary>
		private void label_Browser_Click(object sender, EventArgs e)
		{
			// about:blank is handed to the shell, which opens it in the default browser.
			Process.Start("about:blank");
		}

		/// <summary>The setting windows nothing else opens: change PIN, Wi-Fi quick setup, APN update.</summary>
		private void label_Setting_Click(object sender, EventArgs e)
		{
			// Item 1 is the quick connect entry, enabled only when the modem supports 3G Wi-Fi.
			// The menu opens under the button, at its left edge.
			this.contextMenu_Setting.Items[1].Enabled = Module1.bSoftAPSupported;
			this.contextMenu_Setting.Show(this.label_Setting, new Point(0, this.label_Setting.Height));
		}

		private void menuItem_ChangePIN_Click(object sender, EventArgs e)
		{
			// The same dialog timer_FormReady_Tick shows, here always with 1.
			SIMEnterCode wSIMEnterCode = new SIMEnterCode(1);
			wSIMEnterCode.ShowDialog(this);
		}

		private void menuItem_QuickConnect_Click(object sender, EventArgs e)
		{
			SoftAP_QuickConnect wQuickConnect = new SoftAP_QuickConnect();
			wQuickConnect.ShowDialog(this);
		}

		private void menuItem_UpdateAPN_Click(object sender, EventArgs e)
		{
			// Started from this program's folder and not waited for.
			Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateAPN.exe"));
		}

		/// <summary>
		/// The polling stops while the computer sleeps, and for timer_AfterResume60Sec's interval
		/// after it wakes up, while the modem comes back.
		/// </summary>
		private void Form1_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
		{
			// Other power modes, such as a status change, leave both flags alone.
			if (PowerModes.Suspend == e.Mode)
			{
				this.bInS3S4 = true;
			}
			else if (PowerModes.Resume == e.Mode)
			{
				this.bInS3S4 = false;
				// Polling_Conn_1 stays paused across the wake-up, while Polling_Conn_Duration
				// resumes at once.
				this.bInResume60Sec = true;
				// The interval is 120000 ms, so the pause lasts two minutes. Start on a timer that
				// is already running does not restart it.
				this.timer_AfterResume60Sec.Start();
			}
		}

		private void timer_AfterResume60Sec_Tick(object sender, EventArgs e)
		{
			// Stopped first so it acts once per resume.
			this.timer_AfterResume60Sec.Stop();
			this.bInResume60Sec = false;
		}

		/// <summary>Stops the polling threads and the timers; the connection stays as it is.</summary>
		private void Form1_Closing(object sender, CancelEventArgs e)
		{
			SystemEvents.PowerModeChanged -= new PowerModeChangedEventHandler(this.Form1_PowerModeChanged);
			// Cleared before the joins so each loop leaves at its next test. A join can wait for
			// one second of sleep plus any device call in progress.
			this.bThreadAllowed = false;
			// Both threads are created together in timer_FormReady_Tick, so testing one tells
			// whether both exist. Closing before the first read skips the joins.
			if (null != this.tPolling_Conn_1)
			{
				this.tPolling_Conn_1.Join();
				this.tPolling_Conn_Duration.Join();
			}
			this.timer_FormReady.Stop();
			this.timer_UI_Open.Stop();
			this.timer_ConnAnimation.Stop();
			this.timer_LaunchHelpFile.Stop();
			this.timer_AfterResume60Sec.Stop();
			this.timer_SMSLaunchNew.Stop();
		}
	}
}
