/*
 * Runs an SMS text box with a placeholder, an emoticon button, a send button and a character
 * counter. The placeholder fills the box whenever it is empty and unfocused, and GetUserInput and
 * InsertEmotionText treat it as no text. With system type 2 the box caps input at 160 characters
 * and counts the remainder itself. With any other type each edit raises the count event, and the
 * host is expected to answer through SetCountLetter with the counter text and the length limit.
 * The brand picks the button icons, mouse handlers swap hover and pressed images, and releasing a
 * button raises its event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace IxroTro
{
    public partial class SMSLB_InputBox : UserControl
    {
        public event Event_SMSLB_InputBox_OpenIconPanel mEV_SMSLB_InputBox_OpenIconPanel;
        public event Event_SMSLB_InputBox_SendSMS mEV_SMSLB_InputBox_SendSMS;
        public event Event_SMSLB_InputBox_CountLetter mEV_SMSLB_InputBox_CountLetter;

        /// <summary>
        /// Placeholder text; any box text equal to it is taken as empty, even if the user typed
        /// exactly that.
        /// </summary>
        private string szDefaultTypeText;
        /// <summary>
        /// Only the value 2 is tested; every other system type goes through the count event.
        /// </summary>
        private int _MODE_SELECT_GSM = 1;
        private int _MODE_SELECT_CDMA2000 = 2;
        private int iIn_SystemType;

        private int ENUM_GATEWAY = 1;
        private int ENUM_CALMELIX = 2;
        private int ENUM_FOUNDER = 4;

        private Uri URI_SendSMS;
        private Uri URI_Emotion;

        public SMSLB_InputBox(int iBrand, string DefaultTypeText, string DefaultIconText, string DefaultSendText, int iSystemType)
        {
            InitializeComponent();
            this.image_EmotionBG.ToolTip = DefaultIconText;
            this.image_SMS_BG.ToolTip = DefaultSendText;
            szDefaultTypeText = DefaultTypeText;
            textBox_SMS.Text = szDefaultTypeText;
            iIn_SystemType = iSystemType;
            if (_MODE_SELECT_CDMA2000 == iIn_SystemType)
            {
                // Other system types keep the TextBox default MaxLength of 0 until the host calls
                // SetCountLetter.
                textBox_SMS.MaxLength = 160;
            }
            // Brand values 1, 2 and 4 choose their own icon folders. Any other value uses the
            // Alririo icons.
            if (ENUM_GATEWAY == iBrand)
            {
                URI_SendSMS = new Uri("ResourceFiles\\Gateway\\SMSButton_Icon03.png", UriKind.Relative);
                URI_Emotion = new Uri("ResourceFiles\\Gateway\\SMSButton_Icon02.png", UriKind.Relative);
            }
            else if (ENUM_CALMELIX == iBrand)
            {
                URI_SendSMS = new Uri("ResourceFiles\\PB\\SMSButton_Icon03.png", UriKind.Relative);
                URI_Emotion = new Uri("ResourceFiles\\PB\\SMSButton_Icon02.png", UriKind.Relative);
            }
            else if (ENUM_FOUNDER == iBrand)
            {
                URI_SendSMS = new Uri("ResourceFiles\\Founder\\SMSButton_Icon03.png", UriKind.Relative);
                URI_Emotion = new Uri("ResourceFiles\\Founder\\SMSButton_Icon02.png", UriKind.Relative);
            }
            else
            {
                URI_SendSMS = new Uri("ResourceFiles\\Alririo\\SMSButton_Icon03.png", UriKind.Relative);
                URI_Emotion = new Uri("ResourceFiles\\Alririo\\SMSButton_Icon02.png", UriKind.Relative);
            }

            BitmapImage MyBitmapImage_Emotion = new BitmapImage();
            // UriSource has to be set between BeginInit and EndInit for the image to load from it.
            MyBitmapImage_Emotion.BeginInit();
            MyBitmapImage_Emotion.UriSource = URI_Emotion;
            MyBitmapImage_Emotion.EndInit();

            this.image_EmotionBG.Source = MyBitmapImage_Emotion;

            BitmapImage MyBitmapImage_SendSMS = new BitmapImage();
            MyBitmapImage_SendSMS.BeginInit();
            MyBitmapImage_SendSMS.UriSource = URI_SendSMS;
            MyBitmapImage_SendSMS.EndInit();
            this.image_SMS_BG.Source = MyBitmapImage_SendSMS;
        }

        public void InsertEmotionText(string szEmotion)
        {
            // Clearing the placeholder first keeps it out of the message and out of the length
            // check below.
            if (textBox_SMS.Text.Equals(szDefaultTypeText))
            {
                textBox_SMS.Text = "";
            }
            int iOldCharCount = textBox_SMS.Text.Length;
            int iMaxCount = textBox_SMS.MaxLength;
            // The emoticon goes in whole or not at all. With MaxLength 160 and 158 characters
            // typed, a 3-character emoticon is dropped. MaxLength 0 (before any SetCountLetter in
            // GSM mode) sets no limit.
            if (0 == iMaxCount || szEmotion.Length + iOldCharCount <= iMaxCount)
            {
                int iCursorIndex = textBox_SMS.SelectionStart;
                string szOld = textBox_SMS.Text;
                // Inserts at the caret and then sets the caret after the emoticon explicitly. With
                // "hi there", caret 2 and ":)", the text becomes "hi:) there" and the caret 4.
                textBox_SMS.Text = szOld.Insert(iCursorIndex, szEmotion);
                textBox_SMS.SelectionStart = iCursorIndex + szEmotion.Length;
            }
        }

        public void ClearText()
        {
            // Putting the placeholder back also raises TextChanged, which resets the counter to
            // "160/1".
            this.textBox_SMS.Text = szDefaultTypeText;
        }

        public string GetUserInput()
        {
            // The send handler relies on this to pass an empty string instead of the placeholder.
            if (this.textBox_SMS.Text.Equals(szDefaultTypeText))
            {
                return "";
            }
            return this.textBox_SMS.Text;
        }

        private void image_EmotionBG_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover, press and release swap this overlay image among the H, N and P files; the
            // brand icon set in the constructor stays underneath.
            BitmapImage MyBitmapImage = new BitmapImage();
            MyBitmapImage.BeginInit();
            MyBitmapImage.UriSource = new Uri("ResourceFiles\\SMSButton_H.png", UriKind.Relative);
            MyBitmapImage.EndInit();
            this.image_Emotion.Source = MyBitmapImage;
        }

        private void image_EmotionBG_MouseLeave(object sender, MouseEventArgs e)
        {
            BitmapImage MyBitmapImage = new BitmapImage();
            MyBitmapImage.BeginInit();
            MyBitmapImage.UriSource = new Uri("ResourceFiles\\SMSButton_N.png", UriKind.Relative);
            MyBitmapImage.EndInit();
            this.image_Emotion.Source = MyBitmapImage;
        }

        private void image_EmotionBG_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            BitmapImage MyBitmapImage = new BitmapImage();
            MyBitmapImage.BeginInit();
            MyBitmapImage.UriSource = new Uri("ResourceFiles\\SMSButton_P.png", UriKind.Relative);
            MyBitmapImage.EndInit();
            this.image_Emotion.Source = MyBitmapImage;
        }

        private void image_EmotionBG_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            BitmapImage MyBitmapImage = new BitmapImage();
            MyBitmapImage.BeginInit();
            MyBitmapImage.UriSource = new Uri("ResourceFiles\\SMSButton_N.png", UriKind.Relative);
            MyBitmapImage.EndInit();
            this.image_Emotion.Source = MyBitmapImage;
            // Releasing the button resets its image and then asks the host to open the emoticon
            // panel, if anything subscribes.
            if (null != mEV_SMSLB_InputBox_OpenIconPanel)
            {
                mEV_SMSLB_InputBox_OpenIconPanel();
            }
        }

        private void image_SMS_BG_MouseEnter(object sender, MouseEventArgs e)
        {
            BitmapImage MyBitmapImage = new BitmapImage();
            MyBitmapImage.BeginInit();
            MyBitmapImage.UriSource = new Uri("ResourceFiles\\SMSButton_H.png", UriKind.Relative);
            MyBitmapImage.EndInit();
            this.image_SendSMS.Source = MyBitmapImage;
        }

        private void image_SMS_BG_MouseLeave(object sender, MouseEventArgs e)
        {
            BitmapImage MyBitmapImage = new BitmapImage();
            MyBitmapImage.BeginInit();
            MyBitmapImage.UriSource = new Uri("ResourceFiles\\SMSButton_N.png", UriKind.Relative);
            MyBitmapImage.EndInit();
            this.image_SendSMS.Source = MyBitmapImage;
        }

        private void image_SMS_BG_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            BitmapImage MyBitmapImage = new BitmapImage();
            MyBitmapImage.BeginInit();
            MyBitmapImage.UriSource = new Uri("ResourceFiles\\SMSButton_P.png", UriKind.Relative);
            MyBitmapImage.EndInit();
            this.image_SendSMS.Source = MyBitmapImage;
        }

        private void image_SMS_BG_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            BitmapImage MyBitmapImage = new BitmapImage();
            MyBitmapImage.BeginInit();
            MyBitmapImage.UriSource = new Uri("ResourceFiles\\SMSButton_N.png", UriKind.Relative);
            MyBitmapImage.EndInit();
            this.image_SendSMS.Source = MyBitmapImage;
            // The text is read only when a handler exists, and placeholder text is sent as an
            // empty string.
            if (null != mEV_SMSLB_InputBox_SendSMS)
            {
                string szInputboxText = this.GetUserInput();
                mEV_SMSLB_InputBox_SendSMS(szInputboxText);
            }
        }

        private void textBox_SMS_GotFocus(object sender, RoutedEventArgs e)
        {
            // Entering the box removes the placeholder so typing starts from an empty box.
            if (textBox_SMS.Text.Equals(szDefaultTypeText))
            {
                textBox_SMS.Text = "";
            }
        }

        private void textBox_SMS_LostFocus(object sender, RoutedEventArgs e)
        {
            // Only a fully empty box gets the placeholder back; spaces alone count as text.
            if ((0 == textBox_SMS.Text.Length))
            {
                textBox_SMS.Text = szDefaultTypeText;
            }
        }

        private void textBox_SMS_TextChanged(object sender, TextChangedEventArgs e)
        {
            // No count event is raised for the placeholder or an empty box, in either mode.
            if (textBox_SMS.Text.Equals(szDefaultTypeText) || 0 == textBox_SMS.Text.Length)
            {
                textBlock_CountSMS.Text = "160/1";
            }
            else
            {
                if (_MODE_SELECT_CDMA2000 == iIn_SystemType)
                {
                    
                    // Counts down from 160 by characters, so 25 characters show "135/1". The
                    // MaxLength of 160 set in the constructor stops typing from going past "0/1".
                    int i_count = 160-textBox_SMS.Text.Length;
                    
                    textBlock_CountSMS.Text = i_count.ToString() + "/1";
                }
                else
                {
                    if (null != mEV_SMSLB_InputBox_CountLetter)
                    {
                        // The host gets the full text and is expected to update the counter
                        // through SetCountLetter.
                        mEV_SMSLB_InputBox_CountLetter(textBox_SMS.Text);
                    }
                }
            }
        }

        public void SetCountLetter(String szIn, int iMaxLengthForTextBox)
        {
            // The host's text is shown as given, and the limit applies to later typing and
            // emoticon inserts; a value of 0 removes the limit.
            textBlock_CountSMS.Text = szIn;
            textBox_SMS.MaxLength = iMaxLengthForTextBox;
        }
    }
}
