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
            this.col = 0;
        }

        public virtual int Compare(object x, object y)
        {
            ListViewItem item;
            ListViewItem item2 = null;
            item = null;
            item2 = (ListViewItem) x;
            item = (ListViewItem) y;
            // Compares y's text before x's, so rows sort in descending text order; both rows need
            // a subitem at this column.
            return string.Compare(item.SubItems[this.col].Text, item2.SubItems[this.col].Text);
        }
    }
}
