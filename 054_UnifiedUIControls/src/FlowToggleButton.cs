/*
 * Toggle button meant to sit first, in the middle or last in a row, with its style chosen from
 * Position when it loads. On Loaded it falls back to a default image resource and to Text as
 * tooltip, and it binds a private TextVisibility to IsExpanded so the text is visible only while
 * expanded. It then rejects any Direction other than LeftToRight. Changing Size re-runs
 * OnApplyTemplate.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace UnifiedUI.Controls
{
    public class FlowToggleButton : ToggleButton
    {

        #region const
        /// <summary>
        /// Resource keys looked up on Loaded. The image key must exist because FindResource throws
        /// when it is missing, while a missing style key leaves Style null through TryFindResource.
        /// </summary>
        private const string defaultImageResource = "player.play";
        private const string defaultStyle = "FlowToggleButtonStyle";
        private const string lastStyle = "FlowToggleButtonLastStyle";
        private const string firstStyle = "FlowToggleButtonFirstStyle";
        #endregion

        #region dependency properties
        public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register("Direction", typeof(FlowDirectionEnum), typeof(FlowToggleButton), new PropertyMetadata(FlowDirectionEnum.LeftToRight));
        /// <summary>
        /// Defaults to true, so the text starts out visible.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(FlowToggleButton), new PropertyMetadata(true));
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(FlowToggleButton), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(ControlTemplate), typeof(FlowToggleButton), new PropertyMetadata());
        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(FlowPositionEnum), typeof(FlowToggleButton), new PropertyMetadata(FlowPositionEnum.Middle));
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(ButtonSizeEnum), typeof(FlowToggleButton), new PropertyMetadata(ButtonSizeEnum.Large,PropertyChanged));
        /// <summary>
        /// Set only through the binding to IsExpanded made on Loaded; true maps to Visible and
        /// false to Collapsed.
        /// </summary>
        private static readonly DependencyProperty TextVisibilityProperty = DependencyProperty.Register("TextVisibility", typeof(Visibility), typeof(FlowToggleButton), new PropertyMetadata(Visibility.Visible));
        #endregion

        #region properties
        public FlowDirectionEnum Direction
        {
            get { return (FlowDirectionEnum)GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ControlTemplate Image
        {
            get { return (ControlTemplate)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public FlowPositionEnum Position
        {
            get { return (FlowPositionEnum)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public ButtonSizeEnum Size
        {
            get { return (ButtonSizeEnum)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        private Visibility TextVisibility
        {
            get { return (Visibility)GetValue(TextVisibilityProperty); }
            set { SetValue(TextVisibilityProperty, value); }
        } 
        #endregion

        #region ctor 
        public FlowToggleButton()
        {
            Loaded += FlowToggleButton_Loaded;
            UIElementAutomationPeer.CreatePeerForElement(this);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Any Size change re-runs OnApplyTemplate on the instance.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as FlowToggleButton)?.OnApplyTemplate();
        }

        //Add the default Image and Style 
        private void FlowToggleButton_Loaded(object sender, RoutedEventArgs e)
        {
            //Add default Image if null
            if (Image == null)
            {
                Image = (ControlTemplate)FindResource(defaultImageResource);
            }

            // The tooltip is copied from Text once, on Loaded, so later Text changes do not update
            // it.
            if (ToolTip == null || string.IsNullOrEmpty(ToolTip.ToString()))
            {
                ToolTip = Text;
            }

            // Binding to the button itself as Source keeps TextVisibility in step with IsExpanded
            // after loading.
            var b = new Binding("IsExpanded")
            {
                Source = this,
                Converter = new BooleanToVisibilityConverter()
            };

            SetBinding(TextVisibilityProperty, b);

            // Any Position value not listed falls back to the middle style.
            switch (Position)
            {

                case FlowPositionEnum.First:
                    Style = (Style)TryFindResource(firstStyle);
                    break;

                case FlowPositionEnum.Last:
                    Style = (Style)TryFindResource(lastStyle);
                    break;
                case FlowPositionEnum.Middle:
                default:
                    Style = (Style)TryFindResource(defaultStyle);
                    break;
            }

            // Checked after the style is set, so the exception leaves the Loaded handler with the
            // style already applied.
            if (Direction != FlowDirectionEnum.LeftToRight)
            {
                throw new NotImplementedException("Only 'LeftToRight' Direction is supported");
            }
        } 
        #endregion
    }
}
