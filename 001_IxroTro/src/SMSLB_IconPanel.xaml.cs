/*
 * Builds a panel of twenty clickable emotion icons and reports the text of the chosen icon to
 * subscribers. The constructor gives each icon its picture and a tooltip from GetEmotionIconText,
 * then picks the background pictures for the brand code it receives. Each icon has four mouse
 * handlers that swap its image_Icon_BG_NN picture between the three stored background Uris. The
 * button-down handler also raises mEV_EmotionPanel_Select with that icon's text. The handlers only
 * read the Uri fields that the constructor sets.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
namespace IxroTro
{
	/// <summary>
	/// SMSLB_IconPanel.xaml 的互動邏輯
	/// </summary>
	public partial class SMSLB_IconPanel : UserControl
	{
		/// <summary>
		/// Backing delegate for mEV_EmotionPanel_Select. It is null while nobody has subscribed,
		/// which is why every button-down handler checks it before calling. Delegate.Combine and
		/// Delegate.Remove return a new delegate that replaces the stored one; they never change
		/// the old one in place.
		/// </summary>
		private Event_EmotionPanel_Select emotionPanelSelectHandler;
		/// <summary>
		/// Background Uri loaded by every MouseEnter handler. The constructor sets it from the
		/// brand folder it chooses.
		/// </summary>
		private Uri URI_Icon_BG_H;
		/// <summary>
		/// Background Uri loaded by every MouseLeftButtonDown handler. It always comes from the
		/// same brand folder as URI_Icon_BG_H.
		/// </summary>
		private Uri URI_Icon_BG_P;
		/// <summary>
		/// Background Uri loaded by the MouseLeave and MouseLeftButtonUp handlers. Unlike the other
		/// two, it names the same file whatever brand code the constructor receives.
		/// </summary>
		private Uri URI_Icon_BG_N;
		/// <summary>
		/// Brand codes are compared with iBrand by equality only. A value holding several of these
		/// bits, such as 3, matches none of them and gets the default folder. These are plain
		/// instance fields, and nothing in this file changes them after construction.
		/// </summary>
		private int ENUM_GATEWAY = 1;
		private int ENUM_CALMELIX = 2;
		private int ENUM_FOUNDER = 4;
		/// <summary>
		/// iBrand only selects the folder for the H and P backgrounds. No value is rejected; any
		/// value that matches no brand code falls through to the last pair of assignments.
		/// </summary>
		public SMSLB_IconPanel(int iBrand)
		{
			// Must run first, because the image_Icon_NN and image_Icon_BG_NN fields are null until
			// the markup is loaded, and every following line uses them.
			this.InitializeComponent();
			// Each tooltip is the same string that a left-button press on that icon sends to
			// subscribers, so the hover text matches what a click sends. Icon 1 gets ":-)".
			this.image_Icon_01.ToolTip = this.GetEmotionIconText(1);
			this.image_Icon_02.ToolTip = this.GetEmotionIconText(2);
			this.image_Icon_03.ToolTip = this.GetEmotionIconText(3);
			this.image_Icon_04.ToolTip = this.GetEmotionIconText(4);
			this.image_Icon_05.ToolTip = this.GetEmotionIconText(5);
			this.image_Icon_06.ToolTip = this.GetEmotionIconText(6);
			this.image_Icon_07.ToolTip = this.GetEmotionIconText(7);
			this.image_Icon_08.ToolTip = this.GetEmotionIconText(8);
			this.image_Icon_09.ToolTip = this.GetEmotionIconText(9);
			this.image_Icon_10.ToolTip = this.GetEmotionIconText(10);
			this.image_Icon_11.ToolTip = this.GetEmotionIconText(11);
			this.image_Icon_12.ToolTip = this.GetEmotionIconText(12);
			this.image_Icon_13.ToolTip = this.GetEmotionIconText(13);
			this.image_Icon_14.ToolTip = this.GetEmotionIconText(14);
			this.image_Icon_15.ToolTip = this.GetEmotionIconText(15);
			this.image_Icon_16.ToolTip = this.GetEmotionIconText(16);
			this.image_Icon_17.ToolTip = this.GetEmotionIconText(17);
			this.image_Icon_18.ToolTip = this.GetEmotionIconText(18);
			this.image_Icon_19.ToolTip = this.GetEmotionIconText(19);
			this.image_Icon_20.ToolTip = this.GetEmotionIconText(20);
			// Each icon shows the picture an SMS shows for the same code. An Image with no picture
			// has no size and takes no click.
			for (int i = 1; i <= 20; i++)
			{
				// A separate BitmapImage per icon. BitmapImage accepts UriSource only between
				// BeginInit and EndInit, so these three calls must stay in this order.
				BitmapImage bitmapIcon = new BitmapImage();
				bitmapIcon.BeginInit();
				// i.ToString("00") pads to two digits, so i = 7 gives EmotionICON_07.png. The same
				// padding on the next line gives the element name image_Icon_07, which keeps each
				// picture paired with its element.
				bitmapIcon.UriSource = new Uri("ResourceFiles\\EmotionICON_" + i.ToString("00") + ".png", UriKind.Relative);
				// After EndInit, the picture is given to the element found by name. If no element
				// has that name, the cast yields null and setting Source throws. If the element is
				// not an Image, the cast itself throws.
				bitmapIcon.EndInit();
				((Image)this.FindName("image_Icon_" + i.ToString("00"))).Source = bitmapIcon;
			}
			// Set before the brand checks so it is assigned on every path, including the early
			// returns below.
			this.URI_Icon_BG_N = new Uri("ResourceFiles\\SMS_EmotionIconIcon_BG_N.png", UriKind.Relative);
			// At most one of these blocks runs, because each assigns the H and P pair and then
			// returns, skipping the later checks. iBrand 1 takes the Gateway folder.
			if (this.ENUM_GATEWAY == iBrand)
			{
				this.URI_Icon_BG_H = new Uri("ResourceFiles\\Gateway\\SMS_EmotionIconIcon_BG_H.png", UriKind.Relative);
				this.URI_Icon_BG_P = new Uri("ResourceFiles\\Gateway\\SMS_EmotionIconIcon_BG_P.png", UriKind.Relative);
				return;
			}
			// Reached only when iBrand is not 1. Code 2 takes the PB folder.
			if (this.ENUM_CALMELIX == iBrand)
			{
				this.URI_Icon_BG_H = new Uri("ResourceFiles\\PB\\SMS_EmotionIconIcon_BG_H.png", UriKind.Relative);
				this.URI_Icon_BG_P = new Uri("ResourceFiles\\PB\\SMS_EmotionIconIcon_BG_P.png", UriKind.Relative);
				return;
			}
			// Reached only when iBrand is neither 1 nor 2. Code 4 takes the Founder folder.
			if (this.ENUM_FOUNDER == iBrand)
			{
				this.URI_Icon_BG_H = new Uri("ResourceFiles\\Founder\\SMS_EmotionIconIcon_BG_H.png", UriKind.Relative);
				this.URI_Icon_BG_P = new Uri("ResourceFiles\\Founder\\SMS_EmotionIconIcon_BG_P.png", UriKind.Relative);
				return;
			}
			// Default pair for every other value, for example 0, 3 or 8. This is the only path
			// without a return, and it ends the constructor.
			this.URI_Icon_BG_H = new Uri("ResourceFiles\\Alririo\\SMS_EmotionIconIcon_BG_H.png", UriKind.Relative);
			this.URI_Icon_BG_P = new Uri("ResourceFiles\\Alririo\\SMS_EmotionIconIcon_BG_P.png", UriKind.Relative);
		}
		/// <summary>
		/// Subscribers receive one argument: the emotion text of the icon that was pressed.
		/// </summary>
		public event Event_EmotionPanel_Select mEV_EmotionPanel_Select
		{
			// Synchronized locks on the panel instance while adding. Two threads subscribing at
			// once therefore cannot lose a delegate between reading the field and writing the
			// combined result.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.emotionPanelSelectHandler = (Event_EmotionPanel_Select)Delegate.Combine(this.emotionPanelSelectHandler, value);
			}
			// Removal takes the same lock. Removing a handler that was never added leaves the
			// field unchanged, and removing the last one sets it back to null.
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.emotionPanelSelectHandler = (Event_EmotionPanel_Select)Delegate.Remove(this.emotionPanelSelectHandler, value);
			}
		}
		/// <summary>
		/// Maps a code from 1 to 20 to its emotion text by testing the codes in order. Any other
		/// code, such as 0 or 21, matches no branch and gets the empty string. For i = 13, the
		/// first twelve tests fail and "(6)" is returned.
		/// </summary>
		private string GetEmotionIconText(int i)
		{
			// Starts as the empty string, so an unmatched code returns "" rather than null.
			string result = "";
			if (1 == i)
			{
				result = ":-)";
			}
			else
			{
				if (2 == i)
				{
					result = ":-D";
				}
				else
				{
					if (3 == i)
					{
						result = ";-)";
					}
					else
					{
						if (4 == i)
						{
							result = "=-O";
						}
						else
						{
							if (5 == i)
							{
								result = ":-P";
							}
							else
							{
								if (6 == i)
								{
									result = "8-)";
								}
								else
								{
									if (7 == i)
									{
										result = ":@";
									}
									else
									{
										if (8 == i)
										{
											result = ":-[";
										}
										else
										{
											if (9 == i)
											{
												result = ":S";
											}
											else
											{
												if (10 == i)
												{
													result = ":-(";
												}
												else
												{
													if (11 == i)
													{
														result = ":'(";
													}
													else
													{
														if (12 == i)
														{
															result = ":|";
														}
														else
														{
															if (13 == i)
															{
																result = "(6)";
															}
															else
															{
																if (14 == i)
																{
																	result = "(A)";
																}
																else
																{
																	if (15 == i)
																	{
																		result = ":-X";
																	}
																	else
																	{
																		if (16 == i)
																		{
																			result = "8o|";
																		}
																		else
																		{
																			if (17 == i)
																			{
																				result = "8-|";
																			}
																			else
																			{
																				if (18 == i)
																				{
																					result = "^o)";
																				}
																				else
																				{
																					if (19 == i)
																					{
																						result = ":-*";
																					}
																					else
																					{
																						if (20 == i)
																						{
																							result = "+o(";
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Single exit for every code. The tooltips and the select event both use this text, so
			// editing a string here changes both.
			return result;
		}
		/// <summary>
		/// Loads the URI_Icon_BG_H picture into the background behind icon 1. Each handler builds a
		/// new BitmapImage from a stored Uri; only the Uri is kept between events, and the
		/// background Image shows whatever picture was set last.
		/// </summary>
		private void image_Icon_01_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_01.Source = bitmapImage;
		}
		/// <summary>
		/// Puts the URI_Icon_BG_N picture back. This also replaces the pressed picture when the
		/// pointer leaves with the button still held.
		/// </summary>
		private void image_Icon_01_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_01.Source = bitmapImage;
		}
		/// <summary>
		/// Shows the URI_Icon_BG_P picture, then raises the select event with ":-)", the text for
		/// code 1. The background changes even when no one has subscribed; only the event call is
		/// skipped.
		/// </summary>
		private void image_Icon_01_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_01.Source = bitmapImage;
			// The event is raised on the press, not on the release. A subscriber therefore sees
			// the text before the button comes up, and a press that ends off the icon still
			// counts.
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(1));
			}
		}
		/// <summary>
		/// Sets the URI_Icon_BG_N picture, not URI_Icon_BG_H. After a click with the pointer still
		/// over icon 1, the background stays normal until the pointer leaves and enters again.
		/// Release sends nothing to subscribers.
		/// </summary>
		private void image_Icon_01_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_01.Source = bitmapImage;
		}
		/// <summary>
		/// The four handlers for icon 2 differ from those of icon 1 only in the background element
		/// they write, image_Icon_BG_02. A change to this picture logic must be repeated in all
		/// twenty groups to keep the icons consistent.
		/// </summary>
		private void image_Icon_02_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_02.Source = bitmapImage;
		}
		private void image_Icon_02_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_02.Source = bitmapImage;
		}
		/// <summary>
		/// Presses image_Icon_BG_02 and sends ":-D", the text for code 2. The number passed to
		/// GetEmotionIconText must match the icon's own number, or the click sends another icon's
		/// text.
		/// </summary>
		private void image_Icon_02_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_02.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(2));
			}
		}
		private void image_Icon_02_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_02.Source = bitmapImage;
		}
		private void image_Icon_03_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_03.Source = bitmapImage;
		}
		private void image_Icon_03_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_03.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 3 shows the pressed background on image_Icon_BG_03 and sends ";-)" to subscribers.
		/// </summary>
		private void image_Icon_03_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_03.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(3));
			}
		}
		private void image_Icon_03_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_03.Source = bitmapImage;
		}
		/// <summary>
		/// Hover for icon 4 writes only image_Icon_BG_04. The icon picture itself, set in the
		/// constructor, never changes here.
		/// </summary>
		private void image_Icon_04_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_04.Source = bitmapImage;
		}
		private void image_Icon_04_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_04.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 4 sends "=-O", its tooltip text, after switching its background to the pressed
		/// picture.
		/// </summary>
		private void image_Icon_04_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_04.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(4));
			}
		}
		private void image_Icon_04_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_04.Source = bitmapImage;
		}
		private void image_Icon_05_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_05.Source = bitmapImage;
		}
		private void image_Icon_05_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_05.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 5 sends ":-P". As with the other icons, nothing is sent when the handler field is
		/// null.
		/// </summary>
		private void image_Icon_05_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_05.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(5));
			}
		}
		private void image_Icon_05_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_05.Source = bitmapImage;
		}
		private void image_Icon_06_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_06.Source = bitmapImage;
		}
		private void image_Icon_06_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_06.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 6 sends "8-)" after loading URI_Icon_BG_P into image_Icon_BG_06.
		/// </summary>
		private void image_Icon_06_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_06.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(6));
			}
		}
		private void image_Icon_06_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_06.Source = bitmapImage;
		}
		private void image_Icon_07_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_07.Source = bitmapImage;
		}
		private void image_Icon_07_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_07.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 7 sends ":@", a two-character text. The texts differ in length, so subscribers
		/// cannot assume a fixed size.
		/// </summary>
		private void image_Icon_07_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_07.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(7));
			}
		}
		private void image_Icon_07_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_07.Source = bitmapImage;
		}
		private void image_Icon_08_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_08.Source = bitmapImage;
		}
		private void image_Icon_08_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_08.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 8 sends ":-[" once its background shows the pressed picture.
		/// </summary>
		private void image_Icon_08_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_08.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(8));
			}
		}
		private void image_Icon_08_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_08.Source = bitmapImage;
		}
		private void image_Icon_09_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_09.Source = bitmapImage;
		}
		private void image_Icon_09_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_09.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 9 sends ":S". Like icon 7, it has no hyphen.
		/// </summary>
		private void image_Icon_09_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_09.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(9));
			}
		}
		private void image_Icon_09_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_09.Source = bitmapImage;
		}
		/// <summary>
		/// Entering icon 10 uses the same brand-dependent hover picture as every other icon. All
		/// twenty share the one URI_Icon_BG_H value.
		/// </summary>
		private void image_Icon_10_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_10.Source = bitmapImage;
		}
		private void image_Icon_10_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_10.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 10 sends ":-(" to subscribers after the pressed background is shown.
		/// </summary>
		private void image_Icon_10_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_10.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(10));
			}
		}
		private void image_Icon_10_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_10.Source = bitmapImage;
		}
		private void image_Icon_11_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_11.Source = bitmapImage;
		}
		private void image_Icon_11_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_11.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 11 sends ":'(", which contains a single quote character. Subscribers that build
		/// quoted strings receive it unchanged from here.
		/// </summary>
		private void image_Icon_11_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_11.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(11));
			}
		}
		private void image_Icon_11_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_11.Source = bitmapImage;
		}
		private void image_Icon_12_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_12.Source = bitmapImage;
		}
		private void image_Icon_12_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_12.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 12 sends ":|" after switching image_Icon_BG_12 to the pressed picture.
		/// </summary>
		private void image_Icon_12_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_12.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(12));
			}
		}
		private void image_Icon_12_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_12.Source = bitmapImage;
		}
		private void image_Icon_13_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_13.Source = bitmapImage;
		}
		private void image_Icon_13_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_13.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 13 sends "(6)", one of the texts written in parentheses rather than as a face.
		/// </summary>
		private void image_Icon_13_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_13.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(13));
			}
		}
		private void image_Icon_13_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_13.Source = bitmapImage;
		}
		private void image_Icon_14_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_14.Source = bitmapImage;
		}
		private void image_Icon_14_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_14.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 14 sends "(A)", another parenthesised text, taken from the same lookup as its
		/// tooltip.
		/// </summary>
		private void image_Icon_14_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_14.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(14));
			}
		}
		private void image_Icon_14_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_14.Source = bitmapImage;
		}
		private void image_Icon_15_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_15.Source = bitmapImage;
		}
		private void image_Icon_15_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_15.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 15 sends ":-X" after the pressed background appears on image_Icon_BG_15.
		/// </summary>
		private void image_Icon_15_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_15.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(15));
			}
		}
		private void image_Icon_15_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_15.Source = bitmapImage;
		}
		private void image_Icon_16_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_16.Source = bitmapImage;
		}
		private void image_Icon_16_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_16.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 16 sends "8o|" to subscribers.
		/// </summary>
		private void image_Icon_16_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_16.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(16));
			}
		}
		private void image_Icon_16_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_16.Source = bitmapImage;
		}
		private void image_Icon_17_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_17.Source = bitmapImage;
		}
		private void image_Icon_17_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_17.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 17 sends "8-|". It shares its first two characters with icon 6 but is a distinct
		/// code.
		/// </summary>
		private void image_Icon_17_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_17.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(17));
			}
		}
		private void image_Icon_17_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_17.Source = bitmapImage;
		}
		private void image_Icon_18_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_18.Source = bitmapImage;
		}
		private void image_Icon_18_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_18.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 18 sends "^o)" after loading the pressed picture into image_Icon_BG_18.
		/// </summary>
		private void image_Icon_18_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_18.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(18));
			}
		}
		private void image_Icon_18_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_18.Source = bitmapImage;
		}
		private void image_Icon_19_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_19.Source = bitmapImage;
		}
		private void image_Icon_19_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_19.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 19 sends ":-*" once its background shows URI_Icon_BG_P.
		/// </summary>
		private void image_Icon_19_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_19.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(19));
			}
		}
		private void image_Icon_19_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_19.Source = bitmapImage;
		}
		/// <summary>
		/// Hover handling for the last icon, writing image_Icon_BG_20. Its group follows exactly
		/// the same pattern as icon 1.
		/// </summary>
		private void image_Icon_20_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_H;
			bitmapImage.EndInit();
			this.image_Icon_BG_20.Source = bitmapImage;
		}
		private void image_Icon_20_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_20.Source = bitmapImage;
		}
		/// <summary>
		/// Icon 20 sends "+o(", the text for the highest code GetEmotionIconText recognises. Code
		/// 21 and above would send the empty string.
		/// </summary>
		private void image_Icon_20_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_P;
			bitmapImage.EndInit();
			this.image_Icon_BG_20.Source = bitmapImage;
			if (this.emotionPanelSelectHandler != null)
			{
				this.emotionPanelSelectHandler(this.GetEmotionIconText(20));
			}
		}
		/// <summary>
		/// Restores the normal background for icon 20 on release, ending the same enter, leave,
		/// press and release cycle that every icon follows.
		/// </summary>
		private void image_Icon_20_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = this.URI_Icon_BG_N;
			bitmapImage.EndInit();
			this.image_Icon_BG_20.Source = bitmapImage;
		}
	}
}
