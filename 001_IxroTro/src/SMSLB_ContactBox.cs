/*
 * Implements a recipient box: one TextBox holds comma-separated entries and shows a placeholder
 * while it is empty and unfocused. SelectName, CheckUserInput, Over40Chars, MarkAContact and
 * UserSelectContactFromQucikSearch each split the text on commas and walk the pieces while
 * tracking each piece's start offset, to find the entry under the caret or a named entry. Entries
 * containing '<' are treated as tagged. SelectName selects a tagged entry whole, TextBox_KeyDown
 * then turns the next arrow into a plain caret move, and CheckUserInput reports it as empty. Key
 * releases and clicks raise the UserInput event, and releasing the icon raises AddContact.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace IxroTro
{
    /// <summary>
    /// SMSLB_ContactBox.xaml 的互動邏輯
    /// </summary>
    public partial class SMSLB_ContactBox : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Raised with no arguments when the left button is released over the icon, after the
        /// normal image is restored.
        /// </summary>
        public event Event_SMSLB_ContactBox_AddContact mEV_SMSLB_ContactBox_AddContact;  
        public event Event_SMSLB_ContactBox_InputWrong mEV_SMSLB_ContactBox_InputWrong;
        /// <summary>
        /// Raised with the untagged entry under the caret, or with an empty string when the text is
        /// empty, the caret is in no entry, or the entry contains '&lt;'.
        /// </summary>
        public event Event_SMSLB_ContactBox_UserInput mEV_SMSLB_ContactBox_UserInput;

        /// <summary>
        /// Placeholder text; a box holding exactly this is treated by GetContact as having no
        /// recipients.
        /// </summary>
        private String szDefaultTOText;
        /// <summary>
        /// True only between SelectName selecting a whole tagged entry and the next key-down or
        /// mouse-down, both of which clear it.
        /// </summary>
        private Boolean bSelect;
        /// <summary>
        /// Relative icon path chosen from the brand flag; any value other than the three flags uses
        /// the last folder.
        /// </summary>
        private Uri URI_To;

        const int ENUM_GATEWAY = 0x0001;
        const int ENUM_CALMELIX = 0x0002;
        const int ENUM_FOUNDER = 0x0004;

        #region constructor
        public SMSLB_ContactBox(int iBrand, string DefaultToText, string DefaultAddReceiverText)
        {
            InitializeComponent();
            #region ToolTip
            image_Contact_BG.ToolTip = DefaultAddReceiverText;
            #endregion
            szDefaultTOText = DefaultToText;
            textBox_Contact.Text = szDefaultTOText;

            // Handling paste's PreviewCanExecute without setting CanExecute leaves it false and
            // stops the TextBox's own binding from enabling paste. Text therefore arrives only by
            // typing, which passes the 40-character check, or through the public methods.
            CommandBinding binding = new CommandBinding(System.Windows.Input.ApplicationCommands.Paste);
            binding.PreviewCanExecute += new CanExecuteRoutedEventHandler(OnCanExecutePaste);
            textBox_Contact.CommandBindings.Add(binding);

            bSelect = false;
            // handledEventsToo is true because the TextBox marks many of its own key, mouse and
            // text events handled; without it these handlers would not run for them.
            textBox_Contact.AddHandler(System.Windows.UIElement.KeyDownEvent, new KeyEventHandler(TextBox_KeyDown), true);
            textBox_Contact.AddHandler(System.Windows.UIElement.MouseDownEvent, new MouseButtonEventHandler(textBox_Contact_MouseDown), true);
            textBox_Contact.AddHandler(System.Windows.UIElement.MouseUpEvent, new MouseButtonEventHandler(textBox_Contact_MouseUp), true);
            textBox_Contact.AddHandler(System.Windows.UIElement.PreviewTextInputEvent, new TextCompositionEventHandler(textBox_Contact_TextInput), true);
            #region image_Contact_BG

            System.Windows.Media.Imaging.BitmapImage myBitmapImage = new System.Windows.Media.Imaging.BitmapImage();

            if (ENUM_GATEWAY == iBrand)
            {
                URI_To = new Uri(@"ResourceFiles\Gateway\SMSButton_Icon01.png", UriKind.Relative);
            }
            else if (ENUM_CALMELIX == iBrand)
            {
                URI_To = new Uri(@"ResourceFiles\PB\SMSButton_Icon01.png", UriKind.Relative);
            }
            else if (ENUM_FOUNDER == iBrand)
            {
                URI_To = new Uri(@"ResourceFiles\Founder\SMSButton_Icon01.png", UriKind.Relative);
            }
            else
            {
                URI_To = new Uri(@"ResourceFiles\Alririo\SMSButton_Icon01.png", UriKind.Relative);
            }

            myBitmapImage.BeginInit();
            myBitmapImage.UriSource = URI_To;
            myBitmapImage.EndInit();
            image_Contact_BG.Source = myBitmapImage;

            #endregion
        }
        #endregion

        private void OnCanExecutePaste(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Hover, press and release swap image_Contact among the _H, _P and _N files, while
        /// image_Contact_BG keeps the brand icon set in the constructor.
        /// </summary>
        private void image_Contact_BG_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Imaging.BitmapImage myBitmapImage = new System.Windows.Media.Imaging.BitmapImage();
            myBitmapImage.BeginInit();
            myBitmapImage.UriSource = new Uri(@"ResourceFiles\SMSButton_H.png", UriKind.Relative);
            myBitmapImage.EndInit();
            image_Contact.Source = myBitmapImage;
        }

        private void image_Contact_BG_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.Imaging.BitmapImage myBitmapImage = new System.Windows.Media.Imaging.BitmapImage();
            myBitmapImage.BeginInit();
            myBitmapImage.UriSource = new Uri(@"ResourceFiles\SMSButton_N.png", UriKind.Relative);
            myBitmapImage.EndInit();
            image_Contact.Source = myBitmapImage;
        }

        private void image_Contact_BG_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Media.Imaging.BitmapImage myBitmapImage = new System.Windows.Media.Imaging.BitmapImage();
            myBitmapImage.BeginInit();
            myBitmapImage.UriSource = new Uri(@"ResourceFiles\SMSButton_P.png", UriKind.Relative);
            myBitmapImage.EndInit();
            image_Contact.Source = myBitmapImage;
        }

        private void image_Contact_BG_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Media.Imaging.BitmapImage myBitmapImage = new System.Windows.Media.Imaging.BitmapImage();
            myBitmapImage.BeginInit();
            myBitmapImage.UriSource = new Uri(@"ResourceFiles\SMSButton_N.png", UriKind.Relative);
            myBitmapImage.EndInit();
            image_Contact.Source = myBitmapImage;
            if (null != mEV_SMSLB_ContactBox_AddContact)
            {
                mEV_SMSLB_ContactBox_AddContact();
            }
        }

        /// <summary>
        /// Appends szText as a new entry. An empty box, or one still showing the placeholder, is
        /// replaced outright; otherwise a comma is added only when the text does not already end
        /// with one. For example, "Ann" plus "Bob" and "Ann," plus "Bob" both give "Ann,Bob", and
        /// the caret moves to the end.
        /// </summary>
        public void AddContact(string szText)
        {
            if (0 == textBox_Contact.Text.Length)
            {
                textBox_Contact.Text = szText;
            }
            else if (textBox_Contact.Text.Equals(szDefaultTOText))
            {
                textBox_Contact.Text = szText;
            }
            else
            {
                if (!textBox_Contact.Text.EndsWith(","))
                {
                    textBox_Contact.Text += ",";
                }
                textBox_Contact.Text += szText;
            }

            textBox_Contact.SelectionStart = textBox_Contact.Text.Length; 
        }

        public string GetContact()
        {
            if (textBox_Contact.Text.Equals(szDefaultTOText))
            {
                return ("");
            }
            // Returns the text exactly as it stands, trailing or doubled commas included.
            return (textBox_Contact.Text); 
        }

        public void ClearContact()
        {
            // Sets the placeholder even while the box has focus; it is cleared again only by the
            // next GotFocus.
            textBox_Contact.Text = szDefaultTOText; 
        }

        /// <summary>
        /// Selects the first entry exactly equal to szText and focuses the box; when nothing
        /// matches, the selection is left alone but focus still moves.
        /// </summary>
        public void MarkAContact(string szText)
        {
            int iStart = 0;
            int iEnd = 0;
            int iLength = 0;

            string[] arrayContacts;

            // Splitting keeps empty pieces so the offsets stay right. For "Ann<1>,,Bob" the pieces
            // are "Ann<1>" at 0, after which iStart becomes 7 (past its comma); then "", which
            // adds 1 for the second comma, giving 8; then "Bob" spanning 8 to 11.
            arrayContacts = textBox_Contact.Text.Split(new string[] { "," }, StringSplitOptions.None);
            foreach (string szCur in arrayContacts)
            {
                if (!string.IsNullOrEmpty(szCur))
                {
                    if ((iEnd >= 0) && (iEnd <= textBox_Contact.Text.Length))
                    {
                        iEnd = iStart + szCur.Length;
                        iLength = szCur.Length;
                        if (szCur.Equals(szText))
                        {
                             textBox_Contact.SelectionStart = iStart;
                             textBox_Contact.SelectionLength = iLength;
                            break;
                        }
                        iStart = iStart + szCur.Length + 1;
                    }
                }
                else
                {
                    iStart+= 1;
                }
            }
            textBox_Contact.Focus();
        }

        private void textBox_Contact_LostFocus(object sender, RoutedEventArgs e)
        {
            // Restores the placeholder only when the box is empty, so typed text survives losing
            // focus.
            if (textBox_Contact.Text.Length == 0)
            {
                textBox_Contact.Text = szDefaultTOText;
            }
        }

        private void textBox_Contact_GotFocus(object sender, RoutedEventArgs e)
        {
            if (textBox_Contact.Text.Equals(szDefaultTOText))
            {
                textBox_Contact.Text = "";
            }
        }

        private void textBox_Contact_KeyUp(object sender, KeyEventArgs e)
        {
            // Caret-moving and deleting keys run SelectName, so landing on a tagged entry selects
            // it whole; every key release then reports the entry under the caret.
            if ((e.Key == Key.Right) ||
                (e.Key == Key.Left) ||
                (e.Key == Key.Delete) ||
                (e.Key == Key.Back) ||
                (e.Key == Key.Up) ||
                (e.Key == Key.Down))
            {
                if (e.Key != Key.Decimal)
                {
                    SelectName();    
                }
            }

            CheckUserInput();
        }

        private void textBox_Contact_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Drops any earlier whole-entry selection, so the next key-down does not treat a
            // clicked caret as one.
            bSelect = false;
        }

        private void textBox_Contact_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // By release the caret sits at the clicked spot, so clicking inside a tagged entry
            // selects all of it. Marking the event handled stops it from routing further.
            SelectName();
            CheckUserInput();
            e.Handled = true;
        }

        private void textBox_Contact_TextInput(object sender, TextCompositionEventArgs e)
        {
            // A comma is always let through so a new entry can start even when the current one is
            // full; any other character is dropped when Over40Chars reports the caret's entry at
            // the limit.
            if (!e.Text.Equals(","))
            {
                if (Over40Chars())
                {
                    e.Handled = true;
                }
            }
        }

        private void textBox_Contact_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs before KeyUp. If a tagged entry was auto-selected, Left collapses the selection to
        /// a caret one character left of SelectionStart, never below 0, and Right to a caret one
        /// character right of a SelectionStart above 0.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (bSelect)
            {
                if (e.Key == Key.Left)
                {
                    if (textBox_Contact.SelectionStart > 0)
                    {
                        if (textBox_Contact.SelectionStart > 1)
                        {
                            textBox_Contact.SelectionStart = textBox_Contact.SelectionStart - 1;
                        }
                        else
                        {
                            textBox_Contact.SelectionStart = 0;
                        }

                        textBox_Contact.SelectionLength = 0;
                    }
                    else
                    {
                        textBox_Contact.SelectionStart = 0;
                        textBox_Contact.SelectionLength = 0;
                    }
                }
            }
            if (bSelect)
            {
                if (e.Key == Key.Right)
                {
                    if (textBox_Contact.SelectionStart > 0)
                    {
                        if (textBox_Contact.SelectionStart > 1)
                        {
                            textBox_Contact.SelectionStart = textBox_Contact.SelectionStart + 1;
                        }
                        else
                        {
                            textBox_Contact.SelectionStart = 2;
                        }

                        textBox_Contact.SelectionLength = 0;
                    }
                    else
                    {
                        textBox_Contact.SelectionStart = 0;
                        textBox_Contact.SelectionLength = 0;
                    }
                }
            }

            // Any key-down ends whole-entry mode, so only the first arrow after SelectName is
            // turned into a caret move.
            bSelect = false;
        }

        /// <summary>
        /// Replaces the entry containing the caret with szContact plus a comma and puts the caret
        /// after that comma. For example, "Ann,bo" with the caret at 6 matches "bo" (4 to 6) and
        /// becomes "Ann,Bob," with the caret at 8. When the caret is in no entry, as in an empty
        /// box, the text is unchanged.
        /// </summary>
        public void UserSelectContactFromQucikSearch(String szContact)
        {
            string szTemp = szContact + ",";

            int iPos = textBox_Contact.SelectionStart;
            int iStart = 0;
            int iEnd = 0;

            string[] arrayContacts;

            arrayContacts = textBox_Contact.Text.Split(new string[] { "," }, StringSplitOptions.None);
            foreach (string szCur in arrayContacts)
            {
                if (!string.IsNullOrEmpty(szCur))
                {
                    if ((iEnd >= 0) && (iEnd <= textBox_Contact.Text.Length))
                    {
                        iEnd = iStart + szCur.Length;
                        if ((iPos >= iStart) && (iPos <= iEnd) &&
                            (iStart >= 0) && (iEnd >= 0))
                        {
                            textBox_Contact.Text = textBox_Contact.Text.Remove(iStart, szCur.Length);
                            textBox_Contact.Text = textBox_Contact.Text.Insert(iStart, szTemp);
                            textBox_Contact.SelectionStart = iStart + szTemp.Length; 
                            return;
                        }
                        iStart = iStart + szCur.Length + 1;
                    }
                }
                else
                {
                    iStart += 1;
                }
            }  
        }

        private void CheckUserInput()
        {
            int iPos = textBox_Contact.SelectionStart;
            int iStart = 0;
            int iEnd = 0;

            string[] arrayContacts;

            // An empty box reports an empty entry and returns before splitting.
            if (0 == textBox_Contact.Text.Length)
            {                
                if (null != mEV_SMSLB_ContactBox_UserInput)
                {
                    mEV_SMSLB_ContactBox_UserInput("");
                }
                return;
            }
            arrayContacts = textBox_Contact.Text.Split(new string[] { "," }, StringSplitOptions.None);
            foreach (string szCur in arrayContacts)
            {
                if (!string.IsNullOrEmpty(szCur))
                {
                    if ((iEnd >= 0) && (iEnd <= textBox_Contact.Text.Length))
                    {
                        iEnd = iStart + szCur.Length;

                        // The bounds are inclusive, so a caret right after an entry's last
                        // character, before its comma, still belongs to that entry.
                        if ((iPos >= iStart) && (iPos <= iEnd) &&
                            (iStart >= 0) && (iEnd >= 0))
                        {
                            // Tagged entries are reported as empty rather than by their text.
                            if (-1 != szCur.IndexOf("<"))
                            {
                                if (null != mEV_SMSLB_ContactBox_UserInput)
                                {
                                    mEV_SMSLB_ContactBox_UserInput("");
                                }
                            }
                            else
                            {
                                if (null != mEV_SMSLB_ContactBox_UserInput)
                                {
                                    mEV_SMSLB_ContactBox_UserInput(szCur);
                                }
                            }

                            return;
                        }
                        iStart = iStart + szCur.Length + 1;
                    }
                    else
                    {
                        if (null != mEV_SMSLB_ContactBox_UserInput)
                        {
                            mEV_SMSLB_ContactBox_UserInput("");
                        }
                    }
                }
                else
                {
                    // Each empty piece, such as one between two commas or after a trailing comma,
                    // advances past its comma and raises an empty report. The walk then continues,
                    // so one call can report more than once; a caret after "Ann," reports empty
                    // this way.
                    iStart += 1;
                    if (null != mEV_SMSLB_ContactBox_UserInput)
                    {
                        mEV_SMSLB_ContactBox_UserInput("");
                    }
                }
            }  
        }

        /// <summary>
        /// When the caret is inside or at either edge of an entry containing '&lt;', selects that
        /// whole entry and sets bSelect for TextBox_KeyDown. For an untagged entry it returns
        /// without changing the selection.
        /// </summary>
        private void SelectName()
        {
            int iPos = textBox_Contact.SelectionStart;
            int iStart = 0;
            int iEnd = 0;
            int iLenght = 0;

            string[] arrayContacts;

            arrayContacts = textBox_Contact.Text.Split(new string[] { "," }, StringSplitOptions.None);
            foreach (string szCur in arrayContacts)
            {
                if (!string.IsNullOrEmpty(szCur))
                {
                    if ((iEnd >= 0) && (iEnd <= textBox_Contact.Text.Length))
                    {
                        iEnd = iStart + szCur.Length;
                        iLenght = szCur.Length;

                        if ((iPos >= iStart) && (iPos <= iEnd) &&
                            (iStart >= 0) && (iEnd >= 0))
                        {
                            if (-1 != szCur.IndexOf("<"))
                            {
                                bSelect = true;
                                textBox_Contact.SelectionStart = iStart;
                                textBox_Contact.SelectionLength = iLenght;
                            }

                            return;
                        }
                        iStart = iStart + szCur.Length + 1;
                    }
                }
                else
                {
                    iStart+= 1;
                }
            }  
        }

        /// <summary>
        /// True when the caret's entry has no '&lt;' and either the caret is 40 or more characters
        /// into it or the entry is already 40 or longer; tagged entries and carets outside any
        /// entry give false. For example, "Ann," followed by 41 characters, with the caret at 45,
        /// gives iStart 4 and iLen 41, so the result is true.
        /// </summary>
        private bool Over40Chars()
        {
            bool bRet = false;
            int iPos = textBox_Contact.SelectionStart;
            int iStart = 0;
            int iEnd = 0;
            int iLen = 0;

            string[] arrayContacts;

            arrayContacts = textBox_Contact.Text.Split(new string[] { "," }, StringSplitOptions.None);
            foreach (string szCur in arrayContacts)
            {
                if (!string.IsNullOrEmpty(szCur))
                {
                    if ((iEnd >= 0) && (iEnd <= textBox_Contact.Text.Length))
                    {
                        iEnd = iStart + szCur.Length;
                        iLen = szCur.Length;

                        if ((iPos >= iStart) && (iPos <= iEnd) &&
                            (iStart >= 0) && (iEnd >= 0))
                        {
                            if (-1 == szCur.IndexOf("<") && (iPos - iStart >= 40 || iLen >= 40))
                                bRet = true;
                            break;
                        }
                        iStart = iStart + szCur.Length + 1;
                    }
                }
                else
                {
                    iStart+= 1;
                }
            }     

            return bRet;
        }
    }
}
