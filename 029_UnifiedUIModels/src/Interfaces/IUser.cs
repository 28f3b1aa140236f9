using System;
using System.Windows.Controls;

namespace UnifiedUI.Models.Interfaces
{
    /// <summary>
    ///     This interface defines the properties that all users should have.
    /// </summary>
    public interface IUser
    {
        /// <summary>
        ///     This should contain the first name (also known as given name) of the user.
        /// </summary>
        string FirstName { get; set; }

        /// <summary>
        ///     This should contain the last name (also known as surname) of the user.
        /// </summary>
        string LastName { get; set; }

        /// <summary>
        ///     This should contain various aspects of a user's identity, including but not limited to profile photo,
        ///     account handle, signature, sign-in status, etc.
        /// </summary>
        ContentControl Avatar { get; set; }

        /// <summary>
        ///     This should combine the first name (given name) and last name (surname) of the user.
        ///     Usually just a concatenation of the two with a space or other segregating character in between.
        /// </summary>
        string FullName { get; }

        /// <summary>
        ///     This should contain either the user's first and last name initial or the first two characters of a single name.
        ///     The method of choice here varies, but generally should be kept short to leave space for other material.
        /// </summary>
        string Initials { get; }

        /// <summary>
        ///     This event should be triggered when the user's first name changes.
        /// </summary>
        event EventHandler FirstNameChanged;

        /// <summary>
        ///     This event should be triggered when the user's last name changes.
        /// </summary>
        event EventHandler LastNameChanged;

        /// <summary>
        ///     This event should be triggered when the user's avatar changes.
        /// </summary>
        event EventHandler AvatarChanged;

        /// <summary>
        ///     This event should be triggered when the user's full name changes.
        /// </summary>
        event EventHandler FullNameChanged;

        /// <summary>
        ///     This event should be triggered when the user's initials change.
        /// </summary>
        event EventHandler InitialsChanged;
    }
}
