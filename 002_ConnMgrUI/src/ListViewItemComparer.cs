/*
 * Orders ListView rows by the text in one chosen column.
 */
namespace ConnMgrUI
{
    using System.Collections;
    using System.Windows.Forms;

    public class ListViewItemComparer : IComparer
    {
        private int col;

        public ListViewItemComparer(int column)
        {
            this.col = column;
        }

        public ListViewItemComparer()
        {
            // Column 0 holds the item's own main text.
            this.col = 0;
        }

        public virtual int Compare(object x, object y)
        {
            ListViewItem itemX = (ListViewItem) x;
            ListViewItem itemY = (ListViewItem) y;
            // Comparing Y against X reverses the usual order, so rows sort in descending text
            // order.
            return string.Compare(itemY.SubItems[this.col].Text, itemX.SubItems[this.col].Text);
        }
    }
}
