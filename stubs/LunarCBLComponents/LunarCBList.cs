// Stand-in for the LunarCBLComponents check-box list control that the contact import windows use
// (Contact_ImportList, Contact_ViewList, Contact_ImportProgress). A small WinForms list: columns, rows
// of sub-items, a check box per row in a check-box column and one in that column's header, row
// selection, scrolling, ColumnClickedEvent for header clicks and Click for clicks. Only the members
// those windows use; the look-only settings are kept and drawn plainly.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace LunarCBLComponents.Controls
{
	public enum GLActivatedEmbeddedTypes { None }
	public enum GLControlStyles { XP, Flat }
	public enum GLGridLines { None, gridBoth }
	public enum GLGridLineStyles { gridSolid, Horizontal }
	public enum GLGridTypes { gridOnExists, Row }
	public enum SortTypes { None }

	public class ClickEventArgs : EventArgs
	{
		public ClickEventArgs(int column)
		{
			ColumnIndex = column;
		}

		public int ColumnIndex { get; private set; }
	}

	public class GLColumn
	{
		public string Name { get; set; }
		public string Text { get; set; }
		public int Width { get; set; }
		public ContentAlignment TextAlignment { get; set; }
		public bool CheckBoxes { get; set; }
		/// <summary>The state of the header's check box.</summary>
		public bool Checked { get; set; }
		public bool ColumnHeaderCheckBox { get; set; }
		public int ImageIndex { get; set; }
		public bool NumericSort { get; set; }
		public GLActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }
	}

	public class LCBLSubItem
	{
		public string Text { get; set; }
		public bool Checked { get; set; }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public bool ForceText { get; set; }
		public HorizontalAlignment ImageAlignment { get; set; }
		public int ImageIndex { get; set; }
	}

	public class LCBLItem
	{
		public LCBLItem()
		{
			SubItems = new LCBLCollection<LCBLSubItem>(null);
		}

		public string Text { get; set; }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Color RowBorderColor { get; set; }
		public int RowBorderSize { get; set; }
		public LCBLCollection<LCBLSubItem> SubItems { get; private set; }
	}

	/// <summary>Columns, rows or cells; a change redraws the list that owns it.</summary>
	public class LCBLCollection<T> : CollectionBase
	{
		readonly LunarCBList owner;

		public LCBLCollection(LunarCBList owner)
		{
			this.owner = owner;
		}

		public T this[int index]
		{
			get { return (T)List[index]; }
		}

		public void AddRange(T[] values)
		{
			foreach (T value in values)
			{
				List.Add(value);
			}
		}

		protected override void OnInsertComplete(int index, object value)
		{
			Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Changed();
		}

		protected override void OnClearComplete()
		{
			Changed();
		}

		void Changed()
		{
			if (owner != null)
			{
				owner.ListChanged();
			}
		}
	}

	public class LunarCBList : UserControl
	{
		public delegate void ClickedEventHandler(object source, ClickEventArgs e);

		/// <summary>A click on a column header.</summary>
		public event ClickedEventHandler ColumnClickedEvent;

		int selected = -1;

		public LunarCBList()
		{
			Columns = new LCBLCollection<GLColumn>(this);
			Items = new LCBLCollection<LCBLItem>(this);
			HeaderHeight = 20;
			ItemHeight = 20;
			HeaderVisible = true;
			GridColor = Color.LightGray;
			SelectionColor = SystemColors.Highlight;
			SelectedTextColor = SystemColors.HighlightText;
			SuperFlatHeaderColor = SystemColors.Control;
			AutoScroll = true;
			DoubleBuffered = true;
		}

		public LCBLCollection<GLColumn> Columns { get; private set; }
		public LCBLCollection<LCBLItem> Items { get; private set; }
		public int HeaderHeight { get; set; }
		public bool HeaderVisible { get; set; }
		public int ItemHeight { get; set; }
		public Color GridColor { get; set; }
		public GLGridLines GridLines { get; set; }
		public GLGridLineStyles GridLineStyle { get; set; }
		public GLGridTypes GridTypes { get; set; }
		public bool Selectable { get; set; }
		public bool FullRowSelect { get; set; }
		public Color SelectionColor { get; set; }
		public Color SelectedTextColor { get; set; }
		public Color SuperFlatHeaderColor { get; set; }
		public GLControlStyles ControlStyle { get; set; }
		public ImageList ImageList { get; set; }
		public bool AllowColumnResize { get; set; }
		public bool AllowMultiselect { get; set; }
		public Color AlternateBackground { get; set; }
		public bool AlternatingColors { get; set; }
		public bool AutoHeight { get; set; }
		public bool BackgroundStretchToFit { get; set; }
		public bool HeaderWordWrap { get; set; }
		public bool HotColumnTracking { get; set; }
		public bool HotItemTracking { get; set; }
		public Color HotTrackingColor { get; set; }
		public bool HoverEvents { get; set; }
		public int HoverTime { get; set; }
		public bool ItemWordWrap { get; set; }
		public bool ShowFocusRect { get; set; }
		public SortTypes SortType { get; set; }

		public bool ShowBorder
		{
			get { return BorderStyle != BorderStyle.None; }
			set { BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
		}

		int Top0
		{
			get { return HeaderVisible ? HeaderHeight : 0; }
		}

		internal void ListChanged()
		{
			if (selected >= Items.Count)
			{
				selected = -1;
			}
			AutoScrollMinSize = new Size(0, Top0 + Items.Count * ItemHeight);
			Invalidate();
		}

		int ColumnAt(int x)
		{
			for (int c = 0, left = 0; c < Columns.Count; left += Columns[c].Width, c++)
			{
				if (x >= left && x < left + Columns[c].Width)
				{
					return c;
				}
			}
			return -1;
		}

		/// <summary>A header click raises ColumnClickedEvent; a row click selects the row and flips the check box under the mouse.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			int column = ColumnAt(e.X);
			if (e.Y < Top0)
			{
				if (column >= 0 && ColumnClickedEvent != null)
				{
					ColumnClickedEvent(this, new ClickEventArgs(column));
				}
			}
			else
			{
				int row = (e.Y - Top0 - AutoScrollPosition.Y) / ItemHeight;
				if (row < Items.Count)
				{
					if (Selectable)
					{
						selected = row;
					}
					if (column >= 0 && Columns[column].CheckBoxes && column < Items[row].SubItems.Count)
					{
						Items[row].SubItems[column].Checked = !Items[row].SubItems[column].Checked;
					}
				}
			}
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Invalidate();
		}

		void DrawCell(Graphics g, Rectangle cell, GLColumn column, bool box, bool check, string text, Color fore)
		{
			if (box)
			{
				ControlPaint.DrawCheckBox(g, new Rectangle(cell.X + (cell.Width - 13) / 2, cell.Y + (cell.Height - 13) / 2, 13, 13), check ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
			}
			else if (!string.IsNullOrEmpty(text))
			{
				TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
				if (column.TextAlignment == ContentAlignment.MiddleCenter)
				{
					flags |= TextFormatFlags.HorizontalCenter;
				}
				TextRenderer.DrawText(g, text, Font, new Rectangle(cell.X + 3, cell.Y, cell.Width - 6, cell.Height), fore, flags);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			using (Pen grid = new Pen(GridColor))
			{
				int top = Top0 + AutoScrollPosition.Y;
				for (int i = 0; i < Items.Count; i++)
				{
					Rectangle row = new Rectangle(0, top + i * ItemHeight, ClientSize.Width, ItemHeight);
					if (row.Bottom < Top0 || row.Top > ClientSize.Height)
					{
						continue;
					}
					LCBLItem item = Items[i];
					bool isSelected = i == selected;
					using (Brush back = new SolidBrush(isSelected ? SelectionColor : (item.BackColor.IsEmpty ? BackColor : item.BackColor)))
					{
						g.FillRectangle(back, row);
					}
					for (int c = 0, x = 0; c < Columns.Count && c < item.SubItems.Count; x += Columns[c].Width, c++)
					{
						LCBLSubItem sub = item.SubItems[c];
						DrawCell(g, new Rectangle(x, row.Y, Columns[c].Width, ItemHeight), Columns[c], Columns[c].CheckBoxes, sub.Checked, sub.Text, isSelected ? SelectedTextColor : item.ForeColor);
						if (GridLines != GLGridLines.None)
						{
							g.DrawLine(grid, x + Columns[c].Width - 1, row.Y, x + Columns[c].Width - 1, row.Bottom);
						}
					}
					if (GridLines != GLGridLines.None || GridTypes == GLGridTypes.Row)
					{
						g.DrawLine(grid, 0, row.Bottom - 1, row.Right, row.Bottom - 1);
					}
				}
				if (HeaderVisible)
				{
					Rectangle header = new Rectangle(0, 0, ClientSize.Width, HeaderHeight);
					using (Brush back = new SolidBrush(SuperFlatHeaderColor))
					{
						g.FillRectangle(back, header);
					}
					for (int c = 0, x = 0; c < Columns.Count; x += Columns[c].Width, c++)
					{
						Rectangle cell = new Rectangle(x, 0, Columns[c].Width, HeaderHeight);
						DrawCell(g, cell, Columns[c], Columns[c].ColumnHeaderCheckBox, Columns[c].Checked, Columns[c].Text, ForeColor);
						g.DrawLine(grid, cell.Right - 1, 0, cell.Right - 1, HeaderHeight);
					}
					g.DrawLine(grid, 0, HeaderHeight - 1, header.Right, HeaderHeight - 1);
				}
			}
			base.OnPaint(e);
		}
	}
}
