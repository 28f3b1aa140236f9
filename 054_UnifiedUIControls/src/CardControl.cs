/*
 * Provides a card with header brushes, title texts, an action menu and a row of quick-action
 * controls, laid out by a control template that supplies the parts PART_ContextMenuButton and
 * PART_ToolButtonsPanel. OnApplyTemplate looks up those parts, creates an empty ActionMenu when
 * none was given, and moves QuickActionsPanel into the tool panel part with transparent styles on
 * its image buttons. UpdateInfoButton runs from OnApplyTemplate and again on Loaded: it names the
 * menu button, hides it while the menu is empty and hooks its Click to open the menu below it. The
 * add and remove methods edit the menu or the quick-action panel, and menu edits run
 * OnApplyTemplate again so the button's visibility follows the item count.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace UnifiedUI.Controls
{
    public class CardControl : ContentControl
    {
        #region Private properties

        /// <summary>
        /// Assigned only in OnApplyTemplate, so it stays null until a template with
        /// PART_ContextMenuButton has been applied.
        /// </summary>
        private ImageButton InfoButton { get; set; }

        #endregion

        #region DependencyProperties

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderBackgroundProperty =
            DependencyProperty.Register(nameof(HeaderBackground), typeof(Brush), typeof(CardControl), new PropertyMetadata(null));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundProperty =
            DependencyProperty.Register(nameof(HeaderForeground), typeof(Brush), typeof(CardControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(CardControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty SubTitleProperty =
            DependencyProperty.Register(nameof(SubTitle), typeof(string), typeof(CardControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register(nameof(Image), typeof(ControlTemplate), typeof(CardControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register(nameof(IsSelected), typeof(bool), typeof(CardControl),
                new PropertyMetadata(false, SelectionChanged));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty ActionMenuProperty =
            DependencyProperty.Register(nameof(ActionMenu), typeof(ContextMenu), typeof(CardControl),
                new PropertyMetadata(null));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty QuickActionsPanelProperty =
            DependencyProperty.Register(nameof(QuickActionsPanel), typeof(StackPanel), typeof(CardControl), new PropertyMetadata(null));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty FooterProperty = DependencyProperty.Register(nameof(Footer),
            typeof(ContentControl), typeof(CardControl), new PropertyMetadata(null));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty VerticalFlowDirectionProperty =
            DependencyProperty.Register(nameof(VerticalFlowDirection), typeof(VerticalFlowDirectionEnum), typeof(CardControl),
                new PropertyMetadata(VerticalFlowDirectionEnum.TopToBottom));

        /// <summary>
        /// Dependency property.
        /// </summary>
        public static readonly DependencyProperty UpperCaseTitleProperty =
            DependencyProperty.Register(nameof(UpperCaseTitle), typeof(bool), typeof(CardControl),
                new PropertyMetadata(false));

        #endregion

        #region Fields

        /// <summary>
        /// Margin for every quick-action control: 4 on the left, 2 at the bottom, none elsewhere.
        /// </summary>
        private Thickness QuickActionControlMargin = new Thickness(4, 0, 0, 2);

        #endregion

        #region Properties

        /// <summary>
        /// Gets/sets the header background.
        /// </summary>
        public Brush HeaderBackground
        {
            get => (Brush)GetValue(HeaderBackgroundProperty);
            set => SetValue(HeaderBackgroundProperty, value);
        }

        /// <summary>
        /// Gets/sets the header foreground.
        /// </summary>
        public Brush HeaderForeground
        {
            get => (Brush)GetValue(HeaderForegroundProperty);
            set => SetValue(HeaderForegroundProperty, value);
        }

        /// <summary>
        /// Gets/sets the title.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string SubTitle
        {
            get => (string)GetValue(SubTitleProperty);
            set => SetValue(SubTitleProperty, value);
        }

        public ControlTemplate Image
        {
            get => (ControlTemplate)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        /// <summary>
        /// Gets/sets if the card is selected.
        /// </summary>
        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// Gets/sets the action menu
        /// </summary>
        public ContextMenu ActionMenu
        {
            get => (ContextMenu)GetValue(ActionMenuProperty);
            set => SetValue(ActionMenuProperty, value);
        }

        public StackPanel QuickActionsPanel
        {
            get => (StackPanel)GetValue(QuickActionsPanelProperty);
            set => SetValue(QuickActionsPanelProperty, value);
        }

        public ContentControl Footer
        {
            get => (ContentControl)GetValue(FooterProperty);
            set => SetValue(FooterProperty, value);
        }

        /// <summary>
        /// Gets/sets the element sequence direction.
        /// </summary>
        public VerticalFlowDirectionEnum VerticalFlowDirection
        {
            get => (VerticalFlowDirectionEnum)GetValue(VerticalFlowDirectionProperty);
            set => SetValue(VerticalFlowDirectionProperty, value);
        }

        public bool UpperCaseTitle
        {
            get => (bool)GetValue(UpperCaseTitleProperty);
            set => SetValue(UpperCaseTitleProperty, value);
        }

        #endregion

        #region Constructor

        public CardControl() : base()
        {
            // Loaded comes after the template has been applied, so UpdateInfoButton runs again
            // with the Name value present at load time.
            Loaded += CardControl_Loaded;

            // Instantiate the UIElementAutomationPeer
            var _ = UIElementAutomationPeer.CreatePeerForElement(this);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Occurs when the drop down button is pressed.
        /// </summary>
        private void DropDown_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing without a menu; otherwise it places the menu under the info button and
            // opens it.
            if (ActionMenu != null)
            {
                ActionMenu.PlacementTarget = InfoButton;
                ActionMenu.Placement = PlacementMode.Bottom;
                ActionMenu.IsOpen = true;
            }
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// Runs on every IsSelected change, to true or to false, and puts the transparent styles
        /// back on the quick-action image buttons; other child types are left as they are.
        /// </summary>
        private static void SelectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var card = d as CardControl;
            if (card.QuickActionsPanel != null)
            {
                foreach (var item in card.QuickActionsPanel.Children)
                {
                    if (item is ImageButton button)
                    {
                        // FindResource throws when the key cannot be found from the card.
                        button.Style = (Style)card.FindResource("TransparentImageButtonStyle");
                    }
                    else if (item is ImageToggleButton toggleButton)
                    {
                        toggleButton.Style = (Style)card.FindResource("TransparentImageToggleButtonStyle");
                    }
                }
            }
        }

        #endregion

        #region Overridden Methods

        private void CardControl_Loaded(object sender, RoutedEventArgs e)
        {
            // re-apply updates for actionmenu button
            UpdateInfoButton();
        }

        /// <summary>
        /// InfoButton is set only in OnApplyTemplate, just after an empty ActionMenu is created if
        /// needed, so ActionMenu.Items can be read here. The name comes from Name: a card named
        /// Orders gives Orders_ActionMenu, and an unnamed card gives CardControl_ActionMenu.
        /// </summary>
        private void UpdateInfoButton()
        {
            if (InfoButton != null)
            {
                InfoButton.Name = string.IsNullOrEmpty(Name) ? "CardControl_ActionMenu" : Name + "_ActionMenu";
                // An empty menu collapses the button, so nothing opens an empty menu from the
                // card.
                InfoButton.Visibility = ActionMenu.Items.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
                InfoButton.Click += DropDown_Click;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as cast gives null when the part is missing or of another type, and
            // UpdateInfoButton then does nothing.
            InfoButton = Template.FindName("PART_ContextMenuButton", this) as ImageButton;
            // Creating the menu here makes AddMenuItem and the other menu methods usable once the
            // template has been applied.
            if (ActionMenu == null)
            {
                ActionMenu = new ContextMenu();
            }
            UpdateInfoButton();

            var buttonPanel = Template.FindName("PART_ToolButtonsPanel", this) as ContentControl;
            // The is test also rules out a null part; without a QuickActionsPanel the tool area is
            // left unchanged.
            if (buttonPanel is ContentControl && QuickActionsPanel != null)
            {
                buttonPanel.Content = QuickActionsPanel;
                QuickActionsPanel.Orientation = Orientation.Horizontal;
                // RightToLeft puts the first child at the right edge, so children A then B show as
                // B A; each child is set back to LeftToRight so its own content is not mirrored.
                QuickActionsPanel.FlowDirection = FlowDirection.RightToLeft;

                foreach (var item in QuickActionsPanel.Children)
                {
                    if (item is ContentControl control)
                    {
                        control.Margin = QuickActionControlMargin;
                        control.FlowDirection = FlowDirection.LeftToRight;

                        // Quick actions show icons only: text is cleared and the transparent style
                        // is applied on every pass, replacing a style kept by AddQuickActionButton
                        // with transparencyMode false.
                        if (control is ImageToggleButton toggleButton)
                        {
                            toggleButton.Text = string.Empty;
                            toggleButton.Style = (Style)FindResource("TransparentImageToggleButtonStyle");
                        }
                        if (control is ImageButton button)
                        {
                            button.Text = string.Empty;
                            button.Style = (Style)FindResource("TransparentImageButtonStyle");
                        }
                    }
                    else
                    {
                        (item as FrameworkElement).Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Duplicates are ignored through Items.Contains; a new item runs OnApplyTemplate again so
        /// the menu button becomes visible. ActionMenu must already exist.
        /// </summary>
        public void AddMenuItem(MenuItem item)
        {
            if (!ActionMenu.Items.Contains(item))
            {
                ActionMenu.Items.Add(item);
                OnApplyTemplate();
            }
        }

        /// <summary>
        /// Creates the panel on first use with the same horizontal, right-to-left setup as
        /// OnApplyTemplate; a panel created here reaches the template's tool area only on the next
        /// OnApplyTemplate.
        /// </summary>
        public void AddQuickActionImage(ContentControl imageControl)
        {
            imageControl.Margin = QuickActionControlMargin;

            if (QuickActionsPanel == null)
            {
                QuickActionsPanel = new StackPanel();
                QuickActionsPanel.Orientation = Orientation.Horizontal;
                QuickActionsPanel.FlowDirection = FlowDirection.RightToLeft;
            }
            imageControl.FlowDirection = FlowDirection.LeftToRight;
            QuickActionsPanel.Children.Add(imageControl);
        }

        /// <summary>
        /// Clears the text and sets size Base. The transparent style is applied only when
        /// transparencyMode is true; otherwise the button keeps its style until a later
        /// OnApplyTemplate or IsSelected change replaces it.
        /// </summary>
        public void AddQuickActionButton(ImageButton imageButton, bool transparencyMode = true)
        {
            imageButton.Text = string.Empty;
            imageButton.Size = ButtonSizeEnum.Base;
            imageButton.Margin = QuickActionControlMargin;
            if (transparencyMode)
            {
                imageButton.Style = (Style)FindResource("TransparentImageButtonStyle");
            }
            if (QuickActionsPanel == null)
            {
                QuickActionsPanel = new StackPanel();
                QuickActionsPanel.Orientation = Orientation.Horizontal;
                QuickActionsPanel.FlowDirection = FlowDirection.RightToLeft;
            }
            imageButton.FlowDirection = FlowDirection.LeftToRight;
            QuickActionsPanel.Children.Add(imageButton);
        }

        /// <summary>
        /// Toggle-button counterpart of AddQuickActionButton, with the same steps and the same
        /// creation of the panel on first use.
        /// </summary>
        public void AddQuickActionToggleButton(ImageToggleButton imageToggleButton, bool transparencyMode = true)
        {
            imageToggleButton.Text = string.Empty;
            imageToggleButton.Size = ButtonSizeEnum.Base;
            imageToggleButton.Margin = QuickActionControlMargin;
            if (transparencyMode)
            {
                imageToggleButton.Style = (Style)FindResource("TransparentImageToggleButtonStyle");
            }
            if (QuickActionsPanel == null)
            {
                QuickActionsPanel = new StackPanel();
                QuickActionsPanel.Orientation = Orientation.Horizontal;
                QuickActionsPanel.FlowDirection = FlowDirection.RightToLeft;
            }
            imageToggleButton.FlowDirection = FlowDirection.LeftToRight;
            QuickActionsPanel.Children.Add(imageToggleButton);
        }

        /// <summary>
        /// Returns false when the item is not in the menu or removal throws; on success it runs
        /// OnApplyTemplate again, which collapses the button once the last item is gone.
        /// </summary>
        public bool RemoveActionMenuItem(MenuItem item)
        {
            var isRemoved = false;
            if (!ActionMenu.Items.Contains(item))
            {
                return isRemoved;
            }
            try
            {
                ActionMenu.Items.Remove(item);
                OnApplyTemplate();
                isRemoved = true;
            }
            catch { }

            return isRemoved;
        }

        /// <summary>
        /// QuickActionsPanel must exist before this is called; returns true only when the control
        /// was present and was removed without an exception.
        /// </summary>
        public bool RemoveQuickActionImage(ContentControl imageControl)
        {
            var isRemoved = false;
            if (!QuickActionsPanel.Children.Contains(imageControl))
            {
                return isRemoved;
            }
            try
            {
                QuickActionsPanel.Children.Remove(imageControl);
                isRemoved = true;
            }
            catch { }

            return isRemoved;
        }

        /// <summary>
        /// Same contract as RemoveQuickActionImage, for an ImageButton.
        /// </summary>
        public bool RemoveQuickActionButton(ImageButton imageButton)
        {
            var isRemoved = false;
            if (!QuickActionsPanel.Children.Contains(imageButton))
            {
                return isRemoved;
            }
            try
            {
                QuickActionsPanel.Children.Remove(imageButton);
                isRemoved = true;
            }
            catch { }

            return isRemoved;
        }

        /// <summary>
        /// Same contract as RemoveQuickActionImage, for an ImageToggleButton.
        /// </summary>
        public bool RemoveQuickActionToggleButton(ImageToggleButton imageToggleButton)
        {
            var isRemoved = false;
            if (!QuickActionsPanel.Children.Contains(imageToggleButton))
            {
                return isRemoved;
            }
            try
            {
                QuickActionsPanel.Children.Remove(imageToggleButton);
                isRemoved = true;
            }
            catch { }

            return isRemoved;
        }

        /// <summary>
        /// Empties the menu and runs OnApplyTemplate again, which collapses the menu button.
        /// </summary>
        public void ClearActionMenu()
        {
            ActionMenu.Items.Clear();
            OnApplyTemplate();
        }

        /// <summary>
        /// Removes every quick-action child but keeps the panel, so later Add calls reuse it;
        /// QuickActionsPanel must not be null.
        /// </summary>
        public void ClearQuickActionsPanel()
        {
            QuickActionsPanel.Children.Clear();
        }

        #endregion
    }
}
