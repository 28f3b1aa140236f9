using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using UnifiedUI.Controls.Commands;
using UnifiedUI.Controls.Converters;
using UnifiedUI.Models;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    /// <summary>
    /// A widget for a responsive graphic display of hierarchical workflows.
    /// </summary>
    public class WorkflowControl : UserControl
    {
        /// <summary>
        /// Template part name looked up in OnApplyTemplate; the control template must name its
        /// ListBox exactly this, or NodeContainer stays null and selection, events and node wiring
        /// do nothing.
        /// </summary>
        private const string NodeContainerName = "NodeContainer";
        private ListBox? NodeContainer;

        /// <summary>
        /// Derived from WorkflowSelectionMode in SetNodeControlProperty; None maps to Multiple so
        /// several disabled items can be tracked while the selection is cleared.
        /// </summary>
        internal static readonly DependencyProperty NodesSelectionModeProperty =
            DependencyProperty.Register(nameof(NodesSelectionMode), typeof(SelectionMode), typeof(WorkflowControl), new FrameworkPropertyMetadata(SelectionMode.Single));

        /// <summary>
        /// Event raised when an element has been removed.
        /// This event will be raised AFTER the <see cref="RemoveCommand"> is invoked.
        /// </summary>
        public event NotifyCollectionChangedEventHandler? NodeRemoved;
        /// <summary>
        /// Event raised when an element has been added.
        /// This event will be raised AFTER the <see cref="AddCommand"> is invoked.
        /// </summary>
        public event NotifyCollectionChangedEventHandler? NodeAdded;

        /// <summary>
        /// Rebuilt from scratch on every OnApplyTemplate, so it only holds the NodeControls
        /// realized at the last template pass.
        /// </summary>
        private IList<NodeControl> _nodeControls = new List<NodeControl>();

        /// <summary>
        /// Typed as ObservableCollection so the change callback can hook CollectionChanged; any
        /// other collection type is stored but never observed.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
             DependencyProperty.Register(nameof(ItemsSource), typeof(ObservableCollection<Node>), typeof(WorkflowControl), new PropertyMetadata(null, ItemsSourceChanged));

        public static readonly DependencyProperty SelectedNodeProperty =
             DependencyProperty.Register(nameof(SelectedNode), typeof(Node), typeof(WorkflowControl));

        /// <summary>
        /// Changing the mode reapplies the template so every realized NodeControl is rewired for
        /// the new mode.
        /// </summary>
        public static readonly DependencyProperty WorkflowSelectionModeProperty =
           DependencyProperty.Register(nameof(WorkflowSelectionMode), typeof(WorkflowSelectionModeEnum), typeof(WorkflowControl), new FrameworkPropertyMetadata(WorkflowSelectionModeEnum.Single, IsExclusivePropertyChangedCallback));

        public static readonly DependencyProperty RemoveCommandProperty =
            DependencyProperty.Register(nameof(RemoveCommand), typeof(ICommand), typeof(WorkflowControl), new PropertyMetadata(new NodeRemoveCommand()));

        public static readonly DependencyProperty AddCommandProperty =
            DependencyProperty.Register(nameof(AddCommand), typeof(ICommand), typeof(WorkflowControl), new PropertyMetadata(new NodeAddCommand()));

        public static readonly DependencyProperty CanAddAtEndProperty =
            DependencyProperty.Register(nameof(CanAddAtEnd), typeof(bool), typeof(WorkflowControl), new PropertyMetadata(false));

        public static readonly DependencyProperty RemoveTooltipProperty =
            DependencyProperty.Register(nameof(RemoveTooltip), typeof(string), typeof(WorkflowControl), new PropertyMetadata("Remove node"));

        public static readonly DependencyProperty AddTooltipProperty =
            DependencyProperty.Register(nameof(AddTooltip), typeof(string), typeof(WorkflowControl), new PropertyMetadata(null));

        /// <summary>
        /// Pushed into every realized NodeControl on change; controls realized later only get it if
        /// something else sets it.
        /// </summary>
        public static readonly DependencyProperty NodesContextualMenuHighLightedProperty =
            DependencyProperty.Register(nameof(NodesContextualMenuHighLighted), typeof(bool), typeof(WorkflowControl), new PropertyMetadata(false, NodesContextualMenuHighLightedChanged));

        private SelectionChangedEventHandler? _selectionChanged;

        /// <inheritdoc />
        public event SelectionChangedEventHandler SelectionChanged
        {
            // Handlers are kept here and invoked from the inner ListBox's SelectionChanged, so
            // subscribing before the template is applied still works.
            add { _selectionChanged += value; }
            remove { _selectionChanged -= value; }
        }

        private void NodeContainer_SelectionChanged(object sender, SelectionChangedEventArgs e) =>
            _selectionChanged?.Invoke(sender, e);

        /// <inheritdoc />
        public IList SelectedItems => NodeContainer?.SelectedItems;

        internal SelectionMode NodesSelectionMode
        {
            get => (SelectionMode)GetValue(NodesSelectionModeProperty);
            set => SetValue(NodesSelectionModeProperty, value);
        }

        /// <summary>
        /// The collection of <see cref="Node">Nodes that will be displayed in the <see cref="WorkflowControl"/>.
        /// </summary>
        public ObservableCollection<Node> ItemsSource
        {
            get => (ObservableCollection<Node>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// The Selected Node <b>when</b> <see cref="WorkflowSelectionMode"/> is <b>set to <i>Single</i></b>.<br/>
        /// <b>Otherwise</b>: this will represent the <b>last added Node</b> (<see cref="NotifyCollectionChangedAction.Add"/>)
        /// </summary>
        public Node SelectedNode
        {
            get => (Node)GetValue(SelectedNodeProperty);
            set => SetValue(SelectedNodeProperty, value);
        }

        /// <summary>
        /// Defines the interaction between the <see cref="WorkflowControl">
        /// and the <see cref="Node">Nodes that it contains.
        /// </summary>
        public WorkflowSelectionModeEnum WorkflowSelectionMode
        {
            get => (WorkflowSelectionModeEnum)GetValue(WorkflowSelectionModeProperty);
            set => SetValue(WorkflowSelectionModeProperty, value);
        }

        /// <summary>
        /// Command executed when the remove button of a <see cref="Node"> is pressed.
        /// </summary>
        public ICommand RemoveCommand
        {
            get => (ICommand)GetValue(RemoveCommandProperty);
            set => SetValue(RemoveCommandProperty, value);
        }

        /// <summary>
        /// Command executed when the add button of a <see cref="Node"> is pressed.
        /// </summary>
        public ICommand AddCommand
        {
            get => (ICommand)GetValue(AddCommandProperty);
            set => SetValue(AddCommandProperty, value);
        }

        /// <summary>
        /// When set to <see langword="true">, allows finishing a workflow with an <i>Add</i> button.
        /// </summary>
        public bool CanAddAtEnd
        {
            get => (bool)GetValue(CanAddAtEndProperty);
            set => SetValue(CanAddAtEndProperty, value);
        }

        /// <summary>
        /// Add tooltip text to the remove button.
        /// </summary>
        public string RemoveTooltip
        {
            get => (string)GetValue(RemoveTooltipProperty);
            set => SetValue(RemoveTooltipProperty, value);
        }

        /// <summary>
        /// Add tooltip text to the add button.
        /// </summary>
        public string AddTooltip
        {
            get => (string)GetValue(AddTooltipProperty);
            set => SetValue(AddTooltipProperty, value);
        }

        /// <summary>
        /// Adds contextual highlight to the <see cref="Node">'s.
        /// </summary>
        public bool NodesContextualMenuHighLighted
        {
            get => (bool)GetValue(NodesContextualMenuHighLightedProperty);
            set => SetValue(NodesContextualMenuHighLightedProperty, value);
        }

        /// <summary>
        /// Creating the automation peer up front lets UI automation clients see the control before
        /// any interaction.
        /// </summary>
        public WorkflowControl()
        {
            UIElementAutomationPeer.CreatePeerForElement(this);
        }


        /// <summary>
        /// Only subscribed while the mode is None; reapplies the None wiring once the node has
        /// loaded.
        /// </summary>
        private void NodeControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is NodeControl nodeControl)
                SetNodeControlProperty(nodeControl);
        }

        /// <summary>
        /// Used in Multiple-style modes: a click on an already checked radio button unchecks it
        /// instead of being a no-op, then the handled event is re-raised from this control so outer
        /// listeners still see the click.
        /// </summary>
        private void NodeControl_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is RadioButton radioButton)
                if (radioButton.IsChecked.Value)
                {
                    radioButton.IsChecked = false;
                    e.Handled = true;
                    RaiseEvent(e);
                }
        }

        /// <summary>
        /// In None mode a disabled node's ListBoxItem swallows mouse-down so the ListBox cannot
        /// select it; re-enabling removes that handler. Removing a handler that was never added is
        /// harmless.
        /// </summary>
        private void NodeControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is NodeControl nodeControl && NodeContainer != null)
            {
                if (NodeContainer.ItemContainerGenerator.ContainerFromItem(nodeControl.DataContext) is ListBoxItem listBoxItem)
                {
                    if (nodeControl.IsEnabled)
                        listBoxItem.PreviewMouseDown -= ListBoxItem_PreviewMouseDown;
                    else
                        listBoxItem.PreviewMouseDown += ListBoxItem_PreviewMouseDown;
                }
            }
        }

        /// <summary>
        /// Marks the click handled so the ListBox ignores it, but re-raises it from the workflow so
        /// parents still receive it.
        /// </summary>
        private void ListBoxItem_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            RaiseEvent(e);
        }

        private static void IsExclusivePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as WorkflowControl)?.OnApplyTemplate();
        }

        /// <summary>
        /// Subscribes to the new collection before unsubscribing from the old; if the same instance
        /// were set twice the callback does not fire, so no double subscription occurs.
        /// </summary>
        private static void ItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as WorkflowControl is WorkflowControl workflowControl)
            {
                if (e.NewValue is ObservableCollection<Node> observableCollection)
                {
                    observableCollection.CollectionChanged += workflowControl.OnItemsSourceCollectionChanged;
                }
                if (e.OldValue is ObservableCollection<Node> oldObservableCollection)
                {
                    oldObservableCollection.CollectionChanged -= workflowControl.OnItemsSourceCollectionChanged;
                }
            }
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) =>
            ItemsSource_CollectionChanged(sender, e, this);

        /// <summary>
        /// On Add in any selecting mode, each new node becomes SelectedItem in turn, so for a batch
        /// the last one wins. Every change reapplies the template so new item containers get wired.
        /// </summary>
        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e, WorkflowControl workflowControl)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (WorkflowSelectionMode != WorkflowSelectionModeEnum.None && NodeContainer != null)
                {
                    foreach (Node item in (IEnumerable)e.NewItems)
                    {
                        workflowControl.NodeContainer.SelectedItem = item;
                    }
                }
                // Raised after selection is moved, so NodeAdded handlers already see the new node
                // selected.
                workflowControl.NodeAdded?.Invoke(workflowControl, e);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                workflowControl.NodeRemoved?.Invoke(workflowControl, e);
            }

            // Runs for every action, including Reset, Move and Replace, not just Add and Remove.
            workflowControl.OnApplyTemplate();
        }

        /// <summary>
        /// Detaches before attaching so repeated calls from Loaded and OnApplyTemplate never stack
        /// duplicate handlers.
        /// </summary>
        private void SetNodeControlProperty(NodeControl nodeControl)
        {
            if (WorkflowSelectionMode != WorkflowSelectionModeEnum.None)
            {
                // Relies on WorkflowSelectionModeEnum names matching SelectionMode names; a name
                // with no match leaves selectionMode at its default, Single.
                _ = Enum.TryParse(WorkflowSelectionMode.ToString(), out SelectionMode selectionMode);
                NodesSelectionMode = selectionMode;
                nodeControl.IsSelectable = true;
                if (WorkflowSelectionMode == WorkflowSelectionModeEnum.Single)
                    nodeControl.PreviewMouseDown -= NodeControl_PreviewMouseDown;
                else
                    nodeControl.PreviewMouseDown += NodeControl_PreviewMouseDown;
            }
            else
            {
                nodeControl.Loaded -= NodeControl_Loaded;
                nodeControl.IsEnabledChanged -= NodeControl_IsEnabledChanged;
                nodeControl.Loaded += NodeControl_Loaded;
                nodeControl.IsEnabledChanged += NodeControl_IsEnabledChanged;
                nodeControl.PreviewMouseDown -= NodeControl_PreviewMouseDown;
                nodeControl.IsSelectable = false;
                // Multiple is needed so clearing selections below works even when several items
                // were selected before switching to None.
                NodesSelectionMode = SelectionMode.Multiple;
                NodeContainer?.SelectedItems.Clear();
            }
        }

        private static void NodesContextualMenuHighLightedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as WorkflowControl is WorkflowControl control)
            {
                foreach (NodeControl nodeControl in control._nodeControls)
                {
                    nodeControl.IsToggleMenuHighlighted = (bool)e.NewValue;
                    nodeControl.OnApplyTemplate();
                }
            }
        }

        /// <summary>
        /// Sets the selected index of the <see cref="NodeContainer">.
        /// </summary>
        /// <param name="index">The value specifying the zero-based index of the <i>sender</i> <see cref="Node"> to become selected;
        /// or -1 to specify that no Node is selected.
        /// </param>
        public void SetNodeContainerSelectedIndex(int index)
        {
            if (NodeContainer != null)
                NodeContainer.SelectedIndex = index;
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            // UpdateLayout must run before ContainerFromItem below, otherwise containers are not
            // generated yet and return null, leaving nodes unwired.
            base.OnApplyTemplate();
            UpdateLayout();
            // Cleared each pass so stale NodeControls from an earlier template do not linger.
            _nodeControls.Clear();

            if (NodeContainer != null)
                NodeContainer.SelectionChanged -= NodeContainer_SelectionChanged;
            NodeContainer = GetTemplateChild(NodeContainerName) as ListBox;
            var convert = new NodeControlStyleConverter();
            if (NodeContainer != null)
            {
                NodeContainer.SelectionChanged += NodeContainer_SelectionChanged;
                // Items without a realized container, for example under virtualization, are
                // skipped and get no wiring or style.
                for (int i = 0; i < NodeContainer.Items.Count; i++)
                {
                    // find the ListBoxItem
                    // must be UpdateLayout at this point
                    if (NodeContainer.ItemContainerGenerator
                        .ContainerFromItem(NodeContainer.Items[i]) is ListBoxItem listBoxItem)
                    {
                        // find the ContentPresenter
                        if (TreeHelper.FindVisualChild<ContentPresenter>(listBoxItem) is ContentPresenter presenter)
                        {
                            // find the DataTemplate members
                            NodeControl nodeControl = (NodeControl)presenter.ContentTemplate.
                                FindName("Control", presenter);
                            nodeControl.ParentWorkflow = this;
                            _nodeControls.Add(nodeControl);
                            SetNodeControlProperty(nodeControl);
                            // The style depends on the item's container and the ListBox, letting
                            // the converter pick styling per position.
                            nodeControl.Style = convert.Convert(new object[] { listBoxItem, NodeContainer }, typeof(Style), null, System.Globalization.CultureInfo.CurrentCulture) as Style;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a <see cref="MenuItem"> to the given <see cref="Node"> ToggleButton.
        /// </summary>
        /// <param name="nodeIndex">The index of the <see cref="Node"> Toggle that will receive the <see cref="MenuItem">.</param>
        /// <param name="menuItem">The <see cref="MenuItem"> that will be applied.</param>
        public void AddMenuItemToNode(int nodeIndex, MenuItem menuItem)
        {
            // Refreshes _nodeControls first so the index matches current items; an index out of
            // range, including negative, is ignored silently.
            OnApplyTemplate();
            if (_nodeControls.Count > nodeIndex)
                _nodeControls[nodeIndex].AddToggleMenuItem(menuItem);
        }
    }
}
