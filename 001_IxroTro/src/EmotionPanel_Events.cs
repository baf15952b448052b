/*
 * Delegate raised with the emotion string picked in an emotion panel.
 */
using System;
using System.Windows;

namespace IxroTro
{
    public delegate void Event_EmotionPanel_Select(String szEmotion);
}
