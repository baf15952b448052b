/*
 * Shows one SMS message as a list item, with a status icon, a sender label, a time, and the
 * message body in which emoticon codes become inline images, plus a right-click menu. The
 * constructor stores the message data and the localized captions, then SetSMS draws the item and
 * SetMenu builds the menu. The menu is rebuilt on each right-click, so it follows the current icon
 * type. The icon type field is the shared state: it chooses the icon, the label and the menu
 * entries, and it decides what Get_SMS_BeSIM and Get_SMS_BeLocked return. Lock and UnLock rewrite
 * that field. Menu actions are passed to the owner through the public events, except copying the
 * text, which writes to the clipboard directly.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IxroTro
{
    /// <summary>
    /// smslb_smsitem.xaml 的互動邏輯
    /// </summary>
    public partial class SMSLB_SMSItem : UserControl
    {
        #region Declaration
        /// <summary>
        /// Each menu action raises one of these events only when a handler is attached, so with no
        /// subscribers Forward, ReSend, Delete and DeleteAll do nothing.
        /// </summary>
        public event Event_SMSLB_SMSItem_Forward mEV_SMSLB_SMSItem_Forward;
        public event Event_SMSLB_SMSItem_ReSend mEV_SMSLB_SMSItem_ReSend;
        public event Event_SMSLB_SMSItem_Delete mEV_SMSLB_SMSItem_Delete;
        public event Event_SMSLB_SMSItem_DeleteAll mEV_SMSLB_SMSItem_DeleteAll;
        public event Event_SMSLB_SMSItem_Lock mEV_SMSLB_SMSItem_Lock;
        public event Event_SMSLB_SMSItem_UnLock mEV_SMSLB_SMSItem_UnLock;

        /// <summary>
        /// Created once in the constructor and refilled by every SetMenu call, so it must exist
        /// before SetMenu first runs.
        /// </summary>
        ContextMenu MainMenu;

        /// <summary>
        /// Send status of the message; UnLock compares it with _SMS_SENDING and _SMS_FAIL to pick
        /// the restored type of an outbox message.
        /// </summary>
        private int iIn_smsStatus;
        private string szIn_TargetName;
        private string szIn_TargetPhone;
        private string szIn_Time;
        /// <summary>
        /// Identifies the message to the owner in the ReSend, Delete, Lock and UnLock events.
        /// </summary>
        private string szIn_TimeStamp;
        private string szIn_SMS;
        private int iIn_SMS_Src_DB;
        /// <summary>
        /// Current display type, one of the ENUM_SMS_TYPE codes below; set by the constructor, then
        /// rewritten by Lock and UnLock.
        /// </summary>
        private int iIn_SMS_Icon_Type;
        /// <summary>
        /// Passed to the Delete event and returned by Get_SMS_SIM_Index.
        /// </summary>
        private int iIn_Index;
        
        /// <summary>
        /// Type codes compared with iIn_SMS_Icon_Type; a value matching none of them gets no icon
        /// and the target name as its label.
        /// </summary>
        private int ENUM_SMS_TYPE_Draft = 1;
        private int ENUM_SMS_TYPE_Failed = 2;
        private int ENUM_SMS_TYPE_Locked = 3;
        private int ENUM_SMS_TYPE_NotDelivered = 4;
        private int ENUM_SMS_TYPE_Received = 5;
        private int ENUM_SMS_TYPE_InSIM = 6;
        private int ENUM_SMS_TYPE_Sent = 7;

        /// <summary>
        /// Store codes compared with iIn_SMS_Src_DB; the outbox code affects the label of Locked
        /// and InSIM messages and the type UnLock restores.
        /// </summary>
        private int _SMS_DB_INBOX = 1;
        private int _SMS_DB_OUTBOX = 2;

        private int _SMS_DB_DRAFT = 0;
        /// <summary>
        /// Status codes compared with iIn_smsStatus; UnLock reads the sending and fail codes.
        /// </summary>
        private int _SMS_NONE = 0;
        private int _SMS_READ = 1;
        private int _SMS_SENDING = 2;
        private int _SMS_FAIL = 3;
        #endregion Declaration

        #region language resource
        /// <summary>
        /// Localized strings from the caller: szMUI_Me labels messages shown as sent by the user,
        /// and the others become menu headers.
        /// </summary>
        private string szMUI_Me;
        private string szMUI_Forward;
        private string szMUI_ReSend;
        private string szMUI_CopyMessageText;
        private string szMUI_Delete;
        private string szMUI_DeleteAllSMS;
        private string szMUI_Lock;
        private string szMUI_UnLock;
        #endregion language resource

        /// <summary>
        /// Constructor
        /// </summary>
        public SMSLB_SMSItem(string szTargetName, string szTargetPhone, string szTime, string szTimeStamp, string szSMS, int smsStatus, int iSMS_Src_DB, int iSMS_Icon_Type, int iIndex,
                                string sz_IN_MUI_Me, string sz_IN_MUI_Forward, string sz_IN_MUI_ReSend, string sz_IN_MUI_CopyMessageText, string sz_IN_MUI_Delete, 
                                string sz_IN_MUI_DeleteAllSMS, string sz_IN_MUI_Lock, string sz_IN_MUI_UnLock)
        {
            // Must run first because every later step writes to controls defined in the XAML.
            InitializeComponent();

            szMUI_Me = sz_IN_MUI_Me;
            szMUI_Forward = sz_IN_MUI_Forward;
            szMUI_ReSend = sz_IN_MUI_ReSend;
            szMUI_CopyMessageText = sz_IN_MUI_CopyMessageText;
            szMUI_Delete = sz_IN_MUI_Delete;
            szMUI_DeleteAllSMS = sz_IN_MUI_DeleteAllSMS;
            szMUI_Lock = sz_IN_MUI_Lock;
            szMUI_UnLock = sz_IN_MUI_UnLock;

            szIn_TargetName = szTargetName;
            szIn_TargetPhone = szTargetPhone;
            iIn_smsStatus = smsStatus;
            szIn_Time = szTime;
            szIn_TimeStamp = szTimeStamp;
            szIn_SMS = szSMS;
            iIn_SMS_Src_DB = iSMS_Src_DB;
            iIn_SMS_Icon_Type = iSMS_Icon_Type;
            iIn_Index = iIndex;
            // Light grey, RGB 217, 217, 217.
            textBlock_Bottom.Background = new SolidColorBrush(Color.FromRgb(217, 217, 217));

            // SetSMS and SetMenu read the fields assigned above and SetMenu clears MainMenu, so
            // both calls have to come after these assignments.
            MainMenu = new ContextMenu();

            SetSMS();
            SetMenu();
        }

        public int Get_SMS_Src_DB()
        {
            return iIn_SMS_Src_DB;
        }

        /// <summary>
        /// Returns the message body text held in szIn_SMS.
        /// </summary>
        public string Get_SMS_Contact()
        {
            return szIn_SMS;
        }

        public int Get_SMS_SIM_Index()
        {
            return iIn_Index;
        }

        public string Get_SMS_TimeStamp()
        {
            return szIn_TimeStamp;
        }

        /// <summary>
        /// True only while the current type is InSIM; Lock is not offered for InSIM items, so this
        /// type persists.
        /// </summary>
        public bool Get_SMS_BeSIM()
        {
            if (ENUM_SMS_TYPE_InSIM == iIn_SMS_Icon_Type)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Follows Lock and UnLock, which rewrite the type field this reads.
        /// </summary>
        public bool Get_SMS_BeLocked()
        {
            if (ENUM_SMS_TYPE_Locked == iIn_SMS_Icon_Type)
                return true;
            else
                return false;
        }
        
        #region Menu method
        /// <summary>
        /// Rebuilds the menu from the current type. Forward, Copy and Delete All are always added.
        /// ReSend is added only for Failed, and Delete for any type except Locked. UnLock is added
        /// for Locked, and Lock for any type except Locked and InSIM.
        /// </summary>
        private void SetMenu()
        {
            // Clearing first stops the repeated calls from each right-click from stacking
            // duplicate entries.
            MainMenu.Items.Clear();

            MenuItem MI_Forward = new MenuItem();
            MI_Forward.Header = szMUI_Forward;
            MI_Forward.Click += new RoutedEventHandler(SMSLB_SMSItem_Forward);
            MainMenu.Items.Add(MI_Forward);

            if (ENUM_SMS_TYPE_Failed == iIn_SMS_Icon_Type)
            {
                MenuItem MI_ReSend = new MenuItem();
                MI_ReSend.Header = szMUI_ReSend;
                MI_ReSend.Click += new RoutedEventHandler(SMSLB_SMSItem_ReSend);
                MainMenu.Items.Add(MI_ReSend);
            }

            MenuItem MI_CopyMessageText = new MenuItem();
            MI_CopyMessageText.Header = szMUI_CopyMessageText;
            MI_CopyMessageText.Click += new RoutedEventHandler(SMSLB_SMSItem_CopyMessageText);
            MainMenu.Items.Add(MI_CopyMessageText);

            if (ENUM_SMS_TYPE_Locked != iIn_SMS_Icon_Type)
            {
                MenuItem MI_Delete = new MenuItem();
                MI_Delete.Header = szMUI_Delete;
                MI_Delete.Click += new RoutedEventHandler(SMSLB_SMSItem_Delete);
                MainMenu.Items.Add(MI_Delete);
            }

            MenuItem MI_DeleteAllSMS = new MenuItem();
            MI_DeleteAllSMS.Header = szMUI_DeleteAllSMS;
            MI_DeleteAllSMS.Click += new RoutedEventHandler(SMSLB_SMSItem_Delete_All);
            MainMenu.Items.Add(MI_DeleteAllSMS);

            if (ENUM_SMS_TYPE_Locked == iIn_SMS_Icon_Type)
            {
                MenuItem MI_UnLock = new MenuItem();
                MI_UnLock.Header = szMUI_UnLock;
                MI_UnLock.Click += new RoutedEventHandler(SMSLB_SMSItem_UnLock);
                MainMenu.Items.Add(MI_UnLock);
            }
            else if (ENUM_SMS_TYPE_InSIM != iIn_SMS_Icon_Type)
            {
                MenuItem MI_Lock = new MenuItem();
                MI_Lock.Header = szMUI_Lock;
                MI_Lock.Click += new RoutedEventHandler(SMSLB_SMSItem_Lock);
                MainMenu.Items.Add(MI_Lock);
            }            

            // Attaching the menu as the control's ContextMenu is what makes it open on
            // right-click.
            this.ContextMenu = MainMenu;

        }
        #endregion Menu method

        #region SMS method
        /// <summary>
        /// Picks the status icon and the sender label from the type, sets the time, then fills the
        /// message body through ShowSMSContent.
        /// </summary>
        private void SetSMS() 
        {
            // Set to false when the type matches none of the seven codes; EndInit is then skipped
            // and the icon control is left as it was.
            bool _bIcon = true;
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            if (ENUM_SMS_TYPE_Draft == iIn_SMS_Icon_Type)
            {
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_Draft.png", UriKind.Relative);
            }
            else if (ENUM_SMS_TYPE_Failed == iIn_SMS_Icon_Type)
            { 
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_Failed.png", UriKind.Relative);
            }
            else if (ENUM_SMS_TYPE_Locked == iIn_SMS_Icon_Type)
            {
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_Locked.png", UriKind.Relative);
            }
            else if (ENUM_SMS_TYPE_NotDelivered == iIn_SMS_Icon_Type)
            {
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_NotDelivered.png", UriKind.Relative);
            }
            else if (ENUM_SMS_TYPE_Received == iIn_SMS_Icon_Type)
            {
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_Received.png", UriKind.Relative);
            }
            else if (ENUM_SMS_TYPE_InSIM == iIn_SMS_Icon_Type)
            {
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_SaveInSIMpng.png", UriKind.Relative);
            }
            else if (ENUM_SMS_TYPE_Sent == iIn_SMS_Icon_Type)
            {
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_Sent.png", UriKind.Relative);
            }
            else
            {
                _bIcon = false;
            }
            if (true == _bIcon)
            {
                image.EndInit();
                image_SMS.Source = image;
                image_SMS.Visibility = Visibility.Visible;
            }


            // Draft shows the target name; Failed, NotDelivered and Sent show szMUI_Me; Locked and
            // InSIM show szMUI_Me for outbox messages and the target name otherwise; any other
            // type shows the target name. For example, a Locked outbox message shows szMUI_Me
            // followed by a colon.
            if (ENUM_SMS_TYPE_Draft == iIn_SMS_Icon_Type)
            {
                textBlock_Name.Text = szIn_TargetName;
            }
            else if (ENUM_SMS_TYPE_Failed == iIn_SMS_Icon_Type || ENUM_SMS_TYPE_NotDelivered == iIn_SMS_Icon_Type || ENUM_SMS_TYPE_Sent == iIn_SMS_Icon_Type)
            {
                textBlock_Name.Text = szMUI_Me;
            }
            else if (ENUM_SMS_TYPE_Locked == iIn_SMS_Icon_Type || ENUM_SMS_TYPE_InSIM == iIn_SMS_Icon_Type)
            {
                if (_SMS_DB_OUTBOX == iIn_SMS_Src_DB)
                {
                    textBlock_Name.Text = szMUI_Me;
                }
                else
                {
                    textBlock_Name.Text = szIn_TargetName;
                }
            }
            else
            {
                textBlock_Name.Text = szIn_TargetName;
            }
            // The colon is appended whichever branch ran.
            textBlock_Name.Text = textBlock_Name.Text + ":";

            textBlock_Time.Text = szIn_Time;

            ShowSMSContent();
        }

        /// <summary>
        /// Maps codes 1 to 20 to emoticon text; other codes fall through to the initial value.
        /// ShowSMSContent passes only 1 to 20.
        /// </summary>
        private string GetEmotionIconText(int i)
        {
            string _sz = "";

            if (1 == i)         //:-)
            { _sz = ":-)"; }
            else if (2 == i)    //:-D
            { _sz = ":-D"; }
            else if (3 == i)    //;-)
            { _sz = ";-)"; }
            else if (4 == i)    //=-O
            { _sz = "=-O"; }
            else if (5 == i)    //:-P
            { _sz = ":-P"; }
            else if (6 == i)    //8-)
            { _sz = "8-)"; }
            else if (7 == i)    //:@
            { _sz = ":@"; }
            else if (8 == i)    //:-[
            { _sz = ":-["; }
            else if (9 == i)    //:S
            { _sz = ":S"; }
            else if (10 == i)   //:-(
            { _sz = ":-("; }
            else if (11 == i)   //:'(
            { _sz = ":'("; }
            else if (12 == i)   //:|
            { _sz = ":|"; }
            else if (13 == i)   //(6)
            { _sz = "(6)"; }
            else if (14 == i)   //(A)
            { _sz = "(A)"; }
            else if (15 == i)   //:-X
            { _sz = ":-X"; }
            else if (16 == i)   //8o|
            { _sz = "8o|"; }
            else if (17 == i)   //8-|
            { _sz = "8-|"; }
            else if (18 == i)   //^o)
            { _sz = "^o)"; }
            else if (19 == i)   //:-*
            { _sz = ":-*"; }
            else if (20 == i)   //+o(
            { _sz = "+o("; }

            return _sz;
        }

        /// <summary>
        /// Uses the same numbering as GetEmotionIconText, so code j's text and picture belong
        /// together; the two tables must change in step.
        /// </summary>
        private Uri GetImageUri(int i)
        {
            Uri _uri = new Uri("", UriKind.Relative);

            if (1 == i)         //:-)
            { _uri = new Uri(@"ResourceFiles\EmotionICON_01.png", UriKind.Relative); }
            else if (2 == i)    //:-D
            { _uri = new Uri(@"ResourceFiles\EmotionICON_02.png", UriKind.Relative); }
            else if (3 == i)    //;-)
            { _uri = new Uri(@"ResourceFiles\EmotionICON_03.png", UriKind.Relative); }
            else if (4 == i)    //=-O
            { _uri = new Uri(@"ResourceFiles\EmotionICON_04.png", UriKind.Relative); }
            else if (5 == i)    //:-P
            { _uri = new Uri(@"ResourceFiles\EmotionICON_05.png", UriKind.Relative); }
            else if (6 == i)    //8-)
            { _uri = new Uri(@"ResourceFiles\EmotionICON_06.png", UriKind.Relative); }
            else if (7 == i)    //:@
            { _uri = new Uri(@"ResourceFiles\EmotionICON_07.png", UriKind.Relative); }
            else if (8 == i)    //:-[
            { _uri = new Uri(@"ResourceFiles\EmotionICON_08.png", UriKind.Relative); }
            else if (9 == i)    //:S
            { _uri = new Uri(@"ResourceFiles\EmotionICON_09.png", UriKind.Relative); }
            else if (10 == i)   //:-(
            { _uri = new Uri(@"ResourceFiles\EmotionICON_10.png", UriKind.Relative); }
            else if (11 == i)   //:'(
            { _uri = new Uri(@"ResourceFiles\EmotionICON_11.png", UriKind.Relative); }
            else if (12 == i)   //:|
            { _uri = new Uri(@"ResourceFiles\EmotionICON_12.png", UriKind.Relative); }
            else if (13 == i)   //(6)
            { _uri = new Uri(@"ResourceFiles\EmotionICON_13.png", UriKind.Relative); }
            else if (14 == i)   //(A)
            { _uri = new Uri(@"ResourceFiles\EmotionICON_14.png", UriKind.Relative); }
            else if (15 == i)   //:-X
            { _uri = new Uri(@"ResourceFiles\EmotionICON_15.png", UriKind.Relative); }
            else if (16 == i)   //8o|
            { _uri = new Uri(@"ResourceFiles\EmotionICON_16.png", UriKind.Relative); }
            else if (17 == i)   //8-|
            { _uri = new Uri(@"ResourceFiles\EmotionICON_17.png", UriKind.Relative); }
            else if (18 == i)   //^o)
            { _uri = new Uri(@"ResourceFiles\EmotionICON_18.png", UriKind.Relative); }
            else if (19 == i)   //:-*
            { _uri = new Uri(@"ResourceFiles\EmotionICON_19.png", UriKind.Relative); }
            else if (20 == i)   //+o(
            { _uri = new Uri(@"ResourceFiles\EmotionICON_20.png", UriKind.Relative); }

            return _uri;
        }

        /// <summary>
        /// Splits the message into plain text runs and emoticon images inside one paragraph. Each
        /// pass finds the emoticon that occurs earliest in the remaining text, adds the text before
        /// it and its image, then cuts both off. When no emoticon remains, the rest is added as
        /// text. For example, with "hi :-) ok", ":-)" is found at index 3, so "hi " and icon 1 are
        /// added and " ok" remains, which is added as plain text.
        /// </summary>
        private void ShowSMSContent()
        {
            FlowDocument fld = new FlowDocument();
            Paragraph p = new Paragraph();

            string _sz_work = szIn_SMS;
            // Starts as the remaining length so any match qualifies, then shrinks to the position
            // of the earliest match found so far.
            int _i_length_work = _sz_work.Length;
            bool _b_emotion_icon = false;
            string _sz_emotion_text = "";
            int _i_search_index = 0;
            int _i_emotion_index = 0;
            int _i_index = 0;

            while (_sz_work.Length > 0)
            {
                _b_emotion_icon = false;
                _i_length_work = _sz_work.Length;
                _sz_emotion_text = "";

                // All 20 codes are tried. Because the test is strict less-than, when two codes
                // match at the same position the lower code wins.
                for (int j = 1; j <= 20; j++)
                {
                    _sz_emotion_text = GetEmotionIconText(j);
                    _i_search_index = _sz_work.IndexOf(_sz_emotion_text);
                    if (_i_search_index >= 0 && _i_search_index < _i_length_work)
                    {
                        _b_emotion_icon = true;
                        _i_length_work = _i_search_index;
                        _i_emotion_index = j; 
                    }
                }

                if (true == _b_emotion_icon)
                {
                    // Fetches the winning code's text again, because the search loop leaves the
                    // text of code 20 in this variable.
                    _sz_emotion_text = GetEmotionIconText(_i_emotion_index);
                    BitmapImage image = new BitmapImage();
                    Image EmotionIcon = new Image();
                    image.BeginInit();
                    image.UriSource = GetImageUri(_i_emotion_index);
                    image.EndInit();
                    // imageList grows by one per icon and _i_index counts icons in this call, so
                    // imageList[_i_index] is the image just added, provided the list started
                    // empty.
                    imageList.Add(image);
                    imageList[_i_index].UriSource = GetImageUri(_i_emotion_index);

                    EmotionIcon.Source = imageList[_i_index];
                    EmotionIcon.Width = 23;
                    EmotionIcon.Height = 23;

                    // Overwritten for every icon, so image_Hide ends up holding the last emoticon
                    // found.
                    image_Hide.Source = imageList[_i_index];
                    
                    // Remove(n) keeps the first n characters, which is the text before the
                    // emoticon; this is empty when the emoticon starts the remaining text.
                    string _sz_text = _sz_work.Remove(_i_length_work);
                    p.Inlines.Add(_sz_text);
                    p.Inlines.Add(EmotionIcon);

                    // If the emoticon reaches the end, nothing is left; otherwise everything up to
                    // and including it is dropped. Each pass removes a non-empty emoticon, so the
                    // loop ends.
                    if (_sz_work.Length <= _i_length_work + _sz_emotion_text.Length)
                    {
                        _sz_work = "";
                    }
                    else
                    {
                        _sz_work = _sz_work.Remove(0, _i_length_work + _sz_emotion_text.Length);
                    }

                    _i_index++;
                }
                else
                {
                    // No emoticon remains, so the rest is added as plain text and the loop ends.
                    p.Inlines.Add(_sz_work);
                    _sz_work = "";
                }
            }//while

            fld.Blocks.Add(p);
            // Replaces the box's document with the newly built one.
            richTextBox_SMS.Document = fld;
        }
        #endregion SMS method

        #region event handler
        private List<BitmapImage> imageList = new List<BitmapImage>();  //for emotion icons

        /// <summary>
        /// Rebuilds the menu on each right button press so its entries match the type as Lock or
        /// UnLock last left it.
        /// </summary>
        private void Grid_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetMenu();
        }

        private void SMSLB_SMSItem_Forward(object sender, RoutedEventArgs e)
        {
            if (null != mEV_SMSLB_SMSItem_Forward)
            {
                // Forwarding hands the owner only the message text.
                mEV_SMSLB_SMSItem_Forward(szIn_SMS);
            }
        }

        private void SMSLB_SMSItem_ReSend(object sender, RoutedEventArgs e)
        {
            if (null != mEV_SMSLB_SMSItem_ReSend)
            {
                // The resend request identifies the message only by its timestamp.
                mEV_SMSLB_SMSItem_ReSend(this.szIn_TimeStamp);
            }
        }

        private void SMSLB_SMSItem_CopyMessageText(object sender, RoutedEventArgs e)
        {
            // Clears the clipboard, then places the raw message text on it, emoticon codes
            // included.
            Clipboard.Clear();
            Clipboard.SetText(szIn_SMS);
        }

        /// <summary>
        /// The first argument tells the handler whether the current type is InSIM. The SIM index,
        /// store, timestamp and text are passed along too.
        /// </summary>
        private void SMSLB_SMSItem_Delete(object sender, RoutedEventArgs e)
        {
            if (null != mEV_SMSLB_SMSItem_Delete)
            {
                if (ENUM_SMS_TYPE_InSIM == iIn_SMS_Icon_Type)
                {
                    mEV_SMSLB_SMSItem_Delete(true, iIn_Index, iIn_SMS_Src_DB, szIn_TimeStamp, szIn_SMS);
                }
                else
                {
                    mEV_SMSLB_SMSItem_Delete(false, iIn_Index, iIn_SMS_Src_DB, szIn_TimeStamp, szIn_SMS);
                }
            }
        }

        private void SMSLB_SMSItem_Delete_All(object sender, RoutedEventArgs e)
        {
            if (null != mEV_SMSLB_SMSItem_DeleteAll)
            {
                mEV_SMSLB_SMSItem_DeleteAll();
            }
        }

        /// <summary>
        /// Raises the Lock event, then sets the type to Locked and shows the locked icon even when
        /// no handler is attached. The next SetMenu then offers UnLock and drops Delete.
        /// </summary>
        private void SMSLB_SMSItem_Lock(object sender, RoutedEventArgs e)
        {
            if (null != mEV_SMSLB_SMSItem_Lock)
            {
                mEV_SMSLB_SMSItem_Lock(iIn_SMS_Src_DB, szIn_TimeStamp);
            }
            iIn_SMS_Icon_Type = ENUM_SMS_TYPE_Locked;
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(@"ResourceFiles\SMSicon_Locked.png", UriKind.Relative);
            image.EndInit();
            image_SMS.Source = image;
        }

        /// <summary>
        /// After raising UnLock, restores a type from the store and status. Outbox messages become
        /// NotDelivered while sending, Failed on fail, and Sent otherwise; any other store becomes
        /// Received. For example, an outbox message with status 3 becomes Failed, so the next menu
        /// offers ReSend.
        /// </summary>
        private void SMSLB_SMSItem_UnLock(object sender, RoutedEventArgs e)
        {
            if (null != mEV_SMSLB_SMSItem_UnLock)
            {
                mEV_SMSLB_SMSItem_UnLock(iIn_SMS_Src_DB, szIn_TimeStamp);
            }
            if (_SMS_DB_OUTBOX == iIn_SMS_Src_DB)
            {
                if (_SMS_SENDING == iIn_smsStatus)
                {
                    iIn_SMS_Icon_Type = ENUM_SMS_TYPE_NotDelivered;
                }
                else if (_SMS_FAIL == iIn_smsStatus)
                {
                    iIn_SMS_Icon_Type = ENUM_SMS_TYPE_Failed;
                }
                else
                {
                    iIn_SMS_Icon_Type = ENUM_SMS_TYPE_Sent;
                }
            }
            else
            {
                iIn_SMS_Icon_Type = ENUM_SMS_TYPE_Received;
            }

            // The type set above is always one of these four, so UriSource is assigned before
            // EndInit.
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            if (ENUM_SMS_TYPE_Failed == iIn_SMS_Icon_Type)
            {
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_Failed.png", UriKind.Relative);
            }
            else if (ENUM_SMS_TYPE_NotDelivered == iIn_SMS_Icon_Type)
            {
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_NotDelivered.png", UriKind.Relative);
            }
            else if (ENUM_SMS_TYPE_Received == iIn_SMS_Icon_Type)
            {
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_Received.png", UriKind.Relative);
            }
            else if (ENUM_SMS_TYPE_Sent == iIn_SMS_Icon_Type)
            {
                image.UriSource = new Uri(@"ResourceFiles\SMSicon_Sent.png", UriKind.Relative);
            }
            image.EndInit();
            image_SMS.Source = image;
        }
        #endregion event handler
    }

}
