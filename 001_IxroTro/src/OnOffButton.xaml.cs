/*
 * Draws a two-half on/off slider whose images and caption colors depend on a brand number, and
 * whose look follows two flags: switching enabled, and state on. The constructor reads a registry
 * flag for logging, sizes the fonts for the DPI factor, puts the longer caption into a hidden
 * measuring label and loads brand images through InitAllUri. When that label's size is known, its
 * width sets the widths and margins of both halves and of the whole control. SetStatus stores new
 * flags and repaints through SetON_Button and SetOFF_Button, while mouse handlers swap normal,
 * hover and pressed images on the selected half. A click on either caption raises
 * mEV_OnOffButton_Set3GWiFi with the opposite of the stored on flag, and the control's own flags
 * change only when SetStatus is called again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace IxroTro
{
    /// <summary>
    /// OnOffButton.xaml 的互動邏輯
    /// </summary>
    public partial class OnOffButton : UserControl
    {
        /// <summary>
        /// Brand numbers that InitAllUri compares against. The values are 0, 1, 2 and 4, with no 3.
        /// A brand number that matches none of them leaves every image URI and caption brush unset.
        /// </summary>
        private const int ENUM_ALRIRIO = 0;
        private const int ENUM_GATEWAY = 1;
        private const int ENUM_CALMELIX = 2;
        private const int ENUM_FOUNDER = 4;

        private int iON_Width = 0;
        private int iOFF_Width = 0;
        /// <summary>
        /// Truncated width of the measuring label that holds the longer caption. Both halves'
        /// middle images use it, so the two halves are always the same width.
        /// </summary>
        private double iButtonWidth = 0;

        /// <summary>
        /// State as last given to the constructor or SetStatus. When the enabled flag is false, the
        /// on flag is ignored for painting: the OFF half shows its disabled images and no mouse
        /// handler reacts.
        /// </summary>
        private bool bIn_WiFi_Enabled = false;
        private bool bIn_WiFi_On = false;

        /// <summary>
        /// Brand number, set once in the constructor. It selects the image folder and the caption
        /// colors in InitAllUri.
        /// </summary>
        private int iIn_Brand = 0;

        /// <summary>
        /// Image locations for the three-piece background and for each half in each state, all set
        /// by InitAllUri. N is used for the normal look, H on mouse enter, P on left-button down,
        /// and D for the OFF half when switching is disabled.
        /// </summary>
        private Uri URI_BG_Left;
        private Uri URI_BG_Right;
        private Uri URI_BG_Middle;

        private Uri URI_ON_N_Left;
        private Uri URI_ON_N_Right;
        private Uri URI_ON_N_Middle;

        private Uri URI_ON_P_Left;
        private Uri URI_ON_P_Right;
        private Uri URI_ON_P_Middle;

        private Uri URI_ON_H_Left;
        private Uri URI_ON_H_Right;
        private Uri URI_ON_H_Middle;

        private Uri URI_OFF_N_Left;
        private Uri URI_OFF_N_Right;
        private Uri URI_OFF_N_Middle;

        private Uri URI_OFF_P_Left;
        private Uri URI_OFF_P_Right;
        private Uri URI_OFF_P_Middle;

        private Uri URI_OFF_H_Left;
        private Uri URI_OFF_H_Right;
        private Uri URI_OFF_H_Middle;

        private Uri URI_OFF_D_Left;
        private Uri URI_OFF_D_Right;
        private Uri URI_OFF_D_Middle;

        /// <summary>
        /// Caption colors. sTextON is for the caption of a shown (selected) half, sTextOFF for a
        /// hidden half, and sTextDisable for the OFF caption when switching is disabled.
        /// </summary>
        private SolidColorBrush sTextON;
        private SolidColorBrush sTextOFF;
        private SolidColorBrush sTextDisable;

        /// <summary>
        /// Top margin for both captions. The constructor lowers it when the DPI factor enlarges the
        /// font, and label_Test_OFF_SizeChanged applies it.
        /// </summary>
        double iMarginTop = 7;

        #region event
        /// <summary>
        /// Raised with the control's whole width after each size change, and with the requested new
        /// on state after a click on either caption.
        /// </summary>
        public event Event_OnOffButton_SizeChanged mEV_OnOffButton_SizeChanged;
        public event Event_OnOffButton_Set3GWiFi mEV_OnOffButton_Set3GWiFi;
        #endregion

        #region dll import
        /// <summary>
        /// Shell call used once in the constructor to fill sbCPPLogPath with the local application
        /// data folder.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [Out]System.Text.StringBuilder pszPath);


        #endregion

        /// <summary>
        /// Logging switch, set only in the constructor from the registry. writeLog does nothing
        /// while it is false.
        /// </summary>
        private bool bLog;
        /// <summary>
        /// The capacity of 260 gives the shell call room for a full path. The constructor then
        /// appends the Log subfolder, and writeLog appends the file name.
        /// </summary>
        System.Text.StringBuilder sbCPPLogPath = new StringBuilder("", 260);

        /// <summary>
        /// reg_Log holds the registry value as text.
        /// </summary>
        string reg_Log;
        string reg_Key;
        string reg_LOG_Key;

        /// <summary>
        /// szON and szOFF are the captions, bWiFi_Enabled and bWiFi_On the starting flags, and
        /// fScaleDPI the factor used to derive the font size. The order of steps matters:
        /// InitAllUri reads iIn_Brand and SetOFF_Button reads bIn_WiFi_Enabled, so both fields are
        /// set before those calls.
        /// </summary>
        public OnOffButton(int iBrand, string szON, string szOFF, bool bWiFi_Enabled, bool bWiFi_On, float fScaleDPI)
        {
            // Must run first, so that the named labels, text blocks and images exist before any of
            // them is touched.
            InitializeComponent();


            int CSIDL_LOCAL_APPDATA = 0x001c;
            // After the call the buffer holds the folder path, and the Log subfolder is appended
            // to it. The folder is not created here, so if it does not exist, each append in
            // writeLog fails and the error is swallowed.
            SHGetFolderPath(IntPtr.Zero, CSIDL_LOCAL_APPDATA, IntPtr.Zero, 0, sbCPPLogPath);
            sbCPPLogPath.Append("\\OEM\\3G Connection Manager\\Log");

            reg_LOG_Key = "Software\\OEM\\3G Connection Manager\\Log";

            #region Log
            bLog = false;
            
            // A missing key or value leaves logging off: OpenSubKey returns null for a missing
            // key, which is caught here, and a missing value reads as "". Only the exact string
            // "1" turns logging on, and only at construction.
            try
            {
                RegistryKey rk_DLL_log = Registry.CurrentUser.OpenSubKey(reg_LOG_Key, true);
                reg_Log = Convert.ToString(rk_DLL_log.GetValue("EnableLog_Dll"));
                if (reg_Log.Equals("1"))
                {
                    bLog = true;
                }
                rk_DLL_log.Close();
            }
            catch
            { 
            }
            #endregion

            // Font size starts at 12 and grows only when 12 / fScaleDPI exceeds 12. For example,
            // fScaleDPI 0.75 gives fScaleSize 16, so iSize = 12 + (16 - 12) / 2 = 14 and
            // iMarginTop = 7 - 2 = 5. With fScaleDPI of 1 or more, the defaults 12 and 7 stay. The
            // cast truncates before halving, so 12 / 0.7 ≈ 17.1 gives (17 - 12) / 2 = 2.
            int iSize = 12;

            float fScaleSize = ((float)12 / fScaleDPI);

            if (fScaleSize > 12)
            {
                iSize = 12 + ((int)fScaleSize - 12) / 2;
                iMarginTop = 7 - ((int)fScaleSize - 12) / 2;
            }

            label_Test_ON.FontSize = iSize;
            label_Test_OFF.FontSize = iSize;
            textBlock_ON.FontSize = iSize;
            textBlock_OFF.FontSize = iSize;

            // The measuring label receives the caption with more characters, so its measured width
            // is used for both halves. On equal lengths szOFF is used. Character count, not
            // rendered width, picks the text. Setting Content leads to label_Test_OFF_SizeChanged,
            // which lays out the control.
            if (szON.Length > szOFF.Length)
            {
                label_Test_OFF.Content = szON;
            }
            else
            {
                label_Test_OFF.Content = szOFF;
            }

            iIn_Brand = iBrand;

            bIn_WiFi_Enabled = bWiFi_Enabled;
            bIn_WiFi_On = bWiFi_On;

            textBlock_ON.Text = szON;
            textBlock_OFF.Text = szOFF;

            // Loads the brand's URIs and background, then shows the OFF half as selected. The ON
            // half is hidden, and the OFF half shows normal images, or disabled ones when
            // bWiFi_Enabled is false. bWiFi_On does not affect this first paint; SetStatus is the
            // shown path that selects the ON half.
            InitAllUri();
            SetON_Button(false);
            SetOFF_Button(true);
        }

        /// <summary>
        /// Appends one line to IxroTro_Log.txt in the log folder: the current local time in the
        /// current culture's default format, a dash, then the message. The file is opened and
        /// closed on every call, so no handle is held between calls, and any I/O error is
        /// swallowed.
        /// </summary>
        private void writeLog(String szLogMsg)
        {
            if (bLog)
            {
                try
                {
                    StreamWriter sw = System.IO.File.AppendText(sbCPPLogPath + "\\IxroTro_Log.txt");
                    string logLine = System.DateTime.Now.ToString();
                    sw.WriteLine(logLine + " - " + szLogMsg);
                    sw.Flush();
                    sw.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Stores both flags and repaints. Of the four flag combinations, only enabled-and-on
        /// selects the ON half; the other three select OFF. With enabled false, SetOFF_Button shows
        /// the disabled images whatever its argument. For example, SetStatus(false, true) hides the
        /// ON half and shows the OFF half with disabled images and sTextDisable.
        /// </summary>
        public void SetStatus(bool bWiFi_Enabled, bool bWiFi_On)
        {
            bIn_WiFi_Enabled = bWiFi_Enabled;
            bIn_WiFi_On = bWiFi_On;

            if (bIn_WiFi_Enabled)
            {
                if (bIn_WiFi_On)
                {
                    SetON_Button(true);
                    SetOFF_Button(false);
                }
                else
                {
                    SetON_Button(false);
                    SetOFF_Button(true);
                }
            }
            else
            {
                SetON_Button(false);
                SetOFF_Button(true);
            }
        }

        /// <summary>
        /// Reports ActualWidth truncated to int. It also fires after label_Test_OFF_SizeChanged
        /// sets this.Width and layout applies it.
        /// </summary>
        private void UserControl_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            UserControl myUserControl = (UserControl)sender;

            if (mEV_OnOffButton_SizeChanged != null)
            {
                mEV_OnOffButton_SizeChanged((int)myUserControl.ActualWidth);
            }
        }

        /// <summary>
        /// Keeps iON_Width current whenever the ON measuring label is resized.
        /// </summary>
        private void label_Test_ON_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            Label label = (Label)sender;
            iON_Width = (int)label.ActualWidth;
        }

        /// <summary>
        /// Runs when the measuring label's size changes, which first happens once its caption is
        /// set and laid out. It rebuilds the whole horizontal layout from that width w: a 3-unit
        /// left edge, the ON half of width w + 10, a 6-unit gap, the OFF half of width w + 10, and
        /// a 3-unit right edge.
        /// </summary>
        private void label_Test_OFF_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            Label label = (Label)sender;
            writeLog("[OnOffButton] label_Test_OFF_SizeChanged(), label_Test_OFF Content is " + label.Content);

            iON_Width = (int)label_Test_ON.ActualWidth;
            int iLabelWidth = (int)label.ActualWidth;

            // The measured width is truncated to whole units before use, so 57.6 becomes 57.
            iButtonWidth = (double)iLabelWidth;

            writeLog("[OnOffButton] label_Test_OFF_SizeChanged(), iButtonWidth is " + iButtonWidth.ToString());
            #region Align Slider UI component
            // Example with a measured width of 40: each middle image is 40 wide and each caption
            // 50. The ON caption sits 3 from the left, the OFF caption and panel sit 3 + 40 + 10 +
            // 6 = 59 from the left, and the control is 3 + 50 + 6 + 50 + 3 = 112 wide.
            image_ON_Middle.Width = iButtonWidth;
            textBlock_ON.Width = iButtonWidth + 10;
            textBlock_ON.Margin = new Thickness(3, iMarginTop, 0, 0);

            image_OFF_Middle.Width = iButtonWidth;
            textBlock_OFF.Width = iButtonWidth + 10;
            textBlock_OFF.Margin = new Thickness(3 + iButtonWidth + 10 + 6, iMarginTop, 0, 0);

            // The OFF image panel gets the same left offset as its caption, so the two line up.
            // Its top margin is a fixed 3 rather than iMarginTop.
            stackPanel_OFF.Margin = new Thickness(3 + iButtonWidth + 10 + 6, 3, 0, 0);

            // Setting Width here resizes the control, which leads to UserControl_SizeChanged
            // reporting the new width.
            this.Width = 3 + iButtonWidth + 10 + 6 + iButtonWidth + 10 + 3;

            // The background middle piece is 10 units narrower than the whole control, 102 in the
            // example above.
            image_BG_Middle.Width = 3 + iButtonWidth + 10 + 6 + iButtonWidth + 10 + 3 - 10;
            #endregion

            writeLog("[OnOffButton] label_Test_OFF_SizeChanged() END");
        }

        /// <summary>
        /// Picks one set of 24 image URIs and three caption brushes by brand, then loads only the
        /// three background pieces. State images are loaded later, each time a state is painted.
        /// Call it after iIn_Brand is set and before SetON_Button or SetOFF_Button, which read
        /// these fields.
        /// </summary>
        private void InitAllUri()
        {
            if (iIn_Brand == ENUM_ALRIRIO)
            {
                #region URI
                // Brand 0 is the only branch with separate ON and OFF image files for each state.
                URI_BG_Left = new Uri("ResourceFiles\\Alririo\\SliderBG_alririo_left.png", UriKind.Relative);
                URI_BG_Right = new Uri("ResourceFiles\\Alririo\\SliderBG_alririo_right.png", UriKind.Relative);
                URI_BG_Middle = new Uri("ResourceFiles\\Alririo\\SliderBG_alririo_middle.png", UriKind.Relative);

                URI_ON_N_Left = new Uri("ResourceFiles\\Alririo\\SliderOn_alririo_N_left.png", UriKind.Relative);
                URI_ON_N_Right = new Uri("ResourceFiles\\Alririo\\SliderOn_alririo_N_right.png", UriKind.Relative);
                URI_ON_N_Middle = new Uri("ResourceFiles\\Alririo\\SliderOn_alririo_N_middle.png", UriKind.Relative);

                URI_ON_P_Left = new Uri("ResourceFiles\\Alririo\\SliderOn_alririo_P_left.png", UriKind.Relative);
                URI_ON_P_Right = new Uri("ResourceFiles\\Alririo\\SliderOn_alririo_P_right.png", UriKind.Relative);
                URI_ON_P_Middle = new Uri("ResourceFiles\\Alririo\\SliderOn_alririo_P_middle.png", UriKind.Relative);

                URI_ON_H_Left = new Uri("ResourceFiles\\Alririo\\SliderOn_alririo_H_left.png", UriKind.Relative);
                URI_ON_H_Right = new Uri("ResourceFiles\\Alririo\\SliderOn_alririo_H_right.png", UriKind.Relative);
                URI_ON_H_Middle = new Uri("ResourceFiles\\Alririo\\SliderOn_alririo_H_middle.png", UriKind.Relative);

                URI_OFF_N_Left = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_N_left.png", UriKind.Relative);
                URI_OFF_N_Right = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_N_right.png", UriKind.Relative);
                URI_OFF_N_Middle = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_N_middle.png", UriKind.Relative);

                URI_OFF_P_Left = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_P_left.png", UriKind.Relative);
                URI_OFF_P_Right = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_P_right.png", UriKind.Relative);
                URI_OFF_P_Middle = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_P_middle.png", UriKind.Relative);

                URI_OFF_H_Left = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_H_left.png", UriKind.Relative);
                URI_OFF_H_Right = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_H_right.png", UriKind.Relative);
                URI_OFF_H_Middle = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_H_middle.png", UriKind.Relative);

                URI_OFF_D_Left = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_D_left.png", UriKind.Relative);
                URI_OFF_D_Right = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_D_right.png", UriKind.Relative);
                URI_OFF_D_Middle = new Uri("ResourceFiles\\Alririo\\SliderOff_alririo_D_middle.png", UriKind.Relative);
                #endregion

                #region Color
                // Brand 0 uses white for a selected caption, grey 188 for an unselected one, and a
                // darker grey 153 when disabled.
                sTextON = new SolidColorBrush(Colors.White);
                sTextOFF = new SolidColorBrush(Color.FromRgb(188, 188, 188));
                sTextDisable = new SolidColorBrush(Color.FromRgb(153, 153, 153));
                #endregion
            }
            else if (iIn_Brand == ENUM_GATEWAY)
            {
                #region URI
                // Brands 1, 2 and 4 point the ON and OFF fields for each state at the same files
                // in their folder. Both halves therefore look alike, and only caption color and
                // panel visibility tell them apart.
                URI_BG_Left = new Uri("ResourceFiles\\Gateway\\SliderBG_alririo_left.png", UriKind.Relative);
                URI_BG_Right = new Uri("ResourceFiles\\Gateway\\SliderBG_alririo_right.png", UriKind.Relative);
                URI_BG_Middle = new Uri("ResourceFiles\\Gateway\\SliderBG_alririo_middle.png", UriKind.Relative);

                URI_ON_N_Left = new Uri("ResourceFiles\\Gateway\\Slider_N_left.png", UriKind.Relative);
                URI_ON_N_Right = new Uri("ResourceFiles\\Gateway\\Slider_N_right.png", UriKind.Relative);
                URI_ON_N_Middle = new Uri("ResourceFiles\\Gateway\\Slider_N_middle.png", UriKind.Relative);

                URI_ON_P_Left = new Uri("ResourceFiles\\Gateway\\Slider_P_left.png", UriKind.Relative);
                URI_ON_P_Right = new Uri("ResourceFiles\\Gateway\\Slider_P_right.png", UriKind.Relative);
                URI_ON_P_Middle = new Uri("ResourceFiles\\Gateway\\Slider_P_middle.png", UriKind.Relative);

                URI_ON_H_Left = new Uri("ResourceFiles\\Gateway\\Slider_H_left.png", UriKind.Relative);
                URI_ON_H_Right = new Uri("ResourceFiles\\Gateway\\Slider_H_right.png", UriKind.Relative);
                URI_ON_H_Middle = new Uri("ResourceFiles\\Gateway\\Slider_H_middle.png", UriKind.Relative);

                URI_OFF_N_Left = new Uri("ResourceFiles\\Gateway\\Slider_N_left.png", UriKind.Relative);
                URI_OFF_N_Right = new Uri("ResourceFiles\\Gateway\\Slider_N_right.png", UriKind.Relative);
                URI_OFF_N_Middle = new Uri("ResourceFiles\\Gateway\\Slider_N_middle.png", UriKind.Relative);

                URI_OFF_P_Left = new Uri("ResourceFiles\\Gateway\\Slider_P_left.png", UriKind.Relative);
                URI_OFF_P_Right = new Uri("ResourceFiles\\Gateway\\Slider_P_right.png", UriKind.Relative);
                URI_OFF_P_Middle = new Uri("ResourceFiles\\Gateway\\Slider_P_middle.png", UriKind.Relative);

                URI_OFF_H_Left = new Uri("ResourceFiles\\Gateway\\Slider_H_left.png", UriKind.Relative);
                URI_OFF_H_Right = new Uri("ResourceFiles\\Gateway\\Slider_H_right.png", UriKind.Relative);
                URI_OFF_H_Middle = new Uri("ResourceFiles\\Gateway\\Slider_H_middle.png", UriKind.Relative);

                URI_OFF_D_Left = new Uri("ResourceFiles\\Gateway\\Slider_D_left.png", UriKind.Relative);
                URI_OFF_D_Right = new Uri("ResourceFiles\\Gateway\\Slider_D_right.png", UriKind.Relative);
                URI_OFF_D_Middle = new Uri("ResourceFiles\\Gateway\\Slider_D_middle.png", UriKind.Relative);
                #endregion

                #region Color
                // Brand 1 uses black for a selected caption; its other two brushes match brand 0.
                sTextON = new SolidColorBrush(Colors.Black);
                sTextOFF = new SolidColorBrush(Color.FromRgb(188, 188, 188));
                sTextDisable = new SolidColorBrush(Color.FromRgb(153, 153, 153));
                #endregion
            }
            else if (iIn_Brand == ENUM_CALMELIX)
            {
                #region URI
                URI_BG_Left = new Uri("ResourceFiles\\PB\\SliderBG_alririo_left.png", UriKind.Relative);
                URI_BG_Right = new Uri("ResourceFiles\\PB\\SliderBG_alririo_right.png", UriKind.Relative);
                URI_BG_Middle = new Uri("ResourceFiles\\PB\\SliderBG_alririo_middle.png", UriKind.Relative);

                URI_ON_N_Left = new Uri("ResourceFiles\\PB\\Slider_N_left.png", UriKind.Relative);
                URI_ON_N_Right = new Uri("ResourceFiles\\PB\\Slider_N_right.png", UriKind.Relative);
                URI_ON_N_Middle = new Uri("ResourceFiles\\PB\\Slider_N_middle.png", UriKind.Relative);

                URI_ON_P_Left = new Uri("ResourceFiles\\PB\\Slider_P_left.png", UriKind.Relative);
                URI_ON_P_Right = new Uri("ResourceFiles\\PB\\Slider_P_right.png", UriKind.Relative);
                URI_ON_P_Middle = new Uri("ResourceFiles\\PB\\Slider_P_middle.png", UriKind.Relative);

                URI_ON_H_Left = new Uri("ResourceFiles\\PB\\Slider_H_left.png", UriKind.Relative);
                URI_ON_H_Right = new Uri("ResourceFiles\\PB\\Slider_H_right.png", UriKind.Relative);
                URI_ON_H_Middle = new Uri("ResourceFiles\\PB\\Slider_H_middle.png", UriKind.Relative);

                URI_OFF_N_Left = new Uri("ResourceFiles\\PB\\Slider_N_left.png", UriKind.Relative);
                URI_OFF_N_Right = new Uri("ResourceFiles\\PB\\Slider_N_right.png", UriKind.Relative);
                URI_OFF_N_Middle = new Uri("ResourceFiles\\PB\\Slider_N_middle.png", UriKind.Relative);

                URI_OFF_P_Left = new Uri("ResourceFiles\\PB\\Slider_P_left.png", UriKind.Relative);
                URI_OFF_P_Right = new Uri("ResourceFiles\\PB\\Slider_P_right.png", UriKind.Relative);
                URI_OFF_P_Middle = new Uri("ResourceFiles\\PB\\Slider_P_middle.png", UriKind.Relative);

                URI_OFF_H_Left = new Uri("ResourceFiles\\PB\\Slider_H_left.png", UriKind.Relative);
                URI_OFF_H_Right = new Uri("ResourceFiles\\PB\\Slider_H_right.png", UriKind.Relative);
                URI_OFF_H_Middle = new Uri("ResourceFiles\\PB\\Slider_H_middle.png", UriKind.Relative);

                URI_OFF_D_Left = new Uri("ResourceFiles\\PB\\Slider_D_left.png", UriKind.Relative);
                URI_OFF_D_Right = new Uri("ResourceFiles\\PB\\Slider_D_right.png", UriKind.Relative);
                URI_OFF_D_Middle = new Uri("ResourceFiles\\PB\\Slider_D_middle.png", UriKind.Relative);
                #endregion

                #region Color
                // Brand 2 uses white for both selected and unselected captions, so only a disabled
                // caption differs in color.
                sTextON = new SolidColorBrush(Colors.White);
                sTextOFF = new SolidColorBrush(Colors.White);
                sTextDisable = new SolidColorBrush(Color.FromRgb(153, 153, 153));
                #endregion
            }
            else if (iIn_Brand == ENUM_FOUNDER)
            {
                #region URI
                URI_BG_Left = new Uri("ResourceFiles\\Founder\\SliderBG_alririo_left.png", UriKind.Relative);
                URI_BG_Right = new Uri("ResourceFiles\\Founder\\SliderBG_alririo_right.png", UriKind.Relative);
                URI_BG_Middle = new Uri("ResourceFiles\\Founder\\SliderBG_alririo_middle.png", UriKind.Relative);

                URI_ON_N_Left = new Uri("ResourceFiles\\Founder\\Slider_N_left.png", UriKind.Relative);
                URI_ON_N_Right = new Uri("ResourceFiles\\Founder\\Slider_N_right.png", UriKind.Relative);
                URI_ON_N_Middle = new Uri("ResourceFiles\\Founder\\Slider_N_middle.png", UriKind.Relative);

                URI_ON_P_Left = new Uri("ResourceFiles\\Founder\\Slider_P_left.png", UriKind.Relative);
                URI_ON_P_Right = new Uri("ResourceFiles\\Founder\\Slider_P_right.png", UriKind.Relative);
                URI_ON_P_Middle = new Uri("ResourceFiles\\Founder\\Slider_P_middle.png", UriKind.Relative);

                URI_ON_H_Left = new Uri("ResourceFiles\\Founder\\Slider_H_left.png", UriKind.Relative);
                URI_ON_H_Right = new Uri("ResourceFiles\\Founder\\Slider_H_right.png", UriKind.Relative);
                URI_ON_H_Middle = new Uri("ResourceFiles\\Founder\\Slider_H_middle.png", UriKind.Relative);

                URI_OFF_N_Left = new Uri("ResourceFiles\\Founder\\Slider_N_left.png", UriKind.Relative);
                URI_OFF_N_Right = new Uri("ResourceFiles\\Founder\\Slider_N_right.png", UriKind.Relative);
                URI_OFF_N_Middle = new Uri("ResourceFiles\\Founder\\Slider_N_middle.png", UriKind.Relative);

                URI_OFF_P_Left = new Uri("ResourceFiles\\Founder\\Slider_P_left.png", UriKind.Relative);
                URI_OFF_P_Right = new Uri("ResourceFiles\\Founder\\Slider_P_right.png", UriKind.Relative);
                URI_OFF_P_Middle = new Uri("ResourceFiles\\Founder\\Slider_P_middle.png", UriKind.Relative);

                URI_OFF_H_Left = new Uri("ResourceFiles\\Founder\\Slider_H_left.png", UriKind.Relative);
                URI_OFF_H_Right = new Uri("ResourceFiles\\Founder\\Slider_H_right.png", UriKind.Relative);
                URI_OFF_H_Middle = new Uri("ResourceFiles\\Founder\\Slider_H_middle.png", UriKind.Relative);

                URI_OFF_D_Left = new Uri("ResourceFiles\\Founder\\Slider_D_left.png", UriKind.Relative);
                URI_OFF_D_Right = new Uri("ResourceFiles\\Founder\\Slider_D_right.png", UriKind.Relative);
                URI_OFF_D_Middle = new Uri("ResourceFiles\\Founder\\Slider_D_middle.png", UriKind.Relative);
                #endregion

                #region Color
                // Brand 4 uses the same three colors as brand 1.
                sTextON = new SolidColorBrush(Colors.Black);
                sTextOFF = new SolidColorBrush(Color.FromRgb(188, 188, 188));
                sTextDisable = new SolidColorBrush(Color.FromRgb(153, 153, 153));
                #endregion
            }

            // Each BitmapImage is built between BeginInit and EndInit, so the URI is set before
            // loading starts. A new object is created on every paint rather than shared.
            BitmapImage BG_Left = new BitmapImage();
            BG_Left.BeginInit();
            BG_Left.UriSource = URI_BG_Left;
            BG_Left.EndInit();
            image_BG_Left.Source = BG_Left;

            BitmapImage BG_Right = new BitmapImage();
            BG_Right.BeginInit();
            BG_Right.UriSource = URI_BG_Right;
            BG_Right.EndInit();
            image_BG_Right.Source = BG_Right;

            BitmapImage BG_Middle = new BitmapImage();
            BG_Middle.BeginInit();
            BG_Middle.UriSource = URI_BG_Middle;
            BG_Middle.EndInit();
            image_BG_Middle.Source = BG_Middle;
        }

        /// <summary>
        /// With true, shows the ON panel with normal images and the selected caption color. With
        /// false, hides the panel and colors the ON caption as unselected. Hidden, unlike
        /// Collapsed, keeps the panel's space, so the layout from label_Test_OFF_SizeChanged does
        /// not shift.
        /// </summary>
        private void SetON_Button(bool bEnabled)
        {
            if (bEnabled)
            {
                stackPanel_ON.Visibility = Visibility.Visible;
                // normal
                BitmapImage ON_N_Left = new BitmapImage();
                ON_N_Left.BeginInit();
                ON_N_Left.UriSource = URI_ON_N_Left;
                ON_N_Left.EndInit();
                image_ON_Left.Source = ON_N_Left;

                BitmapImage ON_N_Right = new BitmapImage();
                ON_N_Right.BeginInit();
                ON_N_Right.UriSource = URI_ON_N_Right;
                ON_N_Right.EndInit();
                image_ON_Right.Source = ON_N_Right;

                BitmapImage ON_N_Middle = new BitmapImage();
                ON_N_Middle.BeginInit();
                ON_N_Middle.UriSource = URI_ON_N_Middle;
                ON_N_Middle.EndInit();
                image_ON_Middle.Source = ON_N_Middle;

                textBlock_ON.Foreground = sTextON;
            }
            else
            {
                stackPanel_ON.Visibility = Visibility.Hidden;
                textBlock_ON.Foreground = sTextOFF;
            }
        }

        /// <summary>
        /// The enabled flag is checked first. When switching is disabled, the OFF panel is always
        /// shown with disabled images and grey text, and bEnabled is ignored. When enabled, it
        /// mirrors SetON_Button for the OFF half, using sTextON for a selected OFF caption.
        /// </summary>
        private void SetOFF_Button(bool bEnabled)
        {
            if (bIn_WiFi_Enabled)
            {
                if (bEnabled)
                {
                    stackPanel_OFF.Visibility = Visibility.Visible;
                    // normal
                    BitmapImage OFF_N_Left = new BitmapImage();
                    OFF_N_Left.BeginInit();
                    OFF_N_Left.UriSource = URI_OFF_N_Left;
                    OFF_N_Left.EndInit();
                    image_OFF_Left.Source = OFF_N_Left;

                    BitmapImage OFF_N_Right = new BitmapImage();
                    OFF_N_Right.BeginInit();
                    OFF_N_Right.UriSource = URI_OFF_N_Right;
                    OFF_N_Right.EndInit();
                    image_OFF_Right.Source = OFF_N_Right;

                    BitmapImage OFF_N_Middle = new BitmapImage();
                    OFF_N_Middle.BeginInit();
                    OFF_N_Middle.UriSource = URI_OFF_N_Middle;
                    OFF_N_Middle.EndInit();
                    image_OFF_Middle.Source = OFF_N_Middle;

                    textBlock_OFF.Foreground = sTextON;
                }
                else
                {
                    stackPanel_OFF.Visibility = Visibility.Hidden;
                    textBlock_OFF.Foreground = sTextOFF;
                }
            }
            else
            {
                stackPanel_OFF.Visibility = Visibility.Visible;
                // Disable
                BitmapImage OFF_D_Left = new BitmapImage();
                OFF_D_Left.BeginInit();
                OFF_D_Left.UriSource = URI_OFF_D_Left;
                OFF_D_Left.EndInit();
                image_OFF_Left.Source = OFF_D_Left;

                BitmapImage OFF_D_Right = new BitmapImage();
                OFF_D_Right.BeginInit();
                OFF_D_Right.UriSource = URI_OFF_D_Right;
                OFF_D_Right.EndInit();
                image_OFF_Right.Source = OFF_D_Right;

                BitmapImage OFF_D_Middle = new BitmapImage();
                OFF_D_Middle.BeginInit();
                OFF_D_Middle.UriSource = URI_OFF_D_Middle;
                OFF_D_Middle.EndInit();
                image_OFF_Middle.Source = OFF_D_Middle;

                textBlock_OFF.Foreground = sTextDisable;
            }
        }

        #region event handler
        /// <summary>
        /// Swaps in hover images on the ON half only when switching is enabled and the state is on,
        /// that is, when that half is the shown, selected one. Otherwise the ON panel is hidden and
        /// nothing changes.
        /// </summary>
        private void textBlock_ON_MouseEnter(object sender, MouseEventArgs e)
        {
            if (bIn_WiFi_Enabled)
            {
                if (bIn_WiFi_On)
                {
                    BitmapImage ON_H_Left = new BitmapImage();
                    ON_H_Left.BeginInit();
                    ON_H_Left.UriSource = URI_ON_H_Left;
                    ON_H_Left.EndInit();
                    image_ON_Left.Source = ON_H_Left;

                    BitmapImage ON_H_Right = new BitmapImage();
                    ON_H_Right.BeginInit();
                    ON_H_Right.UriSource = URI_ON_H_Right;
                    ON_H_Right.EndInit();
                    image_ON_Right.Source = ON_H_Right;

                    BitmapImage ON_H_Middle = new BitmapImage();
                    ON_H_Middle.BeginInit();
                    ON_H_Middle.UriSource = URI_ON_H_Middle;
                    ON_H_Middle.EndInit();
                    image_ON_Middle.Source = ON_H_Middle;
                }
            }
        }

        /// <summary>
        /// Restores the normal ON images under the same condition as the enter handler, undoing a
        /// hover or pressed look.
        /// </summary>
        private void textBlock_ON_MouseLeave(object sender, MouseEventArgs e)
        {
            if (bIn_WiFi_Enabled)
            {
                if (bIn_WiFi_On)
                {
                    BitmapImage ON_N_Left = new BitmapImage();
                    ON_N_Left.BeginInit();
                    ON_N_Left.UriSource = URI_ON_N_Left;
                    ON_N_Left.EndInit();
                    image_ON_Left.Source = ON_N_Left;

                    BitmapImage ON_N_Right = new BitmapImage();
                    ON_N_Right.BeginInit();
                    ON_N_Right.UriSource = URI_ON_N_Right;
                    ON_N_Right.EndInit();
                    image_ON_Right.Source = ON_N_Right;

                    BitmapImage ON_N_Middle = new BitmapImage();
                    ON_N_Middle.BeginInit();
                    ON_N_Middle.UriSource = URI_ON_N_Middle;
                    ON_N_Middle.EndInit();
                    image_ON_Middle.Source = ON_N_Middle;
                }
            }
        }

        /// <summary>
        /// Shows pressed images on the ON half. The button-up handler does not restore them, so
        /// they stay until the mouse leaves or SetStatus repaints.
        /// </summary>
        private void textBlock_ON_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (bIn_WiFi_Enabled)
            {
                if (bIn_WiFi_On)
                {
                    BitmapImage ON_P_Left = new BitmapImage();
                    ON_P_Left.BeginInit();
                    ON_P_Left.UriSource = URI_ON_P_Left;
                    ON_P_Left.EndInit();
                    image_ON_Left.Source = ON_P_Left;

                    BitmapImage ON_P_Right = new BitmapImage();
                    ON_P_Right.BeginInit();
                    ON_P_Right.UriSource = URI_ON_P_Right;
                    ON_P_Right.EndInit();
                    image_ON_Right.Source = ON_P_Right;

                    BitmapImage ON_P_Middle = new BitmapImage();
                    ON_P_Middle.BeginInit();
                    ON_P_Middle.UriSource = URI_ON_P_Middle;
                    ON_P_Middle.EndInit();
                    image_ON_Middle.Source = ON_P_Middle;
                }
            }
        }

        /// <summary>
        /// A click on the ON caption requests the opposite of the stored state: false when on, true
        /// when off. It changes neither bIn_WiFi_On nor the images, so the view flips only when
        /// SetStatus is called afterwards. Nothing is raised when switching is disabled or no
        /// handler is attached.
        /// </summary>
        private void textBlock_ON_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (bIn_WiFi_Enabled)
            {
                if (bIn_WiFi_On)
                {
                    if (mEV_OnOffButton_Set3GWiFi != null)
                    {
                        mEV_OnOffButton_Set3GWiFi(false);
                    }
                }
                else
                {
                    if (mEV_OnOffButton_Set3GWiFi != null)
                    {
                        mEV_OnOffButton_Set3GWiFi(true);
                    }
                }
            }
        }

        /// <summary>
        /// Hover images for the OFF half, applied only when enabled and off, so the disabled images
        /// painted by SetOFF_Button are never replaced.
        /// </summary>
        private void textBlock_OFF_MouseEnter(object sender, MouseEventArgs e)
        {
            if (bIn_WiFi_Enabled)
            {
                if (!bIn_WiFi_On)
                {
                    BitmapImage OFF_H_Left = new BitmapImage();
                    OFF_H_Left.BeginInit();
                    OFF_H_Left.UriSource = URI_OFF_H_Left;
                    OFF_H_Left.EndInit();
                    image_OFF_Left.Source = OFF_H_Left;
                    BitmapImage OFF_H_Right = new BitmapImage();
                    OFF_H_Right.BeginInit();
                    OFF_H_Right.UriSource = URI_OFF_H_Right;
                    OFF_H_Right.EndInit();
                    image_OFF_Right.Source = OFF_H_Right;

                    BitmapImage OFF_H_Middle = new BitmapImage();
                    OFF_H_Middle.BeginInit();
                    OFF_H_Middle.UriSource = URI_OFF_H_Middle;
                    OFF_H_Middle.EndInit();
                    image_OFF_Middle.Source = OFF_H_Middle;
                }
            }
        }

        /// <summary>
        /// Restores the normal OFF images under the same enabled-and-off condition, clearing a
        /// hover or pressed look.
        /// </summary>
        private void textBlock_OFF_MouseLeave(object sender, MouseEventArgs e)
        {
            if (bIn_WiFi_Enabled)
            {
                if (!bIn_WiFi_On)
                {
                    BitmapImage OFF_N_Left = new BitmapImage();
                    OFF_N_Left.BeginInit();
                    OFF_N_Left.UriSource = URI_OFF_N_Left;
                    OFF_N_Left.EndInit();
                    image_OFF_Left.Source = OFF_N_Left;
                    BitmapImage OFF_N_Right = new BitmapImage();
                    OFF_N_Right.BeginInit();
                    OFF_N_Right.UriSource = URI_OFF_N_Right;
                    OFF_N_Right.EndInit();
                    image_OFF_Right.Source = OFF_N_Right;

                    BitmapImage OFF_N_Middle = new BitmapImage();
                    OFF_N_Middle.BeginInit();
                    OFF_N_Middle.UriSource = URI_OFF_N_Middle;
                    OFF_N_Middle.EndInit();
                    image_OFF_Middle.Source = OFF_N_Middle;
                }
            }
        }

        /// <summary>
        /// Pressed images for the OFF half, under the same enabled-and-off condition. They stay
        /// until the mouse leaves or SetStatus repaints.
        /// </summary>
        private void textBlock_OFF_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (bIn_WiFi_Enabled)
            {
                if (!bIn_WiFi_On)
                {
                    BitmapImage OFF_P_Left = new BitmapImage();
                    OFF_P_Left.BeginInit();
                    OFF_P_Left.UriSource = URI_OFF_P_Left;
                    OFF_P_Left.EndInit();
                    image_OFF_Left.Source = OFF_P_Left;
                    BitmapImage OFF_P_Right = new BitmapImage();
                    OFF_P_Right.BeginInit();
                    OFF_P_Right.UriSource = URI_OFF_P_Right;
                    OFF_P_Right.EndInit();
                    image_OFF_Right.Source = OFF_P_Right;

                    BitmapImage OFF_P_Middle = new BitmapImage();
                    OFF_P_Middle.BeginInit();
                    OFF_P_Middle.UriSource = URI_OFF_P_Middle;
                    OFF_P_Middle.EndInit();
                    image_OFF_Middle.Source = OFF_P_Middle;
                }
            }
        }

        /// <summary>
        /// Same request as the ON caption's button-up handler, so either caption acts as one
        /// toggle. For example, with the state on, clicking the OFF caption raises the event with
        /// false. Nothing is raised when switching is disabled or no handler is attached.
        /// </summary>
        private void textBlock_OFF_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            if (bIn_WiFi_Enabled)
            {
                if (bIn_WiFi_On)
                {
                    if (mEV_OnOffButton_Set3GWiFi != null)
                    {
                        mEV_OnOffButton_Set3GWiFi(false);
                    }
                }
                else
                {
                    if (mEV_OnOffButton_Set3GWiFi != null)
                    {
                        mEV_OnOffButton_Set3GWiFi(true);
                    }
                }
            }
        }
        #endregion
    }
}
