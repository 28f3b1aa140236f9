/*
 * Contract for a person with editable names and avatar, read-only full name and initials, and one
 * change event per property.
 */
using System;
using System.Windows.Controls;

namespace UnifiedUI.Models.Interfaces
{
	public interface IUser
	{

		string FirstName { get; set; }
		string LastName { get; set; }

		ContentControl Avatar { get; set; }

		string FullName { get; }

		string Initials { get; }

		event EventHandler FirstNameChanged;
		event EventHandler LastNameChanged;
		event EventHandler AvatarChanged;
		event EventHandler FullNameChanged;
		event EventHandler InitialsChanged;
	}
}
