/*
 * Implements IUser with stored first and last names and an avatar. FullName and Initials are
 * computed on each read from the current names. Because of that, each name setter also raises
 * FullNameChanged and InitialsChanged. When constructed without names, or when both given names
 * are null or empty, the user falls back to "Unknown" "User".
 */
using System;
using System.Windows.Controls;
using UnifiedUI.Models.Interfaces;

namespace UnifiedUI.Models
{
    public class User : IUser
    {
        private const string defaultFirstName = "Unknown";
        private const string defaultLastName = "User";
        private string firstName;
        private string lastName;
        private ContentControl avatar;

        public User()
        {
            FirstName = defaultFirstName;
            LastName = defaultLastName;
        }

        /// <summary>
        /// Defaults apply only when both names are null or empty. If just one is missing, it is
        /// kept as given, so ("Ann", null) yields FirstName "Ann" and LastName null.
        /// </summary>
        public User(string firstName, string lastName)
        {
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

        /// <summary>
        /// Runs the two-name constructor first, including its default rule, and then assigns the
        /// avatar, which raises AvatarChanged.
        /// </summary>
        public User(string firstName, string lastName, ContentControl avatar) : this(firstName, lastName)
        {
            Avatar = avatar;
        }

        public event EventHandler FirstNameChanged;
        public event EventHandler LastNameChanged;
        public event EventHandler AvatarChanged;
        public event EventHandler FullNameChanged;
        public event EventHandler InitialsChanged;

        public string FirstName
        {
            get => firstName;
            set
            {
                // The value is stored before any event fires, so handlers reading FullName or
                // Initials see the new name. The events are raised in a fixed order: the name
                // event, then FullNameChanged, then InitialsChanged.
                firstName = value;
                FirstNameChanged?.Invoke(this, EventArgs.Empty);
                FullNameChanged?.Invoke(this, EventArgs.Empty);
                InitialsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string LastName
        {
            get => lastName;
            set
            {
                lastName = value;
                LastNameChanged?.Invoke(this, EventArgs.Empty);
                FullNameChanged?.Invoke(this, EventArgs.Empty);
                InitialsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ContentControl Avatar
        {
            get => avatar;
            set
            {
                avatar = value;
                AvatarChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Trim removes the separator when one name is missing. "Ann" with null gives "Ann", and
        /// two null names give an empty string.
        /// </summary>
        public string FullName => (FirstName + " " + LastName).Trim();

        /// <summary>
        /// With both names present, the result is the two first letters: "ada", "lovelace" gives
        /// "AL". With one name, it is the first two letters of that name: "li" gives "LI". A
        /// one-letter name gives that letter alone. With both names empty, the result is an empty
        /// string. The defaults "Unknown" "User" give "UU".
        /// </summary>
        public string Initials
        {
            get
            {
                if (string.IsNullOrEmpty(FirstName))
                {
                    if (string.IsNullOrEmpty(LastName))
                    {
                        return string.Empty;
                    }

                    if (LastName.Length <= 1)
                    {
                        return LastName.Substring(0, 1).ToUpperInvariant();
                    }

                    return LastName.Substring(0, 2).ToUpperInvariant();
                }

                if (string.IsNullOrEmpty(LastName))
                {
                    if (FirstName.Length <= 1)
                    {
                        return FirstName.Substring(0, 1).ToUpperInvariant();
                    }

                    return FirstName.Substring(0, 2).ToUpperInvariant();
                }

                return (FirstName.Substring(0, 1) + LastName.Substring(0, 1)).ToUpperInvariant();
            }
        }
    }
}
