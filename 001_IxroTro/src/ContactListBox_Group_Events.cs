using System;
using System.Windows;
using System.Windows.Controls;

namespace IxroTro
{
    /// <summary>
    /// 當右鍵的刪除項目被按下時發出刪除事件
    /// </summary>
    public delegate void Event_GroupItem_Menu_Delete(String szGroupName);

    /// <summary>
    /// 當右鍵的群組重新命名項目被按下時發出重新命名事件
    /// </summary>
    public delegate void Event_GroupItem_Menu_Rename(String szGroupName);

    /// <summary>
    /// 當右鍵的寄送簡訊給群組項目被按下發出寄送簡訊事件
    /// </summary>
    public delegate void Event_GroupItem_Menu_SendSMS(String szGroupName);

    /// <summary>
    /// 當使用者按下刪除聯絡人時發出此事件
    /// </summary>
    public delegate void Event_GroupItem_Contact_Menu_Delete(String szContactGUID);

    /// <summary>
    /// 當使用者按下編輯時發出此事件
    /// </summary>
    public delegate void Event_GroupItem_Contact_Menu_Edit(String szContactGUID, Boolean bUnknownGroup);

    /// <summary>
    /// 當使用者按下離開群組時發出此事件
    /// </summary>
    public delegate void Event_GroupItem_Contact_Menu_RemoveFromGroup(String szContactGUID, String sz_Old_GroupName);

    /// <summary>
    /// 當使用者按下移動到群組時發出此事件
    /// </summary>
    public delegate void Event_GroupItem_Contact_Menu_MoveToGroup(String szContactGUID, String sz_Old_GroupName, String sz_New_GroupName);

    /// <summary>
    /// 當使用者按下複製到群組時發出此事件
    /// </summary>
    public delegate void Event_GroupItem_Contact_Menu_CopyToGroup(String szContactGUID, String sz_New_GroupName);

    /// <summary>
    /// 當使用者按下其他Item的刪除時發出此事件
    /// </summary>
    public delegate void Event_GroupItem_Contact_UnSelectAll();

    /// <summary>
    /// 當使用者按下加入到我的最愛時發出此事件
    /// </summary>
    public delegate void Event_GroupItem_Contact_Menu_AddToFavorite(String szContactGUID);

    /// <summary>
    /// 當使用者按下從我的最愛中刪除時發出此事件
    /// </summary>
    public delegate void Event_GroupItem_Contact_Menu_RemoveFromFavorite(String szContactGUID);

    /// <summary>
    /// 當使用者按下傳送簡訊時發出此事件
    /// </summary>
    public delegate void Event_GroupItem_Contact_SendSMSToContact(String szContactGUID);

    /// <summary>
    /// 當使用者按下加入聯絡人時發出此事件
    /// </summary>
    public delegate void Event_GroupItem_Contact_Menu_AddToContact(String szContactGUID);
}
