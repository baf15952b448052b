/*
 * Builds the header row of a conversation. It is a UserControl whose text is the conversation
 * label and the name joined by one space, for example label "L" and name "N" give "L N". The
 * background is tinted by brand. SMSListBox.AddConversationBar creates it and adds it to the
 * message list.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IxroTro
{
    public partial class SMSLB_ContactInfo : UserControl
    {
        /// <summary>
        /// Brand codes compared with iBrand. Values 1, 2 and 4 all map to the same gray (231, 231,
        /// 231), so only an unmatched value changes the look.
        /// </summary>
        private int ENUM_GATEWAY = 1;
        private int ENUM_CALMELIX = 2;
        private int ENUM_FOUNDER = 4;

        private string szConversationWith;

        public SMSLB_ContactInfo(int iBrand, string szConversationWith, string szName)
        {
            InitializeComponent();
            textBlock_Name.Text = szConversationWith + " " + szName;
            if (ENUM_GATEWAY == iBrand)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(231, 231, 231));
            }
            else if (ENUM_CALMELIX == iBrand)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(231, 231, 231));
            }
            else if (ENUM_FOUNDER == iBrand)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(231, 231, 231));
            }
            else
            {
                // Any other brand, for example 0 or 3, falls through to here and gets light blue.
                this.Background = new SolidColorBrush(Color.FromRgb(205, 226, 246));
            }
        }
    }
}
