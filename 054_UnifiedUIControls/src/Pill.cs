/*
 * A pill-shaped label control that finds its text, its cross-shaped close glyph and that glyph's
 * border in the template when it loads. When the pill is closable, mouse handlers track a press on
 * the cross and tint its border; releasing over the cross raises a bubbling Close event and hides
 * the pill. The text colour is derived from Background until FontColor is set explicitly. Changes
 * to Background, FontColor, FontSize, Size and Visibility all go through one static callback,
 * which recomputes the effective size, the text height and the cross geometry.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using UnifiedUI.Theme;
using UnifiedUI.Theme.Palettes;

namespace UnifiedUI.Controls
{
	/// <summary>
	/// Each named part is looked up in Pill_Loaded; a part the template lacks leaves its field
	/// null.
	/// </summary>
	[TemplatePart(Name = textBlockControlName, Type = typeof(TextBlock))]
	[TemplatePart(Name = crossBorderControlName, Type = typeof(Border))]
	[TemplatePart(Name = crossControlName, Type = typeof(Path))]
	public class Pill : UserControl
	{
		// Model
		private const string textBlockControlName = "PART_Text";
		private const string crossBorderControlName = "PART_CrossBorder";
		private const string crossControlName = "PART_Cross";

		/// <summary>
		/// These fields stay null until Loaded runs, so the layout helpers and mouse handlers check
		/// them before use.
		/// </summary>
		private TextBlock textBlock;
		private Border crossBorder;
		private Path cross;

		/// <summary>
		/// Set when a press starts on the cross and cleared on release, or on re-entry without the
		/// left button held, so the pressed tint survives the pointer wandering off and back.
		/// </summary>
		private bool isMouseDown;
		/// <summary>
		/// True only while AutoFontUpdate writes FontColor, so PropertyChanged can tell that write
		/// from a caller's and keep isAutoFont on.
		/// </summary>
		private bool isBackgroundUpdating;

		//Events
		public static RoutedEvent CloseEvent;

		//Dependecy Properties
		public static readonly DependencyProperty FontColorProperty = DependencyProperty.Register("FontColor", typeof(Brush), typeof(Pill), new PropertyMetadata(null, PropertyChanged));
		/// <summary>
		/// Auto means EffectiveSize is derived from FontSize in ChangeSize rather than copied from
		/// Size.
		/// </summary>
		public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(PillSizeEnum), typeof(Pill), new PropertyMetadata(PillSizeEnum.Auto, PropertyChanged));
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(Pill), new PropertyMetadata(string.Empty));
		public static readonly DependencyProperty IsClosableProperty = DependencyProperty.Register("IsClosable", typeof(bool), typeof(Pill), new PropertyMetadata(false));
		internal static readonly DependencyProperty EffectiveSizeProperty = DependencyProperty.Register("EffectiveSize", typeof(PillSizeEnum), typeof(Pill));

		public event RoutedEventHandler Close { add { AddHandler(CloseEvent, value); } remove { RemoveHandler(CloseEvent, value); } }
		public Brush FontColor { get => (Brush)GetValue(FontColorProperty); set => SetValue(FontColorProperty, value); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PillSizeEnum Size { get => (PillSizeEnum)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }
		public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
		public bool IsClosable { get => (bool)GetValue(IsClosableProperty); set => SetValue(IsClosableProperty, value); }
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal PillSizeEnum EffectiveSize { get => (PillSizeEnum)GetValue(EffectiveSizeProperty); set => SetValue(EffectiveSizeProperty, value); }

		/// <summary>
		/// These metadata overrides route the inherited Background, FontSize and Visibility
		/// properties into the same PropertyChanged callback as the pill's own properties.
		/// </summary>
		static Pill()
		{
			//Events
			CloseEvent = EventManager.RegisterRoutedEvent("Close", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ActionTextBox));
			//Style
			BackgroundProperty.OverrideMetadata(typeof(Pill), new FrameworkPropertyMetadata(PropertyChanged));
			FontSizeProperty.OverrideMetadata(typeof(Pill), new FrameworkPropertyMetadata(PropertyChanged));
			VisibilityProperty.OverrideMetadata(typeof(Pill), new FrameworkPropertyMetadata(PropertyChanged));
		}
		public Pill()
		{
			//Events
			Loaded += Pill_Loaded;
			Unloaded += Pill_Unloaded;
			_ = UIElementAutomationPeer.CreatePeerForElement(this);
		}
		/// <summary>
		/// Starts true so a pill without FontColor gets a readable foreground; an explicit
		/// FontColor turns it off and clearing FontColor to null turns it back on.
		/// </summary>
		private bool isAutoFont = true;
		private void Pill_Loaded(object sender, RoutedEventArgs e)
		{
			if (sender is Pill pill)
			{
				// The theme background fallback is applied before AutoFontUpdate so the text
				// colour is computed against it.
				if (pill.Background == null)
					pill.Background = TryFindResource(UnifiedUIBrushes.BackgroundBrush) as Brush;
				pill.textBlock = pill.GetTemplateChild(textBlockControlName) as TextBlock;
				pill.crossBorder = pill.GetTemplateChild(crossBorderControlName) as Border;
				pill.cross = GetTemplateChild(crossControlName) as Path;
				// Handlers are attached only if IsClosable is true at load time; setting it later
				// attaches nothing.
				if (pill.IsClosable)
				{
					pill.MouseDown += pill.Pill_MouseDown;
					pill.MouseUp += pill.Pill_MouseUp;
					pill.MouseEnter += pill.Pill_MouseEnter;
					pill.MouseLeave += pill.Pill_MouseLeave;
					if (pill.crossBorder != null)
					{
						pill.crossBorder.MouseEnter += pill.Pill_CrossBorder_MouseEnter;
						pill.crossBorder.MouseLeave += pill.Pill_CrossBorder_MouseLeave;
					}
				}
				// Order matters: the colour comes first, then EffectiveSize, and then the layout
				// that reads EffectiveSize.
				if (pill.FontColor == null)
					pill.AutoFontUpdate();
				pill.ChangeSize();
				pill.UpdateGeneralLayout();
				pill.OnApplyTemplate();
				pill.UpdateLayout();
			}
		}
		private void Pill_MouseEnter(object sender, MouseEventArgs e)
		{
			if (sender is Pill pill)
			{
				// Re-entering with the button still held from a press on the cross restores the
				// pressed tint; otherwise the press ended outside and is forgotten.
				if (pill.isMouseDown && Mouse.LeftButton == MouseButtonState.Pressed)
				{
					pill.SetBorderOpacity(0.15);
					return;
				}
				else
					pill.isMouseDown = false;
			}
		}
		private void Pill_MouseLeave(object sender, MouseEventArgs e)
		{
			if (sender is Pill pill)
				pill.SetBorderOpacity(0);
		}
		private void Pill_CrossBorder_MouseEnter(object sender, MouseEventArgs e)
		{
			if (sender is Border border)
				if (border.TemplatedParent is Pill pill)
				{
					// The pressed tint is 0.15 and the hover tint 0.30.
					if (pill.isMouseDown)
						pill.SetBorderOpacity(0.15);
					else
						pill.SetBorderOpacity(0.30);

				}
		}
		private void Pill_CrossBorder_MouseLeave(object sender, MouseEventArgs e)
		{
			if (sender is Border border)
				if (border.TemplatedParent is Pill pill)
					if (!pill.cross.IsMouseOver)
					{
						if (pill.isMouseDown)
							pill.SetBorderOpacity(0.15);
						else
							pill.SetBorderOpacity(0);
					}
		}
		private void Pill_Unloaded(object sender, RoutedEventArgs e)
		{
			if (sender is Pill pill)
			{
				// All handlers are removed whatever IsClosable is; removing a handler that was
				// never attached does nothing.
				pill.MouseDown -= pill.Pill_MouseDown;
				pill.MouseUp -= pill.Pill_MouseUp;
				pill.MouseEnter -= pill.Pill_MouseEnter;
				pill.MouseLeave -= pill.Pill_MouseLeave;
				if (pill.crossBorder != null)
				{
					pill.crossBorder.MouseEnter -= pill.Pill_CrossBorder_MouseEnter;
					pill.crossBorder.MouseLeave -= pill.Pill_CrossBorder_MouseLeave;
				}
			}
		}
		private void Pill_MouseDown(object sender, RoutedEventArgs e)
		{
			if (sender is Pill pill)
			{
				// A press counts only when it lands on the cross or its border.
				if (pill.crossBorder != null && pill.cross != null && pill.IsClosable)
					if (pill.crossBorder.IsMouseOver || pill.cross.IsMouseOver)
					{
						pill.SetBorderOpacity(0.15);
						isMouseDown = true;
					}
			}
		}
		private void Pill_MouseUp(object sender, RoutedEventArgs e)
		{
			if (sender is Pill pill)
			{
				// The tint resets on any release after a press on the cross, but Close fires only
				// if the release is also over it; Hidden keeps the pill's layout space.
				if (pill.crossBorder != null && pill.cross != null && pill.IsClosable && pill.isMouseDown)
				{
					pill.SetBorderOpacity(0);
					if (pill.crossBorder.IsMouseOver || pill.cross.IsMouseOver)
					{
						RoutedEventArgs arg = new RoutedEventArgs
						{
							RoutedEvent = CloseEvent
						};
						RaiseEvent(arg);
						Visibility = Visibility.Hidden;
						UpdateLayout();
					}
					isMouseDown = false;
				}
			}
		}
		private void UpdateCrossLayout()
		{
			// The cross is kept square, using Height when it is set and ActualHeight when Height
			// is NaN or 0; for example, with ActualHeight 12.6 the data becomes
			// "M0,0L12,12M12,0L0,12", two diagonals truncated to whole numbers.
			double h = double.IsNaN(cross.Height) || cross.Height == 0 ? cross.ActualHeight : cross.Height;
			cross.Width = h;
			cross.Data = Geometry.Parse("M0,0L" + ((int)cross.Width).ToString() + "," + ((int)h).ToString() + "M" + ((int)cross.Width).ToString() + ",0L0," + ((int)h).ToString());
			cross.UpdateLayout();
		}
		private void UpdateTextHeight()
		{
			// Heights apply only while the text is visible: Small 12, Base 16, Medium 20, Large
			// 40.
			if (textBlock.IsVisible)
				switch (EffectiveSize)
				{
					case PillSizeEnum.Small:
						textBlock.Height = 12;
						break;
					case PillSizeEnum.Base:
						textBlock.Height = 16;
						break;
					case PillSizeEnum.Medium:
						textBlock.Height = 20;
						break;
					case PillSizeEnum.Large:
						textBlock.Height = 40;
						break;
				}
		}
		private void UpdateGeneralLayout()
		{
			// Both parts are required, so before Loaded finds them nothing is laid out.
			if (textBlock != null && cross != null)
			{
				UpdateCrossLayout();
				UpdateTextHeight();
			}
		}
		private void ChangeSize()
		{
			// FontSize is matched exactly against the theme's font-size resources, and anything
			// that is not Large, Medium or Base becomes Small; with no current theme fonts,
			// EffectiveSize is left unchanged.
			if (Size == PillSizeEnum.Auto)
			{
				if (UnifiedUIStyle.GetCurrentFonts(Application.Current) != null)
				{
					if (FontSize == (double)TryFindResource("LargeFontSize"))
						EffectiveSize = PillSizeEnum.Large;
					else if (FontSize == (double)TryFindResource("MediumFontSize"))
						EffectiveSize = PillSizeEnum.Medium;
					else if (FontSize == (double)TryFindResource("BaseFontSize"))
						EffectiveSize = PillSizeEnum.Base;
					else
						EffectiveSize = PillSizeEnum.Small;
					if (textBlock != null)
						System.Console.WriteLine(textBlock.FontSize);
				}
			}
			else
				EffectiveSize = Size;
			ApplyTemplate();
			UpdateLayout();
		}
		private void SetBorderOpacity(double opacity)
		{
			if (crossBorder != null)
				if (FontColor is SolidColorBrush fgbrush)
				{
					// The tint uses FontColor's colour at the given opacity and is drawn only when
					// FontColor is a SolidColorBrush; opacity 0 switches to the transparent
					// colour.
					if (opacity == 0)
						fgbrush = Brushes.Transparent as SolidColorBrush;
					crossBorder.Background = new SolidColorBrush(fgbrush.Color)
					{
						Opacity = opacity
					};
				}
		}
		private void AutoFontUpdate()
		{
			isBackgroundUpdating = true;
			FontColor = ColorHelper.GetReadableForeground(Background);
			isBackgroundUpdating = false;
		}
		private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is Pill pill)
			{
				// Clearing FontColor re-enables the automatic colour and recomputes it, while a
				// non-null value set by a caller disables it.
				if (e.Property.Name == "FontColor")
				{
					if (pill.FontColor == null)
					{
						pill.isAutoFont = true;
						pill.AutoFontUpdate();
					}
					else if (!pill.isBackgroundUpdating)
						pill.isAutoFont = false;
				}
				// A Background change recolours the text only while the colour is automatic.
				if (e.Property.Name == "Background" && pill.Background != null)
					if (pill.isAutoFont)
						pill.AutoFontUpdate();
				if (e.Property.Name == "FontSize" || e.Property.Name == "Size")
				{
					pill.ChangeSize();
					pill.UpdateGeneralLayout();
				}
				// Visibility matters because UpdateTextHeight acts only on a visible text block,
				// and the cross size can depend on ActualHeight.
				if (e.Property.Name == "Visibility")
					pill.UpdateGeneralLayout();
			}
		}
	}
}
