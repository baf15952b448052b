/*
 * Shows one contact as a selectable row. The constructor fills the GUID, name and phone text
 * blocks and picks a hover colour from the brand value. It also loads a per-contact PNG named
 * after the GUID from the local application data folder when that file exists. Mouse handlers on
 * the overlay rectangle then swap the row background between that colour and white, and toggle the
 * check box on release.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace IxroTro
{
    /// <summary>
    /// Contact_SelectItem.xaml 的互動邏輯
    /// </summary>
    public partial class Contact_SelectItem : UserControl
    {
        private string szIconImagePath;
        private int iIn_Brand;
        /// <summary>
        /// Background applied while the pointer is over the row; it is set once in the constructor,
        /// and any brand value other than the three flags below gets the last colour.
        /// </summary>
        private System.Windows.Media.SolidColorBrush sBGColor;

        const int ENUM_GATEWAY = 0x0001;
        const int ENUM_CALMELIX = 0x0002;
        const int ENUM_FOUNDER = 0x0004;

        public Contact_SelectItem(int iBrand, string szName, string szPhone, string szInGUID)
        {
            InitializeComponent();
            iIn_Brand = iBrand;
            textBlock_GUID.Text = szInGUID;
            textBlock_Name.Text = szName;
            textBlock_Tel.Text = szPhone;
            textBlock_Bottom.Background = new SolidColorBrush(Color.FromArgb(255, 217, 217, 217));
            if (ENUM_GATEWAY == iIn_Brand)
            {
                sBGColor = new SolidColorBrush(Color.FromArgb(255, 215, 232, 159));
            }
            else if (ENUM_CALMELIX == iIn_Brand)
            {
                sBGColor = new SolidColorBrush(Color.FromArgb(255, 236, 187, 187));
            }
            else if (ENUM_FOUNDER == iIn_Brand)
            {
                sBGColor = new SolidColorBrush(Color.FromArgb(255, 240, 161, 89));
            }
            else
            {
                sBGColor = new SolidColorBrush(Color.FromArgb(255, 156, 220, 249));
            }

            // Relative folder appended to the local application data path; the file name is the
            // GUID text plus .png, so each contact's GUID selects its own image.
            szIconImagePath = @"\OEM\3G Connection Manager\Image\";

            //get path
            const int MAX_PATH = 260;
            StringBuilder path = new StringBuilder(MAX_PATH);
            // 0x001C is the shell CSIDL value for the per-user local application data folder; the
            // path is written into the 260-character buffer.
            int CSIDL_LOCAL_APPDATA = 0x001C;
            SHGetFolderPath(IntPtr.Zero, CSIDL_LOCAL_APPDATA, IntPtr.Zero, 0, path);

            string szImagePath = path.ToString() + szIconImagePath + textBlock_GUID.Text + ".png";
            if (File.Exists(szImagePath))
            {

                // The file is copied into a byte array and the bitmap reads from a MemoryStream
                // over it, so the FileStream can close at the end of this block while the image
                // keeps its data. Without a matching file the XAML image stays.
                using (FileStream fs = new FileStream(szImagePath, FileMode.Open, FileAccess.Read))
                {
                    byte[] bts = new byte[fs.Length];
                    fs.Read(bts, 0, Convert.ToInt32(fs.Length));
                    BitmapImage bm = new BitmapImage();
                    bm.BeginInit();
                    bm.StreamSource = new MemoryStream(bts);
                    bm.EndInit();
                    image_PersonIcon.Source = bm;
                }
            }
        }

        [DllImport("shell32.dll")]
        static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken,
            uint dwFlags, [Out] StringBuilder pszPath);

        public void SetTextWidth(int iWidth)
        {
            // Widths of 180 or less are ignored and the XAML sizes stay; for example, 250 sets
            // both text blocks to exactly 250.
            if (iWidth > 180)
            {
                textBlock_Name.MaxWidth = iWidth;
                textBlock_Name.Width = iWidth;
                textBlock_Tel.MaxWidth = iWidth;
                textBlock_Tel.Width = iWidth;
            }
        }

        private void rectangle_Enpand_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Negating a nullable bool keeps null, so an indeterminate box stays indeterminate.
            checkBox_Contact.IsChecked = !checkBox_Contact.IsChecked;
        }

        private void rectangle_Enpand_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Background = sBGColor;
        }

        private void rectangle_Enpand_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Background = (new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255)));
        }
    }
}
