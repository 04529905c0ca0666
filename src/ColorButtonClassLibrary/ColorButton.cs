/*
 * Button that paints a swatch of its current color and lets the user pick a new one from a
 * ColorDialog on click. The color lives in m_Color, starts white, and changes through the Color,
 * Red, Green and Blue setters or an OK from the dialog. Each change is followed by Refresh so the
 * swatch repaints at once.
 */
namespace ColorButtonClassLibrary
{
	#region Using Directives

	using System;
	using System.Drawing;
	using System.Windows.Forms;

	#endregion

	/// <summary>
	/// カラーボタンクラス
	/// </summary>
	public class ColorButton : Button
	{
		#region Private Variables

		private Color m_Color;

		#endregion

		#region Public Constructors

		public ColorButton()
		{
			this.m_Color = Color.White;
		}

		#endregion

		#region Public Properties

		public Color Color
		{
			get
			{
				return this.m_Color;
			}
			set
			{
				this.m_Color = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// The setter rebuilds an opaque color from the new red and the old green and blue, so any
		/// alpha is reset to 255; values outside 0–255 make Color.FromArgb throw ArgumentException.
		/// </summary>
		public int Red
		{
			get
			{
				return this.m_Color.R;
			}
			set
			{
				this.m_Color = Color.FromArgb(value, this.m_Color.G, this.m_Color.B);
				this.Refresh();
			}
		}

		public int Green
		{
			get
			{
				return this.m_Color.G;
			}
			set
			{
				this.m_Color = Color.FromArgb(this.m_Color.R, value, this.m_Color.B);
				this.Refresh();
			}
		}

		public int Blue
		{
			get
			{
				return this.m_Color.B;
			}
			set
			{
				this.m_Color = Color.FromArgb(this.m_Color.R, this.m_Color.G, value);
				this.Refresh();
			}
		}

		#endregion

		#region Protected Functions

		protected override void OnPaint(PaintEventArgs e)
		{
			Brush brush = null;
			Pen pen = null;

			try
			{
				base.OnPaint(e);
				// Insets the swatch 4 px on each side; width and height shrink by 9 because
				// DrawRectangle covers one extra pixel, e.g. width 75 gives x 4 to 70 inclusive,
				// leaving 4 px on the right.
				Rectangle clip = this.ClientRectangle;
				clip.X += 4;
				clip.Y += 4;
				clip.Width -= 9;
				clip.Height -= 9;
				System.Drawing.Graphics graphics = e.Graphics;
				// Brush and pen are disposed in finally, and any painting exception is swallowed
				// so the button just shows without a swatch.
				brush = new SolidBrush(this.m_Color);
				pen =new Pen(Color.Black);
				graphics.FillRectangle(brush, clip);
				graphics.DrawRectangle(pen, clip);
				return;
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				if (brush != null)
				{
					brush.Dispose();
					brush = null;
				}

				if (pen != null)
				{
					pen.Dispose();
					pen = null;
				}
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// The dialog opens on the current color and only an OK result replaces it;
			// base.OnClick runs after the dialog closes, so Click handlers already see the new
			// color.
			using (ColorDialog colorDialog = new ColorDialog())
			{
				colorDialog.AllowFullOpen = true;
				colorDialog.FullOpen = true;
				colorDialog.AnyColor = true;
				colorDialog.SolidColorOnly = true;
				colorDialog.ShowHelp = true;
				colorDialog.Color = this.m_Color;

				if (colorDialog.ShowDialog(this.FindForm()) == DialogResult.OK)
				{
					this.m_Color = colorDialog.Color;
					this.Refresh();
				}
			}

			base.OnClick(e);
		}

		#endregion
	}
}
