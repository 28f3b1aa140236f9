/*
 * Defines a node model whose name, description, status, removal flag, add-before flag and enabled
 * state each raise their own change event on every assignment. Image, Command and CommandParameter
 * are plain properties that raise no event. Tags are held in an observable collection, so
 * additions and removals are reported by the collection itself.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace UnifiedUI.Models
{
    /// <summary>
    /// Status levels a node can show. Default is the zero value, so a new node reports Default
    /// until Status is assigned.
    /// </summary>
    public enum NodeStatusEnum
    {
        Default = 0,
        Active = 1,
        Warning = 2,
        Error = 3
    }

    public class Node
    {
        private string name;
        private string description;
        private NodeStatusEnum status;
        private bool canRemove;
        private bool canAddBefore;
        private bool isEnabled;

        /// <summary>
        /// A new node starts enabled and with an empty tag collection. The IsEnabled assignment
        /// raises IsEnabledChanged, but no handler can be attached before the constructor returns.
        /// </summary>
        public Node()
        {
            IsEnabled = true;
            Tags = new ObservableCollection<Tag>();
        }

        public event EventHandler NameChanged;
        public event EventHandler DescriptionChanged;
        public event EventHandler StatusChanged;
        public event EventHandler CanRemoveChanged;
        public event EventHandler CanAddBeforeChanged;
        public event EventHandler IsEnabledChanged;

        public string Name
        {
            get => name;
            // The event fires on every assignment, even when the new value equals the old one. The
            // other notifying setters in this class follow the same pattern.
            set
            {
                name = value;
                NameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string Description
        {
            get => description;
            set
            {
                description = value;
                DescriptionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string Image { get; set; }

        public NodeStatusEnum Status
        {
            get => status;
            set
            {
                status = value;
                StatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ICommand Command { get; set; }

        public Object CommandParameter { get; set; }

        public bool CanRemove
        {
            get => canRemove;
            set
            {
                canRemove = value;
                CanRemoveChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool CanAddBefore
        {
            get => canAddBefore;
            set
            {
                canAddBefore = value;
                CanAddBeforeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsEnabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                IsEnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Assigning a new collection raises no event, so listeners attached to the old collection
        /// miss changes made to the replacement.
        /// </summary>
        public ObservableCollection<Tag> Tags { get; set; }
    }
}
