using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace UnifiedUI.Models
{
	/// <summary>
	/// The order here is the order of the values, so the first member, Default, is the value a new
	/// Node starts with.
	/// </summary>
	public enum NodeStatusEnum
	{
		Default,
		Active,
		Warning,
		Error,
		Complete,
	}

	public class Node
	{
		/// <summary>
		/// Every setter below raises its event after it stores the value, even when the value has
		/// not changed, so handlers always read the new value.
		/// </summary>
		public event EventHandler NameChanged;
		public event EventHandler DescriptionChanged;
		public event EventHandler StatusChanged;
		public event EventHandler CanRemoveChanged;
		public event EventHandler CanAddBeforeChanged;
		public event EventHandler IsEnabledChanged;
		public event EventHandler ImageChanged;
		/// <summary>
		/// Unlike the other events, this one also passes the new flag value, so handlers need not
		/// read it back.
		/// </summary>
		public event Action<Node, bool> HasContextMenuChanged;

		private string name;
		private string description;
		private NodeStatusEnum status;
		private bool canRemove;
		private bool canAddBefore;
		private bool isEnabled;
		private string image;
		private bool _hasContextMenu;

		/// <summary>
		/// A new node is enabled and starts with an empty tag list, but the Tags setter can still
		/// replace the list or set it to null.
		/// </summary>
		public Node()
		{
			IsEnabled = true;
			Tags = new ObservableCollection<Tag>();
		}

		public string Name
		{
			get { return name; }
			set { name = value; if (NameChanged != null) { NameChanged(this, EventArgs.Empty); } }
		}

		public string Description
		{
			get { return description; }
			set { description = value; if (DescriptionChanged != null) { DescriptionChanged(this, EventArgs.Empty); } }
		}
		/// <summary>
		/// The image or emoji text to show with this node, this could include pre-defined image placeholders
		/// </summary>
		public string Image
		{
			get { return image; }
			set { image = value; if (ImageChanged != null) { ImageChanged(this, EventArgs.Empty); } }
		}

		public NodeStatusEnum Status
		{
			get { return status; }
			set { status = value; if (StatusChanged != null) { StatusChanged(this, EventArgs.Empty); } }
		}
		/// <summary>
		/// Command, CommandParameter, Tags and ContextMenuToolTip raise no change events, so later
		/// reassignments are not announced.
		/// </summary>
		public ICommand Command { get; set; }
		public object CommandParameter { get; set; }

		public bool CanRemove
		{
			get { return canRemove; }
			set { canRemove = value; if (CanRemoveChanged != null) { CanRemoveChanged(this, EventArgs.Empty); } }
		}

		public bool CanAddBefore
		{
			get { return canAddBefore; }
			set { canAddBefore = value; if (CanAddBeforeChanged != null) { CanAddBeforeChanged(this, EventArgs.Empty); } }
		}

		public bool IsEnabled
		{
			get { return isEnabled; }
			set { isEnabled = value; if (IsEnabledChanged != null) { IsEnabledChanged(this, EventArgs.Empty); } }
		}
		public ObservableCollection<Tag> Tags
		{
			get; set;
		}

		/// <summary>
		/// If set to true, an additional button will show on the control, providing it with a context menu
		/// </summary>
		public bool HasContextMenu
		{
			get { return _hasContextMenu; }
			set { _hasContextMenu = value; HasContextMenuChanged?.Invoke(this, value); }
		}

		/// <summary>
		/// Tooltip to show over the context menu button of a Node Navigation item
		/// </summary>
		public Object ContextMenuToolTip
		{
			get; set;
		}
	}
}
