/*
 * Owner-drawn drop-down list of five dash styles, each painted as a sample line. Each item's Tag
 * holds its DashStyle, which Find, drawing and selection read back. m_DashStyle holds the current
 * style and is set three ways: the DashStyle and DashStyleString properties (which also move
 * SelectedIndex), Select, or a user selection picked up in OnSelectedIndexChanged.
 */
namespace DashStyleComboBoxClassLibrary
{
	#region Using Directives

	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using ItemObjectClassLibrary;

	#endregion

	/// <summary>
	/// DashStyle コンボボックスクラスです。
	/// </summary>
	public class DashStyleComboBox : ComboBox
	{
		#region Private Variables

		private System.Drawing.Drawing2D.DashStyle m_DashStyle;

		#endregion

		#region Public Constructors

		public DashStyleComboBox()
		{
			this.Items.AddRange(new ItemObject[]
			{
				new ItemObject(System.Drawing.Drawing2D.DashStyle.Solid),
				new ItemObject(System.Drawing.Drawing2D.DashStyle.Dash),
				new ItemObject(System.Drawing.Drawing2D.DashStyle.Dot),
				new ItemObject(System.Drawing.Drawing2D.DashStyle.DashDot),
				new ItemObject(System.Drawing.Drawing2D.DashStyle.DashDotDot),
			});

			// OwnerDrawFixed makes OnDrawItem paint every item, and DropDownList stops free text,
			// so only listed styles can be chosen.
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			// Goes through the property so the Dot item is selected as well as stored.
			this.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// Names are case-sensitive; any other string, including null or "Custom", falls back to
		/// Dot.
		/// </summary>
		private System.Drawing.Drawing2D.DashStyle ParseDashStyle(string strDashStyle)
		{
			System.Drawing.Drawing2D.DashStyle dashStyle;

			switch (strDashStyle)
			{
				case "Solid":
					dashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
					break;

				case "Dash":
					dashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					break;

				case "Dot":
					dashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;

				case "DashDot":
					dashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
					break;

				case "DashDotDot":
					dashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
					break;

				default:
					dashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
					break;
			}

			return dashStyle;
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Linear search on each item's Tag; returns -1 for a style not in the list, such as
		/// Custom, and setting SelectedIndex to -1 clears the selection.
		/// </summary>
		public int Find(System.Drawing.Drawing2D.DashStyle dashStyle)
		{
			int nIndex = -1;

			for (int nCount = 0; nCount < this.Items.Count; nCount++)
			{
				if ((System.Drawing.Drawing2D.DashStyle)(((ItemObject)this.Items[nCount]).Tag) == dashStyle)
				{
					nIndex = nCount;
					break;
				}
			}

			return nIndex;
		}

		public void Select(string strDashStyle)
		{
			this.SelectedIndex = this.Find(this.ParseDashStyle(strDashStyle));
		}

		public void Select(System.Drawing.Drawing2D.DashStyle dashStyle)
		{
			this.SelectedIndex = this.Find(dashStyle);
		}

		#endregion

		#region Public Properties

		public string DashStyleString
		{
			get
			{
				// Gives the enum member name of the stored style, e.g. "DashDot".
				return Enum.GetName(this.DashStyle.GetType(), this.m_DashStyle);
			}
			set
			{
				// The assignment inside the argument stores the parsed style before selecting, so
				// m_DashStyle keeps it even when Find finds no item.
				this.SelectedIndex = this.Find(this.m_DashStyle = this.ParseDashStyle(value));
			}
		}

		public System.Drawing.Drawing2D.DashStyle DashStyle
		{
			get
			{
				return this.m_DashStyle;
			}
			set
			{
				// A style not in the list, such as Custom, stays in m_DashStyle while the box
				// shows no selection.
				this.SelectedIndex = this.Find(this.m_DashStyle = value);
			}
		}

		#endregion

		#region Protected Functions

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			Pen pen = null;

			try
			{
				base.OnDrawItem(e);
				e.DrawBackground();
				// A 2 px pen in the inverse of the background color, so the line stays visible on
				// normal and highlighted rows, e.g. a white background gives a black line.
				pen = new Pen(Color.FromArgb(
					255 - e.BackColor.R,
					255 - e.BackColor.G,
					255 - e.BackColor.B), 2);
				// Items[e.Index] throws when the index is -1; the catch swallows this and the pen
				// is still disposed in finally.
				pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)(((ItemObject)this.Items[e.Index]).Tag);
				// The line runs 8 px in from each side at half the item height.
				Point p1 = new Point(e.Bounds.X + 8, e.Bounds.Y + e.Bounds.Height / 2);
				Point p2 = new Point(e.Bounds.X + e.Bounds.Width - 8, e.Bounds.Y + e.Bounds.Height / 2);
				e.Graphics.DrawLine(pen, p1, p2);
				e.DrawFocusRectangle();
				return;
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				if (pen != null)
				{
					pen.Dispose();
					pen = null;
				}
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);	
			// Copies the user's choice into m_DashStyle; when nothing is selected the last style
			// is kept.
			if (this.SelectedItem != null)
			{
				this.m_DashStyle = (System.Drawing.Drawing2D.DashStyle)(((ItemObject)this.SelectedItem).Tag);
			}
		}

		#endregion
	}
}
