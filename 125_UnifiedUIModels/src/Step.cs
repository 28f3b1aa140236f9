using System;
using UnifiedUI.Models.Interfaces;

namespace UnifiedUI.Models
{
	public class Step : ILoopItem
	{
		public event EventHandler NameChanged;
		public event EventHandler TextChanged;
		public event EventHandler ImageChanged;


		private string name;
		private string text;
		private string image;

		/// <summary>
		/// Text and Image are set before Name, because a missing name is derived from Text.
		/// </summary>
		public Step(string text = "", string image = "status.unknown.selected.circular", string name = null)
		{
			Text = text;
			Image = image;
			// With no name given, the name is the text with spaces removed, e.g. "Load Data" gives
			// "LoadData". If both text and name are null, Name stays null.
			Name = name == null && text != null ? Text.Replace(" ", string.Empty) : name;
		}

		/// <summary>
		/// The name used to code the step
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; if (NameChanged != null) { NameChanged(this, EventArgs.Empty); } }
		}

		/// <summary>
		/// What is show on screen for a user
		/// </summary>
		public string Text
		{
			get { return text; }
			set { text = value; if (TextChanged != null) { TextChanged(this, EventArgs.Empty); } }
		}

		/// <summary>
		/// The image, emoji or placeholder text to render as the image for this step, usually to do with status
		/// </summary>
		public string Image
		{
			get { return image; }
			set { image = value; if (ImageChanged != null) { ImageChanged(this, EventArgs.Empty); } }
		}
	}
}
