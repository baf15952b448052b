using System;
using System.Windows;
using System.Windows.Controls;

namespace IxroTro
{
    /// <summary>
    /// 當使用者完成輸入添加聯絡人資訊時發出此事件(按下完成)
    /// </summary>
    public delegate void Event_SMSLB_ContactBox_UserInput(String szInput);

    /// <summary>
    /// 當使用者輸入聯絡人有誤時發出此事件
    /// </summary>
    public delegate void Event_SMSLB_ContactBox_InputWrong();

    /// <summary>
    /// 當使用者按下添加聯絡人時發出此事件
    /// </summary>
    public delegate void Event_SMSLB_ContactBox_AddContact();
}
