namespace BitLaboratory.Windows.NavigationPanes.Drawing
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Windows.Forms.VisualStyles;

	/// <summary>
	/// How the controls fill their gradients.
	/// </summary>
	public enum GradientStyle
	{
		/// <summary>A linear gradient from StartColor to EndColor at Angle.</summary>
		Normal
	}

	/// <summary>
	/// Gradient settings of one part of a control; a change repaints the owner.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GradientColor
	{
		#region Fields
		private readonly Control _owner;
		private float _angle = 90;
		private Color _startColor, _endColor;
		#endregion

		public GradientColor(Control owner, Color startColor, Color endColor)
		{
			_owner = owner;
			_startColor = startColor;
			_endColor = endColor;
		}

		#region Properties
		public float Angle { get { return _angle; } set { _angle = value; Changed(); } }

		public Color StartColor { get { return _startColor; } set { _startColor = value; Changed(); } }

		public Color EndColor { get { return _endColor; } set { _endColor = value; Changed(); } }
		#endregion

		#region Drawing
		/// <summary>
		/// Fills bounds with the gradient, or with the themed look of element where visual
		/// styles are wanted, on and supported.
		/// </summary>
		public void Fill(Graphics g, Rectangle bounds, bool useVisualStyles, VisualStyleElement element)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;
			if (useVisualStyles && Application.RenderWithVisualStyles && VisualStyleRenderer.IsElementDefined(element))
				new VisualStyleRenderer(element).DrawBackground(g, bounds);
			else
				using (Brush brush = new LinearGradientBrush(bounds, _startColor, _endColor, _angle))
					g.FillRectangle(brush, bounds);
		}

		private void Changed()
		{
			if (_owner != null)
				_owner.Invalidate();
		}

		public override string ToString()
		{
			return _startColor.Name + " - " + _endColor.Name;
		}
		#endregion
	}
}

namespace BitLaboratory.Windows.NavigationPanes.Themes
{
	/// <summary>
	/// The theme whose look a control takes where visual styles are on and supported.
	/// </summary>
	public enum UsingThemes
	{
		WindowsXP
	}
}
