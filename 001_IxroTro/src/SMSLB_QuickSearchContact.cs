/*
 * Shows a branded bubble listing quick-search matches as clickable underlined rows, and resizes
 * itself to fit them. UpdateQucikSearchResult clears the panel, sorts the caller's list in place
 * with myReverserClass, and adds at most iMaxSearchResult rows. Clicking a row raises
 * mEV_SMSLB_QuickSearchContact_SelectContact with that row's full text. When the panel's height
 * changes, stackPanel1_SizeChanged recomputes the control's height and the middle bubble image. It
 * then reports the new height through mEV_SMSLB_QuickSearchContact_SizeChanged.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace IxroTro
{
    /// <summary>
    /// Interaction logic for SMSLB_QuickSearchContact.xaml
    /// </summary>
    public partial class SMSLB_QuickSearchContact : UserControl
    {
        #region --private var --
        ArrayList All_SearchedContacts;
        /// <summary>
        /// Cap on rows built per update. Items after the twentieth in sorted order are not shown.
        /// </summary>
        private int iMaxSearchResult = 20;

        private int ENUM_GATEWAY = 1;
        private int ENUM_CALMELIX = 2;
        private int ENUM_FOUNDER = 4;

        /// <summary>
        /// Brand code kept from the constructor. It selects the bubble images in InitImage.
        /// </summary>
        private int iBrand;
        #endregion

        #region --SMSLB_QuickSearchContact --
        public SMSLB_QuickSearchContact(int iIn_Brand)
        {
            InitializeComponent();
            this.iBrand = iIn_Brand;
            InitImage(this.iBrand);
        }
        /// <summary>
        /// Brand values other than 1, 2 and 4 use the Alririo bubble images.
        /// </summary>
        private void InitImage(int iBrand)
        {
            if (this.ENUM_GATEWAY == iBrand)
            {
                BitmapImage bitmapBottom = new BitmapImage();
                bitmapBottom.BeginInit();
                bitmapBottom.UriSource = new Uri("ResourceFiles\\Gateway\\Main_MessageBubble_bottom.png", UriKind.Relative);
                bitmapBottom.EndInit();
                this.image_Bottom.Source = bitmapBottom;

                BitmapImage bitmapMiddle = new BitmapImage();
                bitmapMiddle.BeginInit();
                bitmapMiddle.UriSource = new Uri("ResourceFiles\\Gateway\\Main_MessageBubble_middle.png", UriKind.Relative);
                bitmapMiddle.EndInit();
                this.image_Middle.Source = bitmapMiddle;

                BitmapImage bitmapTop = new BitmapImage();
                bitmapTop.BeginInit();
                bitmapTop.UriSource = new Uri("ResourceFiles\\Gateway\\Main_MessageBubble_top.png", UriKind.Relative);
                bitmapTop.EndInit();
                this.image_Top.Source = bitmapTop;            
            }
            else if (this.ENUM_CALMELIX == iBrand)
            {
                BitmapImage bitmapBottom = new BitmapImage();
                bitmapBottom.BeginInit();
                bitmapBottom.UriSource = new Uri("ResourceFiles\\PB\\Main_MessageBubble_bottom.png", UriKind.Relative);
                bitmapBottom.EndInit();
                this.image_Bottom.Source = bitmapBottom;

                BitmapImage bitmapMiddle = new BitmapImage();
                bitmapMiddle.BeginInit();
                bitmapMiddle.UriSource = new Uri("ResourceFiles\\PB\\Main_MessageBubble_middle.png", UriKind.Relative);
                bitmapMiddle.EndInit();
                this.image_Middle.Source = bitmapMiddle;

                BitmapImage bitmapTop = new BitmapImage();
                bitmapTop.BeginInit();
                bitmapTop.UriSource = new Uri("ResourceFiles\\PB\\Main_MessageBubble_top.png", UriKind.Relative);
                bitmapTop.EndInit();
                this.image_Top.Source = bitmapTop;
            }
            else if (this.ENUM_FOUNDER == iBrand)
            {
                BitmapImage bitmapBottom = new BitmapImage();
                bitmapBottom.BeginInit();
                bitmapBottom.UriSource = new Uri("ResourceFiles\\Founder\\Main_MessageBubble_bottom.png", UriKind.Relative);
                bitmapBottom.EndInit();
                this.image_Bottom.Source = bitmapBottom;

                BitmapImage bitmapMiddle = new BitmapImage();
                bitmapMiddle.BeginInit();
                bitmapMiddle.UriSource = new Uri("ResourceFiles\\Founder\\Main_MessageBubble_middle.png", UriKind.Relative);
                bitmapMiddle.EndInit();
                this.image_Middle.Source = bitmapMiddle;

                BitmapImage bitmapTop = new BitmapImage();
                bitmapTop.BeginInit();
                bitmapTop.UriSource = new Uri("ResourceFiles\\Founder\\Main_MessageBubble_top.png", UriKind.Relative);
                bitmapTop.EndInit();
                this.image_Top.Source = bitmapTop;
            }
            else
            {
                BitmapImage bitmapBottom = new BitmapImage();
                bitmapBottom.BeginInit();
                bitmapBottom.UriSource = new Uri("ResourceFiles\\Alririo\\Main_MessageBubble_bottom.png", UriKind.Relative);
                bitmapBottom.EndInit();
                this.image_Bottom.Source = bitmapBottom;

                BitmapImage bitmapMiddle = new BitmapImage();
                bitmapMiddle.BeginInit();
                bitmapMiddle.UriSource = new Uri("ResourceFiles\\Alririo\\Main_MessageBubble_middle.png", UriKind.Relative);
                bitmapMiddle.EndInit();
                this.image_Middle.Source = bitmapMiddle;

                BitmapImage bitmapTop = new BitmapImage();
                bitmapTop.BeginInit();
                bitmapTop.UriSource = new Uri("ResourceFiles\\Alririo\\Main_MessageBubble_top.png", UriKind.Relative);
                bitmapTop.EndInit();
                this.image_Top.Source = bitmapTop;
            }
           
        }
        /// <summary>
        /// Removes every row built by an earlier update. It also runs first in each update, so
        /// results never pile up across calls.
        /// </summary>
        public void ClearContacts()
        {
            this.stackPanel1.Children.Clear();
        }
        /// <summary>
        /// Each item must be a string[] with at least two elements, or the cast, the sort or the
        /// indexing throws. The caller's list is sorted in place, so the caller sees the new order.
        /// An empty list leaves the panel empty; through stackPanel1_SizeChanged the bubble then
        /// shrinks to its 40-unit floor.
        /// </summary>
        public void UpdateQucikSearchResult(ArrayList AL_In_Result)
        {
            this.ClearContacts();

            //==sorting
            IComparer myReverserClass = new myReverserClass();
            AL_In_Result.Sort(myReverserClass);
           
            int iCount = 0;
            foreach (object Contacts in AL_In_Result)
            {
                string[] pItem = (string[])Contacts;

                TextBlock textBlock = new TextBlock();
                textBlock.FontSize = 12;
                textBlock.TextWrapping = TextWrapping.Wrap;
                // Row text joins the first two elements, so {"Ann", "0912"} becomes "Ann <0912>".
                // This combined string is what a click later reports.
                textBlock.Text = pItem[0] + " <" + pItem[1] + ">";
                textBlock.Cursor = Cursors.Hand;
                textBlock.TextDecorations = TextDecorations.Underline;               
                textBlock.MouseLeftButtonUp += new MouseButtonEventHandler(ClickOneContact);
                this.stackPanel1.Children.Add(textBlock);

                // Counting after the add caps rows at exactly iMaxSearchResult. With 25 items, the
                // loop stops right after adding the twentieth.
                iCount++;
                if (iCount >=  this.iMaxSearchResult)
                {
                    break;
                }
            }        
        }
        /// <summary>
        /// Subscribers get the displayed text rather than the separate elements. Recovering the
        /// parts means parsing the "first &lt;second&gt;" form.
        /// </summary>
        private void ClickOneContact(object sender, MouseButtonEventArgs e)
        {
            TextBlock one_contact= (TextBlock)sender;

            if ( this.mEV_SMSLB_QuickSearchContact_SelectContact != null && one_contact.Text.Length > 0)
            {
                this.mEV_SMSLB_QuickSearchContact_SelectContact(one_contact.Text);
            }
        }
        #endregion        
        #region --event--
        public event Event_SMSLB_QuickSearchContact_SelectContact mEV_SMSLB_QuickSearchContact_SelectContact;
        public event Event_SMSLB_QuickSearchContact_SizeChanged mEV_SMSLB_QuickSearchContact_SizeChanged;
        /// <summary>
        /// Adds 9 and 12 to the panel's height with a floor of 40, and sets the middle image to the
        /// total less 20. A 60-high panel gives 81 and a middle of 61. An empty panel gives 21,
        /// which is raised to 40, with a middle of 20.
        /// </summary>
        private void stackPanel1_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The sender must be a StackPanel, or the cast throws.
            StackPanel stackPanel = (StackPanel) sender;            
            int iTotalHeight = 9 + (int)stackPanel.ActualHeight + 12;
            if (iTotalHeight <= 40)
            {
                iTotalHeight = 40;
            }
            this.Height = iTotalHeight;
            this.image_Middle.Height = iTotalHeight - 20;

            // Reports the clamped total height, not the panel's own height.
            if (this.mEV_SMSLB_QuickSearchContact_SizeChanged != null)
            {
                this.mEV_SMSLB_QuickSearchContact_SizeChanged(iTotalHeight);
            }        
        }  
        /// <summary>
        /// Orders items by the number at index 1, which must exist in both: shorter numbers first,
        /// and equal-length numbers in reverse case-insensitive order, so "456" sorts ahead of "123".
        /// </summary>
        public class myReverserClass : IComparer
        {
            int IComparer.Compare(Object x, Object y)
            {
                string[] pItemX = (string[])x;
                string[] pItemY = (string[])y;
                // Length decides first. X "12" against Y "345" returns -1, so the shorter X sorts
                // ahead.
                if (pItemY[1].Length > pItemX[1].Length)
                { return -1; }
                if (pItemY[1].Length < pItemX[1].Length)
                { return 1; }            
                // Passing Y before X reverses the comparer's ascending result.
                // CaseInsensitiveComparer's parameterless constructor uses the current thread's
                // culture.
                return (new CaseInsensitiveComparer()).Compare(pItemY[1], pItemX[1]);
            }
        }
        #endregion
    }
}
