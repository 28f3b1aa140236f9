/*
 * Declares the COM-visible feature policy contract: each policy has a name, description,
 * protection kind and allowed users, and the collection lists policies, finds one by name and
 * checks whether a feature is allowed.
 */
using System;
using System.Runtime.InteropServices;

namespace Rendario.AccountManagerService.Interface
{
    [ComVisible(true)]
    public enum FeatureProtectionType
    {
        /// <summary>
        /// The values are set explicitly because COM clients see the numbers, so reordering members
        /// would change what they mean.
        /// </summary>
        None = 0,
        NameAndPassword = 1,
        ServiceMode = 2,
        Unknown = 3
    }

    #region COM Interfaces
    [ComVisible(true)]
    [GuidAttribute("7D508B3A-4D68-4439-813B-0598DBB427A3")]
    public interface IFeaturePolice
    {
        string Name { get; }
        string Description { get; }
        FeatureProtectionType Protection { get; }
        string[] AllowedForUsers { get; }
    }



    [ComVisible(true)]
    [Guid("051BC5D5-70E7-4727-9F67-11844B96D967")]
    public interface IFeaturePolices
    {
        IFeaturePolice[] Features { get; }

        IFeaturePolice FeatureByName(string featureName);
        bool IsFeatureAllowed(string featureName, out string errorMessage);
        bool IsFeatureAllowedWithGivenNamePassword(string featureName, string givenName, string givenPassword, out string errorMessage);
    }
    #endregion
}
