/*
 * Provides a branded search box that shows a hint while no query is entered and reports the
 * current query to subscribers. It also swaps a clear image's picture on hover, press and release.
 * The constructor stores the hint and loads brand images. The text-change handler treats any text
 * starting with the hint as no query, keeps bSerachEmpty in step, and raises
 * mEV_SearchBar_TextChanged with an empty string in place of the hint. Clicking or pressing a key
 * in a box that still holds the hint wipes it first. Releasing the clear image puts the hint back
 * and raises mEV_SearchBar_GotFocus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace IxroTro
{
    /// <summary>
    /// Interaction logic for Contact_SearchBar.xaml
    /// </summary>
    public partial class Contact_SearchBar : UserControl
    {
        #region --Contact_SearchBar() --
        /// <summary>
        /// True while the box holds no query, meaning it is empty or starts with the hint. The
        /// hover, leave and press handlers change the clear image only when this is false, so the
        /// idle icon stays on an empty box.
        /// </summary>
        private bool bSerachEmpty = true;

        /// <summary>
        /// Brand codes compared against the constructor's iBrand. They are distinct powers of two,
        /// but this class only tests them for equality.
        /// </summary>
        private int ENUM_GATEWAY = 1;
        private int ENUM_CALMELIX = 2;
        private int ENUM_FOUNDER = 4;

        /// <summary>
        /// The hint shown when no query exists. szSearchText holds the query last reported to
        /// subscribers, and it is empty whenever the box starts with the hint.
        /// </summary>
        private string szDefaultSearchText;
        private string szSearchText;
        /// <summary>
        /// DefaultSearchText must not be null: every hint check passes it to IndexOf.
        /// </summary>
        public Contact_SearchBar(int iBrand, string DefaultSearchText)
        {
            InitializeComponent();
            // The hint is stored before it is written into the box. Any text-change handling set
            // off by the next line then compares against the real hint rather than null, which
            // IndexOf rejects with an exception.
            this.szDefaultSearchText = DefaultSearchText;
            this.textBox_Search.Text = DefaultSearchText;
            this.szSearchText = "";
            this.InitImage(iBrand);    
        }
        /// <summary>
        /// Brand values other than 1, 2 and 4 fall through to the Alririo images. Only the idle
        /// icon and the three frame pieces vary by brand; the hover, normal and pressed clear
        /// images are shared.
        /// </summary>
        private void InitImage(int iBrand)
        {
            if (this.ENUM_GATEWAY == iBrand)
            {
                this.URI_Close_D = new Uri("ResourceFiles\\Gateway\\Main_SearchIcon_N.png", UriKind.Relative);
                this.URI_Left = new Uri("ResourceFiles\\Gateway\\Main_Search_N_left.png", UriKind.Relative);
                this.URI_Middle = new Uri("ResourceFiles\\Gateway\\Main_Search_N_center.png", UriKind.Relative);
                this.URI_Right = new Uri("ResourceFiles\\Gateway\\Main_Search_N_right.png", UriKind.Relative);
            }
            else if (this.ENUM_CALMELIX == iBrand)
            {
                this.URI_Close_D = new Uri("ResourceFiles\\PB\\Main_SearchIcon_N.png", UriKind.Relative);
                this.URI_Left = new Uri("ResourceFiles\\PB\\Main_Search_N_left.png", UriKind.Relative);
                this.URI_Middle = new Uri("ResourceFiles\\PB\\Main_Search_N_center.png", UriKind.Relative);
                this.URI_Right = new Uri("ResourceFiles\\PB\\Main_Search_N_right.png", UriKind.Relative);            
            }
            else if (this.ENUM_FOUNDER == iBrand)
            {
                this.URI_Close_D = new Uri("ResourceFiles\\Founder\\Main_SearchIcon_N.png", UriKind.Relative);
                this.URI_Left = new Uri("ResourceFiles\\Founder\\Main_Search_N_left.png", UriKind.Relative);
                this.URI_Middle = new Uri("ResourceFiles\\Founder\\Main_Search_N_center.png", UriKind.Relative);
                this.URI_Right = new Uri("ResourceFiles\\Founder\\Main_Search_N_right.png", UriKind.Relative);
            }
            else
            {
                this.URI_Close_D = new Uri("ResourceFiles\\Alririo\\Main_SearchIcon_N.png", UriKind.Relative);
                this.URI_Left = new Uri("ResourceFiles\\Alririo\\Main_Search_N_left.png", UriKind.Relative);
                this.URI_Middle = new Uri("ResourceFiles\\Alririo\\Main_Search_N_center.png", UriKind.Relative);
                this.URI_Right = new Uri("ResourceFiles\\Alririo\\Main_Search_N_right.png", UriKind.Relative);
            }
            this.URI_Close_H = new Uri("ResourceFiles\\Main_SearchClose_H.png", UriKind.Relative);
            this.URI_Close_N = new Uri("ResourceFiles\\Main_SearchClose_N.png", UriKind.Relative);
            this.URI_Close_P = new Uri("ResourceFiles\\Main_SearchClose_P.png", UriKind.Relative);

            // The clear image starts on the idle icon, matching bSerachEmpty's initial true. Each
            // picture is a new BitmapImage whose UriSource is set between BeginInit and EndInit,
            // so the source takes effect on EndInit.
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = URI_Close_D;
            bitmap.EndInit();
            this.image_Clear.Source = bitmap;

            BitmapImage bitmapLeft = new BitmapImage();
            bitmapLeft.BeginInit();
            bitmapLeft.UriSource = URI_Left;
            bitmapLeft.EndInit();
            this.image_Search_Left.Source = bitmapLeft;

            BitmapImage bitmapCenter = new BitmapImage();
            bitmapCenter.BeginInit();
            bitmapCenter.UriSource = URI_Middle;
            bitmapCenter.EndInit();
            this.image_Search_Center.Source = bitmapCenter;

            BitmapImage bitmapRight = new BitmapImage();
            bitmapRight.BeginInit();
            bitmapRight.UriSource = URI_Right;
            bitmapRight.EndInit();
            this.image_Search_Right.Source = bitmapRight;
        }
        #region --View Graphic --
        /// <summary>
        /// Image locations are chosen once by InitImage. The handlers build a fresh BitmapImage
        /// from them on each state change.
        /// </summary>
        private Uri URI_Close_H;
        private Uri URI_Close_N;
        private Uri URI_Close_P;
        private Uri URI_Close_D;
        private Uri URI_Left;
        private Uri URI_Middle;
        private Uri URI_Right;

        /// <summary>
        /// Shows the hover picture only when a query exists. With an empty box the idle icon is
        /// left in place.
        /// </summary>
        private void image_Clear_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!this.bSerachEmpty)
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = URI_Close_H;
                bitmap.EndInit();
                this.image_Clear.Source = bitmap;               
            }        
        }
        private void image_Clear_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!this.bSerachEmpty)
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = URI_Close_N;
                bitmap.EndInit();
                this.image_Clear.Source = bitmap;
            }
        }
        /// <summary>
        /// Resets whatever bSerachEmpty holds: idle icon, empty flag, hint back in the box, then a
        /// notice to focus subscribers. When textBox_Search_TextChanged handles the restored text,
        /// the text starts with the hint, so subscribers receive an empty query.
        /// </summary>
        private void image_Clear_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = URI_Close_D;
            bitmap.EndInit();
            this.image_Clear.Source = bitmap;
            this.bSerachEmpty = true;
            this.textBox_Search.Text = this.szDefaultSearchText;
            if(this.mEV_SearchBar_GotFocus!=null)
            {
                this.mEV_SearchBar_GotFocus();
            }
        }
        /// <summary>
        /// The pressed picture appears only for a non-empty query. The release handler then
        /// replaces it with the idle icon.
        /// </summary>
        private void image_Clear_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!this.bSerachEmpty)
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = URI_Close_P;
                bitmap.EndInit();
                this.image_Clear.Source = bitmap;       
            }           
        }
        /// <summary>
        /// Classifies the new text in three ordered cases and always ends by reporting
        /// szSearchText. With hint "Search", the texts "Search" and "Search abc" both start with
        /// the hint, so the query becomes "". An empty text is also no query. "Sea" gives IndexOf
        /// -1, so it is a real query: bSerachEmpty turns false and the normal clear picture shows.
        /// </summary>
        private void textBox_Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            //:--step 1 抓search text   
            this.szSearchText = this.textBox_Search.Text;
            
            //--如果player 把defaulttext變清空, 則設空字串傳進去
            if (this.textBox_Search.Text.IndexOf(this.szDefaultSearchText) == 0)
            {
                this.szSearchText = "";
                // The idle icon is reloaded only on a change from non-empty. Repeated hint text
                // therefore does not rebuild the bitmap.
                if (!this.bSerachEmpty)
                {
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.UriSource = URI_Close_D;
                    bitmap.EndInit();
                    this.image_Clear.Source = bitmap;
                }
                this.bSerachEmpty = true;                
            }
            else if (textBox_Search.Text.Length == 0)
            {
                this.bSerachEmpty = true;
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = URI_Close_D;
                bitmap.EndInit();
                this.image_Clear.Source = bitmap;
            }
            else if (textBox_Search.Text.Length > 0)
            {
                this.bSerachEmpty = false;
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = URI_Close_N;
                bitmap.EndInit();
                this.image_Clear.Source = bitmap;
            }
            // Raised on every change, including with "" when the hint is shown or the box is
            // emptied. Subscribers see an empty string for no query.
            if( this.mEV_SearchBar_TextChanged!=null )
            {
                this.mEV_SearchBar_TextChanged( this.szSearchText);
            }            
        }
        /// <summary>
        /// Removing the hint before the click lands keeps the user's input from joining the hint
        /// text. Setting Text here starts another text change, which reports an empty query.
        /// </summary>
        private void textBox_Search_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (textBox_Search.Text.IndexOf(this.szDefaultSearchText) == 0)
            {
                textBox_Search.Text = "";
                szSearchText = "";
            }
        }
        /// <summary>
        /// Same clearing as for a click, applied on a key press so a user who types without
        /// clicking does not type after the hint.
        /// </summary>
        private void textBox_Search_KeyDown(object sender, KeyEventArgs e)
        {
            if (textBox_Search.Text.IndexOf(this.szDefaultSearchText) == 0)
            {
                textBox_Search.Text = "";
                szSearchText = "";
            }
        }
        /// <summary>
        /// Forwards focus inside the grid to subscribers with no arguments. The clear image's
        /// release handler raises the same event.
        /// </summary>
        private void Grid_GotFocus(object sender, RoutedEventArgs e)
        {
            if(this.mEV_SearchBar_GotFocus!=null)
            {
                this.mEV_SearchBar_GotFocus();
            }
        }
        #endregion

        #endregion
        #region --Event_SearchBar--
        /// <summary>
        /// Text subscribers receive the query string, which is empty for no query. Focus
        /// subscribers get a no-argument notice on focus or clear.
        /// </summary>
        public event Event_SearchBar_TextChanged mEV_SearchBar_TextChanged;
        public event Event_SearchBar_GotFocus mEV_SearchBar_GotFocus;
        #endregion    
    }
}
