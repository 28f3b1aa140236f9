/*
 * Provides a button whose pop-up edits a color: the swatch border in the button's template shows
 * SelectedColor, with Alpha bound to its opacity. The pop-up holds a ColorEditor, an optional
 * grouped list of predefined brushes, and OK/Cancel buttons. OnApplyTemplate builds the pop-up
 * content in code, and the Loaded handler hooks the pop-up's Opened and Closed events. Opening
 * takes a snapshot of color and alpha and rebuilds the swatches. Edits reach SelectedColor live
 * through two-way bindings, and closing restores the snapshot unless OK set newColorSelected, so
 * Cancel or any other close that skips OK reverts.
 */
namespace UnifiedUI.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using Theme.Palettes;
    using Controls.Converters;

    /// <summary>
    /// These names are not fetched from the template: AttachToVisualTree creates the editor, group
    /// box and button strip in code and assigns these names to them.
    /// </summary>
    [TemplatePart(Name = predefinedColorsPartName, Type = typeof(GroupBox))]
    [TemplatePart(Name = colorEditorPartName, Type = typeof(ColorEditor))]
    [TemplatePart(Name = buttonStripPartName, Type = typeof(StackPanel))]
    public class ColorButton : PopOverButton
    {
        #region private fields

        /// <summary>
        /// Taken from the base PopUp in the Loaded handler and null until then; OK and Cancel close
        /// the pop-up through it.
        /// </summary>
        private Popup popUp;
        private ListBox predefinedColorsPanel;
        private ColorEditor colorEditor;
        /// <summary>
        /// True only after OK is clicked and reset on each open; PopUp_Closed reads it to choose
        /// between keeping the edit and restoring InitialColor and InitialAlpha.
        /// </summary>
        private bool newColorSelected;
        /// <summary>
        /// Set by a swatch click and cleared only when the mouse leaves the predefined colors group
        /// box; while it is set, SelectedColorChanged keeps the list selection instead of clearing
        /// it.
        /// </summary>
        private bool isPredefinedColorAction;

        private const string predefinedColorsPartName = "PART_PredefinedColors";
        private const string colorEditorPartName = "PART_ColorEditor";
        private const string buttonStripPartName = "PART_ButtonStrip";

        private const string selectedColorBorderName = "SelectedColorDisplay";

        /// <summary>
        /// Resource keys resolved with FindResource while the pop-up is built; a missing key throws
        /// at that point.
        /// </summary>
        private const string PredefinedColors_ItemsContainerStyleKey = "PredefinedColorStyle";
        private const string PredefinedColors_ItemsPanelTemplateKey = "PredefinedColorPanelTemplate";
        private const string PredefinedColors_GroupStyleKey = "PredefinedColorGroupStyle";
        private const string PaddingResourceName = "MediumLeftPadding";

        #endregion

        #region dependency properties

        /// <summary>
        /// Defaults to a fixed opaque RGB color; every change runs SelectedColorChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register(nameof(SelectedColor), typeof(Color), typeof(ColorButton),
                new UIPropertyMetadata(Color.FromRgb(46, 162, 236), new PropertyChangedCallback(SelectedColorChanged)));

        /// <summary>
        /// Turning this off forces Alpha back to 100 through HasAlphaChanged.
        /// </summary>
        public static readonly DependencyProperty HasAlphaProperty =
            DependencyProperty.Register(nameof(HasAlpha), typeof(bool), typeof(ColorButton), new PropertyMetadata(false, new PropertyChangedCallback(HasAlphaChanged)));

        /// <summary>
        /// Alpha is a percentage from 0 to 100, default 100; CoerceAlpha runs as a change callback,
        /// so an out-of-range value is stored first and then replaced.
        /// </summary>
        public static readonly DependencyProperty AlphaProperty =
            DependencyProperty.Register(nameof(Alpha), typeof(int), typeof(ColorButton), new PropertyMetadata(100, new PropertyChangedCallback(CoerceAlpha)));

        public static readonly DependencyProperty DisplaysHexadecimalValueProperty =
            DependencyProperty.Register(nameof(DisplaysHexadecimalValue), typeof(bool), typeof(ColorButton), new PropertyMetadata(false));

        public static readonly DependencyProperty DisplaysPredefinedColorsProperty =
            DependencyProperty.Register(nameof(DisplaysPredefinedColors), typeof(bool), typeof(ColorButton), new PropertyMetadata(false));

        #endregion

        #region public properties

        public Color SelectedColor
        {
            get => (Color)GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        public bool HasAlpha
        {
            get => (bool)GetValue(HasAlphaProperty);
            set => SetValue(HasAlphaProperty, value);
        }

        public int Alpha
        {
            get => (int)GetValue(AlphaProperty);
            set => SetValue(AlphaProperty, value);
        }

        public bool DisplaysHexadecimalValue
        {
            get => (bool)GetValue(DisplaysHexadecimalValueProperty);
            set => SetValue(DisplaysHexadecimalValueProperty, value);
        }

        public bool DisplaysPredefinedColors
        {
            get => (bool)GetValue(DisplaysPredefinedColorsProperty);
            set => SetValue(DisplaysPredefinedColorsProperty, value);
        }

        /// <summary>
        /// Grouped view over the swatch borders, rebuilt on every open while predefined colors are
        /// shown.
        /// </summary>
        internal ICollectionView PredefinedColorsList { get; set; }

        /// <summary>
        /// Snapshot taken in PopUp_Opened and written back by PopUp_Closed unless OK was clicked.
        /// </summary>
        internal Color InitialColor { get; set; }

        internal int InitialAlpha { get; set; }
        #endregion

        #region ctor

        public ColorButton()
        {
            // A resource reference rather than a fixed value, so the style keyed by this type is
            // picked up from the theme and follows later resource changes.
            SetResourceReference(StyleProperty, typeof(ColorButton));

            Loaded += ColorPicker_Loaded;
        }

        #endregion

        #region override methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Runs on each template application, creating a fresh editor, list and buttons and
            // replacing PopUpContent each time.
            AttachToVisualTree();
        }
        #endregion

        #region private methods

        private void AttachToVisualTree()
        {
            // add binding to selected color rect
            // to overcome opacity issues when setting a brush with alpha to background
            if (GetTemplateChild(selectedColorBorderName) is Border selectedColorBorder)
            {
                Binding selectedColorBinding = new Binding(nameof(SelectedColor))
                {
                    Source = this,
                    Converter = new SolidColorBrushConverter()
                };

                // bind background
                selectedColorBorder.SetBinding(Border.BackgroundProperty, selectedColorBinding);

                // bind alpha to opacity
                Binding selectedAlphaBinding = new Binding(nameof(Alpha))
                {
                    Mode = BindingMode.TwoWay,
                    Source = this,
                    Converter = new MultiplyConverter(),
                    ConverterParameter = 0.01
                };

                // MultiplyConverter is given 0.01 so the percentage-based Alpha drives the
                // border's Opacity instead of putting alpha into the brush.
                selectedColorBorder.SetBinding(OpacityProperty, selectedAlphaBinding);
            }
            // Layout is a two-by-two grid: editor top-left, predefined colors top-right, and the
            // OK/Cancel strip across the bottom row; the top row sizes to its content.
            ContentControl contentHolder = new ContentControl();
            Grid grid = new Grid();

            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());

            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());

            // configure color editor
            colorEditor = new ColorEditor
            {
                Name = colorEditorPartName
            };

            // Two-way bindings let the editor write SelectedColor and Alpha directly, so edits
            // show at once and PopUp_Closed has to undo them when OK is not used.
            Binding colorBinding = new Binding(nameof(SelectedColor))
            {
                Mode = BindingMode.TwoWay,
                Source = this
            };
            colorEditor.SetBinding(ColorEditor.SelectedColorProperty, colorBinding);

            Binding alphaBinding = new Binding(nameof(Alpha))
            {
                Mode = BindingMode.TwoWay,
                Source = this
            };
            colorEditor.SetBinding(ColorEditor.AlphaProperty, alphaBinding);

            Binding hasAlphaBinding = new Binding(nameof(HasAlpha))
            {
                Mode = BindingMode.TwoWay,
                Source = this
            };
            colorEditor.SetBinding(ColorEditor.HasAlphaProperty, hasAlphaBinding);

            Binding displaysHexadecimalValueBinding = new Binding(nameof(DisplaysHexadecimalValue))
            {
                Mode = BindingMode.TwoWay,
                Source = this
            };
            colorEditor.SetBinding(ColorEditor.DisplaysHexadecimalValueProperty, displaysHexadecimalValueBinding);

            Grid.SetColumn(colorEditor, 0);
            Grid.SetRow(colorEditor, 0);
            grid.Children.Add(colorEditor);

            // Visible only while DisplaysPredefinedColors is true, through the converter binding
            // below; its list items are filled in when the pop-up opens, not here.
            GroupBox predefinedColorsHolder = new GroupBox
            {
                Name = predefinedColorsPartName,
                Header = "Predefined Colors",
                Margin = (Thickness)FindResource(PaddingResourceName)
            };

            Binding predefinedColorsBinding = new Binding(nameof(DisplaysPredefinedColors))
            {
                Mode = BindingMode.TwoWay,
                Source = this,
                Converter = new BooleanToVisibilityConverter()
            };
            predefinedColorsHolder.SetBinding(VisibilityProperty, predefinedColorsBinding);

            // Leaving the group box ends a swatch action, so later editor changes clear the list
            // selection again.
            predefinedColorsHolder.MouseLeave += PredefinedColors_MouseLeave;

            predefinedColorsPanel = new ListBox
            {
                BorderThickness = new Thickness(0),
                ItemContainerStyle = (Style)FindResource(PredefinedColors_ItemsContainerStyleKey),
                ItemsPanel = (ItemsPanelTemplate)FindResource(PredefinedColors_ItemsPanelTemplateKey),
            };

            // The group style applies to the Tag groups that PopUp_Opened adds to the view.
            predefinedColorsPanel.GroupStyle.Add((GroupStyle)FindResource(PredefinedColors_GroupStyleKey));

            predefinedColorsHolder.Content = predefinedColorsPanel;

            Grid.SetColumn(predefinedColorsHolder, 1);
            Grid.SetRow(predefinedColorsHolder, 0);
            grid.Children.Add(predefinedColorsHolder);

            // configure bottom buttons
            StackPanel buttonStripPanel = new StackPanel
            {
                Name = buttonStripPartName,
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right
            };

            // OK sets newColorSelected before closing; Cancel closes with it false, so
            // PopUp_Closed reverts.
            Button okButton = new Button();
            okButton.Click += OkButton_Click;
            okButton.Content = "OK";
            okButton.IsDefault = true;
            okButton.Margin = new Thickness { Left = 10, Right = 0, Top = 10, Bottom = 0 };

            Button cancelButton = new Button();
            cancelButton.Click += CancelButton_Click;
            cancelButton.Content = "Cancel";
            cancelButton.IsCancel = true;
            cancelButton.Margin = new Thickness { Left = 10, Right = 0, Top = 10, Bottom = 0 };

            buttonStripPanel.Children.Add(okButton);
            buttonStripPanel.Children.Add(cancelButton);

            Grid.SetColumn(buttonStripPanel, 0);
            Grid.SetColumnSpan(buttonStripPanel, 2);
            Grid.SetRow(buttonStripPanel, 1);
            grid.Children.Add(buttonStripPanel);

            contentHolder.Content = grid;

            PopUpContent = contentHolder;
        }

        private void ColorPicker_Loaded(object sender, RoutedEventArgs e)
        {
            // If PopUp is null at load, no handlers are attached, so no snapshot is taken and
            // nothing is reverted.
            if (sender is ColorButton button && button.PopUp != null)
            {
                popUp = button.PopUp;

                popUp.Opened += PopUp_Opened;
                popUp.Closed += PopUp_Closed;
            }
        }

        /// <summary>
        /// Clamps Alpha into 0..100: for example, 150 becomes 100 and -5 becomes 0. SetCurrentValue
        /// re-enters this callback with the clamped value, which passes both checks, and leaves any
        /// binding on Alpha in place.
        /// </summary>
        private static void CoerceAlpha(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ColorButton picker)
            {
                if ((int)e.NewValue < 0)
                {
                    picker.SetCurrentValue(AlphaProperty, 0);
                }
                if ((int)e.NewValue > 100)
                {
                    picker.SetCurrentValue(AlphaProperty, 100);
                }
            }
        }

        /// <summary>
        /// Disabling alpha resets Alpha to 100, fully opaque; enabling it leaves Alpha unchanged.
        /// </summary>
        private static void HasAlphaChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ColorButton picker && !(bool)e.NewValue)
            {
                picker.SetCurrentValue(AlphaProperty, 100);
            }
        }

        /// <summary>
        /// The flag is cleared and the snapshot taken first, so Closed restores exactly the values
        /// present when the pop-up opened.
        /// </summary>
        private void PopUp_Opened(object sender, EventArgs e)
        {
            newColorSelected = false;
            InitialColor = SelectedColor;
            InitialAlpha = Alpha;

            if (DisplaysPredefinedColors)
            {
                // Swatches are rebuilt on every open. GetBrushes only returns names starting with
                // Qualitative or Series, so a leading Q places a swatch in the Qualitative group
                // and every other name in Series.
                List<Border> colorPickerItems = new List<Border>();
                List<string> brushNames = GetBrushes();

                foreach (string color in brushNames)
                {
                    // Resolved from this control's scope, while GetBrushes checked the application
                    // resources; FindResource throws if a key cannot be reached from here.
                    SolidColorBrush brush = (SolidColorBrush)FindResource(color);
                    Border colorItem = new Border
                    {
                        Background = brush,
                        BorderBrush = (SolidColorBrush)FindResource(UnifiedUIBrushes.BackgroundSubLevel3Brush),
                        BorderThickness = new Thickness(1),
                        CornerRadius = new CornerRadius(2),
                        Height = 20,
                        Width = 20,
                        Margin = new Thickness(0),
                        ToolTip = color,
                        Tag = color.StartsWith("Q") ? "Qualitative" : "Series",
                        Name = color,
                    };
                    colorPickerItems.Add(colorItem);
                }

                // GetDefaultView on a newly built list gives a new view, so the Tag grouping is
                // added exactly once per open.
                PredefinedColorsList = CollectionViewSource.GetDefaultView(colorPickerItems);
                PredefinedColorsList.GroupDescriptions.Add(new PropertyGroupDescription("Tag"));

                if (predefinedColorsPanel != null)
                {
                    predefinedColorsPanel.ItemsSource = PredefinedColorsList;
                }

                if (PredefinedColorsList != null)
                {
                    // Every Border here is newly created, so each one gets a single MouseDown
                    // handler.
                    foreach (object item in PredefinedColorsList)
                    {
                        if (item is Border colorItem)
                        {
                            colorItem.MouseDown += ColorBorder_MouseDown;
                        }
                    }
                }
            }
        }

        private void PopUp_Closed(object sender, EventArgs e)
        {
            // Any close without OK restores the snapshot taken at open.
            if (!newColorSelected)
            {
                SelectedColor = InitialColor;
                Alpha = InitialAlpha;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            newColorSelected = false;
            popUp.IsOpen = false;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            newColorSelected = true;
            popUp.IsOpen = false;
        }

        private void PredefinedColors_MouseLeave(object sender, MouseEventArgs e)
        {
            isPredefinedColorAction = false;
        }

        /// <summary>
        /// A color set other than by a swatch click clears the list selection, so no swatch stays
        /// highlighted for a color it may not match.
        /// </summary>
        private static void SelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ColorButton picker)
            {
                if (e.NewValue is Color && !picker.isPredefinedColorAction)
                {
                    if (picker.predefinedColorsPanel != null)
                    {
                        picker.predefinedColorsPanel.SelectedItem = null;
                    }
                }
            }
        }

        /// <summary>
        /// Collects resource keys from the public field names of UnifiedUIBrushes, not their
        /// values. A name must start with Qualitative or Series, end with Brush, not contain
        /// SubLevel, and resolve in the application resources to a SolidColorBrush. Duplicates are
        /// skipped, and an empty result gives no swatches.
        /// </summary>
        private List<string> GetBrushes()
        {
            List<string> brushNames = new List<string>();
            FieldInfo[] fields = typeof(UnifiedUIBrushes).GetFields();
            foreach (FieldInfo field in fields)
            {
                if (field.Name.StartsWith("Qualitative") || field.Name.StartsWith("Series"))
                {
                    if (field.Name.EndsWith("Brush") && !field.Name.Contains("SubLevel") && !brushNames.Contains(field.Name))
                    {
                        object res = Application.Current.TryFindResource(field.Name);
                        if (res != null && res is SolidColorBrush)
                        {
                            brushNames.Add(field.Name);
                        }
                    }
                }
            }
            return brushNames;
        }

        private void ColorBorder_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender is Border border)
            {
                // The flag is set before SetCurrentValue fires SelectedColorChanged, so the
                // selection set below survives; SetCurrentValue also keeps the two-way binding to
                // the editor.
                isPredefinedColorAction = true;
                // The cast holds because PopUp_Opened gives every swatch a SolidColorBrush
                // background.
                Color colorValue = ((SolidColorBrush)border.Background).Color;
                SetCurrentValue(SelectedColorProperty, colorValue);
                predefinedColorsPanel.SelectedItem = sender;
            }
        }
        #endregion
    }
}
