/*
 * Presents a workflow node as a radio button whose data context is a Node model. When the data
 * context changes, it copies the node's tags into its own Tags collection and resolves the node's
 * image key to a ControlTemplate resource. It also subscribes to the node's tag, image and
 * context-menu events, so later changes keep flowing in. Checking the button either runs the
 * node's command or, for a non-selectable node, unchecks it again. Each template application reads
 * the enclosing WorkflowControl's highlight flag and pushes visibility, tooltip and highlight onto
 * the NodeMenuToggleButton template part.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;
using UnifiedUI.Models;
using UnifiedUI.Utils.Helpers;

namespace UnifiedUI.Controls
{
    public class NodeControl : RadioButton
    {
        #region Private Attributes 

            /// <summary>
            /// Cached ancestor, filled on the first read of ParentWorkflow and searched for again
            /// on every read while it stays null.
            /// </summary>
            WorkflowControl _parentWorkflow;
            /// <summary>
            /// Template part found by name in Assign_NodeMenuToggleButton_TemplateChild_ToProperty;
            /// it is null until a template containing that part is applied.
            /// </summary>
            NodeMenuToggleButton _nodeMenuToggleButton;
            /// <summary>
            /// Cleared while NodeControl_Checked reverts a non-selectable node and set back to true
            /// at the end of every call, so a Checked raised during the revert is not treated as
            /// another revert.
            /// </summary>
            bool _checkDone = true;

        #endregion 

        #region Public Properties

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(NodeControl), new PropertyMetadata(null));
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Holds the ControlTemplate resolved from the node's image resource key, not the key
        /// itself.
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(nameof(Image), typeof(ControlTemplate), typeof(NodeControl), new PropertyMetadata(null));
        public ControlTemplate Image
        {
            get { return (ControlTemplate)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register(nameof(Status), typeof(NodeStatusEnum), typeof(NodeControl), new PropertyMetadata(default(NodeStatusEnum)));
        public NodeStatusEnum Status
        {
            get { return (NodeStatusEnum)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        public static readonly DependencyProperty RemoveCommandProperty =
            DependencyProperty.Register(nameof(RemoveCommand), typeof(System.Windows.Input.ICommand), typeof(NodeControl), new PropertyMetadata(null));
        public System.Windows.Input.ICommand RemoveCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(RemoveCommandProperty); }
            set { SetValue(RemoveCommandProperty, value); }
        }

        /// <summary>
        /// Mirror of the bound node's Tags, kept in step by NodeControl_DataContextChanged and
        /// Tags_CollectionChanged rather than by a binding.
        /// </summary>
        public static readonly DependencyProperty TagsProperty = DependencyProperty.Register(nameof(Tags), typeof(ObservableCollection<Tag>), typeof(NodeControl), new PropertyMetadata(null));
        public ObservableCollection<Tag> Tags
        {
            get { return (ObservableCollection<Tag>)GetValue(TagsProperty); }
            set { SetValue(TagsProperty, value); }
        }

        /// <summary>
        /// Defaults to true; when false, NodeControl_Checked undoes any check so the node cannot
        /// stay selected.
        /// </summary>
        public static readonly DependencyProperty IsSelectableProperty =
          DependencyProperty.Register(nameof(IsSelectable), typeof(bool), typeof(NodeControl), new PropertyMetadata(true));
        public bool IsSelectable
        {
            get { return (bool)GetValue(IsSelectableProperty); }
            set { SetValue(IsSelectableProperty, value); }
        }

        /// <summary>
        /// Any change re-runs OnApplyTemplate, which passes the value on to the toggle button.
        /// </summary>
        public static readonly DependencyProperty IsToggleMenuHighlightedProperty =
          DependencyProperty.Register(nameof(IsToggleMenuHighlighted), typeof(bool), typeof(NodeControl), new PropertyMetadata(false, IsToggleMenuHighlightedChanged));
        public bool IsToggleMenuHighlighted
        {
            get { return (bool)GetValue(IsToggleMenuHighlightedProperty); }
            set { SetValue(IsToggleMenuHighlightedProperty, value); }
        }

        /// <summary>
        /// Lazily walks the visual tree; before the control is attached the search finds nothing
        /// and null is returned.
        /// </summary>
        public WorkflowControl ParentWorkflow
        {
            get
            {
                if (_parentWorkflow == null)
                {
                    FindWorkflowParent();
                }
                return _parentWorkflow;
            }
            set { _parentWorkflow = value; }
        }

        #endregion 

        #region Constructor
        
        public NodeControl()
        {
            this.Checked += NodeControl_Checked;
            this.DataContextChanged += NodeControl_DataContextChanged;
            
            // Created here so the DataContextChanged handler can clear and fill it, since the
            // registered default is null.
            this.Tags = new ObservableCollection<Tag>();
            UIElementAutomationPeer.CreatePeerForElement(this);
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Routes the change to the instance, whose OnApplyTemplate may set this property again; a
        /// dependency property only calls back when the value actually differs, so the loop ends.
        /// </summary>
        private static void IsToggleMenuHighlightedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is NodeControl nodeControl)
            {
                nodeControl.OnApplyTemplate();
            }
        }

        /// <summary>
        /// Handles this control's own Checked event, so sender is normally this instance.
        /// </summary>
        private void NodeControl_Checked(object sender, RoutedEventArgs e)
        {
            var newNode = sender as NodeControl;
            // Example: IsSelectable is false and IsChecked has just become true, so _checkDone is
            // cleared, IsChecked flips to false, and no command runs.
            if (newNode != null && !newNode.IsSelectable && _checkDone)
            {
                _checkDone = false;
                newNode.IsChecked = !newNode.IsChecked; //toggle back to not checked
            }
            else if (sender is NodeControl)
            {
                if (this.DataContext is Node node)
                {
                    // Selectable node: runs the Node's command with its parameter when the data
                    // context is a Node; a null command is skipped.
                    node.Command?.Execute(node.CommandParameter);
                }
            }
            _checkDone = true;
        }

        /// <summary>
        /// Loads state from the new Node and moves event subscriptions from the old Node to the new
        /// one, so this control reacts only to its current node.
        /// </summary>
        private void NodeControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var newNode = e.NewValue as Node;
            if (newNode != null)
            {
                // An empty key leaves the previous Image in place; a key with no matching
                // ControlTemplate resource sets Image to null.
                if (!string.IsNullOrEmpty(newNode.Image))
                {
                    this.Image = this.TryFindResource(newNode.Image) as ControlTemplate;
                }

                // Cleared only when the new context is a Node; a change to a non-Node context
                // keeps the old tags.
                this.Tags.Clear();
                foreach (var tag in newNode.Tags)
                {
                    this.Tags.Add(tag);
                }

                // Subscriptions taken here are dropped in the old-node branch the next time the
                // data context changes.
                newNode.Tags.CollectionChanged += Tags_CollectionChanged;
                newNode.ImageChanged += Node_ImageChanged;
                newNode.HasContextMenuChanged += NewNode_HasContextMenuChanged;
            }

            var oldNode = e.OldValue as Node;
            if (oldNode != null)
            {
                oldNode.Tags.CollectionChanged -= Tags_CollectionChanged;
                oldNode.ImageChanged -= Node_ImageChanged;
                oldNode.HasContextMenuChanged -= NewNode_HasContextMenuChanged;
            }
        }

        /// <summary>
        /// Context-menu availability changed, so the template is reapplied and the toggle button's
        /// visibility and tooltip are recomputed.
        /// </summary>
        private void NewNode_HasContextMenuChanged(Node node, bool hasContextMenuChanged)
        {
            OnApplyTemplate();
        }

        private void Node_ImageChanged(object sender, EventArgs e)
        {
            var newNode = sender as Node;
            if (newNode != null && !string.IsNullOrEmpty(newNode.Image))
            {
                this.Image = this.TryFindResource(newNode.Image) as ControlTemplate;
            }
        }

        /// <summary>
        /// Applies the node's tag changes to the local mirror: Add and Remove touch only the listed
        /// items, and Reset empties the mirror.
        /// </summary>
        private void Tags_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (Tag newTag in e.NewItems)
                    {
                        this.Tags.Add(newTag);
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (Tag oldTag in e.OldItems)
                    {
                        this.Tags.Remove(oldTag);
                    }
                    break;

                case NotifyCollectionChangedAction.Reset:
                    this.Tags.Clear();
                    break;

                // Replace and Move are ignored, so after either one the mirror can differ from the
                // node's list.
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Finds the toggle-button template part and configures it from the Node data context;
        /// without the part or without a Node context nothing changes.
        /// </summary>
        private void Assign_NodeMenuToggleButton_TemplateChild_ToProperty()
        {
            _nodeMenuToggleButton = GetTemplateChild("NodeMenuToggleButton") as NodeMenuToggleButton; 
            if (_nodeMenuToggleButton != null) 
            {
                if (this.DataContext is Node node) 
                {
                    _nodeMenuToggleButton.Visibility = node.HasContextMenu ? Visibility.Visible : Visibility.Collapsed;
                    // A null tooltip on the node keeps whatever tooltip the button already has.
                    _nodeMenuToggleButton.ToolTip = node.ContextMenuToolTip ?? _nodeMenuToggleButton.ToolTip;
                    // Setting IsHighlighted makes the button switch its style resource
                    // immediately.
                    _nodeMenuToggleButton.IsHighlighted = IsToggleMenuHighlighted;
                }
            }
        }

        /// <summary>
        /// Walks up the visual parents to the first one whose runtime type is exactly
        /// WorkflowControl; a subclass does not stop the search, and reaching the root stores null.
        /// </summary>
        private void FindWorkflowParent()
        {
            DependencyObject parent = VisualTreeHelper.GetParent(this);
            while (parent != null && parent.GetType() != typeof(WorkflowControl))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            this.ParentWorkflow = parent as WorkflowControl;
        }

        /// <summary>
        /// Forwards to the toggle button; before the template part is found this does nothing.
        /// </summary>
        internal void AddToggleMenuItem(MenuItem menuItem)
        {
            _nodeMenuToggleButton?.AddMenuItem(menuItem);
        } 


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Without a WorkflowControl ancestor the current highlight is kept. The highlight is
            // set first so that the following call passes it to the toggle button.
            var parentWorkflow = this.ParentWorkflow;
            if (parentWorkflow != null)
            {
                IsToggleMenuHighlighted = parentWorkflow.NodesContextualMenuHighLighted;
            }
            Assign_NodeMenuToggleButton_TemplateChild_ToProperty();
        }
    }
}
