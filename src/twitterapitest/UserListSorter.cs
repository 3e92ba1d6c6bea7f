using System;
using System.Collections;
using System.Windows.Forms;
using Twitter;

namespace twitterapitest
{
    /// <summary>
    /// Sorts the user list by one column and records it in Form1.userlist_sort_index, which the
    /// check marks, the drawing and the saved option read. Counts and the last update id go largest
    /// first, the new and display flags flagged first, the others by text.
    /// </summary>
    public class UserListSorter : IComparer
    {
        private int column;

        public UserListSorter(int _column)
        {
            column = _column;
            Form1.userlist_sort_index = _column;
        }

        public int Compare(object x, object y)
        {
            string a = ((ListViewItem)x).SubItems[column].Text;
            string b = ((ListViewItem)y).SubItems[column].Text;
            switch (column)
            {
                case 7:
                case 8:
                case 9:
                case 10:
                case 14:
                case 15:
                    return TwitterId.Compare(b, a);
                case 12:
                case 13:
                    return String.CompareOrdinal(b, a);
                default:
                    return String.Compare(a, b, true);
            }
        }
    }
}
