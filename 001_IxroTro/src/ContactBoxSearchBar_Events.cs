/*
 * Delegates for a search bar: gaining focus, and changes to its text.
 */
using System;
using System.Windows;

namespace IxroTro
{
    public delegate void Event_SearchBar_GotFocus();
    public delegate void Event_SearchBar_TextChanged(String szText);
}
