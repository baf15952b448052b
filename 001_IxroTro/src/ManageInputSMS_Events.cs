/*
 * Delegates raised by an SMS input box: a changed text for letter counting, a send carrying the
 * text, and a request to open an icon panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxroTro
{
    /// <summary>
    /// 簡訊輸入盒內容有變動
    /// </summary>
    public delegate void Event_SMSLB_InputBox_CountLetter(String szText);

    /// <summary>
    /// 當使用者按下寄送鈕
    /// </summary>
    public delegate void Event_SMSLB_InputBox_SendSMS(String szText);

    public delegate void Event_SMSLB_InputBox_OpenIconPanel();
}
