/*
 * Models a person whose full name and initials are recomputed on every read from the stored first
 * and last names, so each name setter also raises FullNameChanged and InitialsChanged.
 * Constructors fill in "Unknown" and "User" when no name is given; the three-argument one chains
 * to the two-name constructor before setting the avatar.
 */
using System;
using System.Windows.Controls;
using UnifiedUI.Models.Interfaces;

namespace UnifiedUI.Models
{
	public class User : IUser
	{
		public event EventHandler FirstNameChanged;
		public event EventHandler LastNameChanged;
		public event EventHandler AvatarChanged;
		public event EventHandler FullNameChanged;
		public event EventHandler InitialsChanged;

		private const string defaultFirstName = "Unknown";
		private const string defaultLastName = "User";

		string firstName;
		string lastName;
		ContentControl avatar;

		public string FirstName
		{
			get { return firstName; }
			set { firstName = value; FirstNameChanged?.Invoke(this, EventArgs.Empty); FullNameChanged?.Invoke(this, EventArgs.Empty); InitialsChanged?.Invoke(this, EventArgs.Empty); }
		}

		public string LastName
		{
			get { return lastName; }
			set { lastName = value; LastNameChanged?.Invoke(this, EventArgs.Empty); FullNameChanged?.Invoke(this, EventArgs.Empty); InitialsChanged?.Invoke(this, EventArgs.Empty); }
		}

		public ContentControl Avatar
		{
			get { return avatar; }
			set { avatar = value; if(AvatarChanged != null) { AvatarChanged(this, EventArgs.Empty); } }
		}

		public string FullName
		{
			// Null parts concatenate as empty and Trim drops the leftover space, so first name
			// "Ada" with a null last name gives "Ada".
			get { return (FirstName + " " + LastName).Trim(' '); }
		}

		public string Initials
		{
			get
			{
				string foreName = FirstName;
				string lastName = LastName;

				// With no first name, the first two letters of the last name are used, so "smith"
				// gives "SM"; a one-letter name is just uppercased.
				if (string.IsNullOrEmpty(foreName))
				{
					if (lastName.Length <= 1)
					{
						return lastName.ToUpperInvariant();
					}
					else
					{
						return lastName.Substring(0, 2).ToUpperInvariant();
					}
				}

				if (string.IsNullOrEmpty(lastName))
				{
					if (foreName.Length <= 1)
					{
						return foreName.ToUpperInvariant();
					}
					else
					{
						return foreName.Substring(0, 2).ToUpperInvariant();
					}
				}

				// When both names are present, one letter is taken from each, so "ada" and
				// "lovelace" give "AL".
				string a = foreName.Substring(0, 1);
				string b = lastName.Substring(0, 1);
				return (a + b).ToUpperInvariant();
			}
		}

		public User()
		{
			FirstName = defaultFirstName;
			LastName = defaultLastName;
		}

		public User(string firstName, string lastName)
		{
			// Defaults apply only when both names are empty; a single empty name is kept, so ("",
			// "Smith") gives FullName "Smith".
			if (string.IsNullOrEmpty(firstName) && string.IsNullOrEmpty(lastName))
			{
				FirstName = defaultFirstName;
				LastName = defaultLastName;
			}
			else
			{
				FirstName = firstName;
				LastName = lastName;
			}
		}

		public User(string firstName, string lastName, ContentControl avatar) : this(firstName, lastName)
		{
			Avatar = avatar;
		}
	}
}
