using System;
using System.Windows.Media;

namespace UnifiedUI.Models
{
	/// <summary>
	/// Only Color announces changes; Label raises no event.
	/// </summary>
	public class Tag
	{
		/// <summary>
		/// This is the text label for the tag and what will show on the control, but not for the colour.
		/// </summary>
		public string Label { get; set;  }
		/// <summary>
		/// The brush colour of the Tag to show instead of the default, this could be a resource colour pallete colour
		/// </summary>
		public Brush Color {
			get { return color; }
			set { color = value; if(ColorChanged != null) { ColorChanged(this, EventArgs.Empty); } }
		}

		private Brush color;

		public event EventHandler ColorChanged;

	}
}
