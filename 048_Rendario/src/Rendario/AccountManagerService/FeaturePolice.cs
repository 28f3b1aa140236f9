using Rendario.AccountManagerService.Interface;
using InternalServiceStuff;
using System;

namespace Rendario.AccountManagerService
{
    /// <summary>
    /// Each property reads the registry on every access, so values follow the current registry
    /// state rather than the state at construction.
    /// </summary>
    public class FeaturePolice : IFeaturePolice
    {
        const string keyvalue_description = "Description";
        const string keyvalue_protectiontype = "ProtectionType";
        const string keyvalue_allowedforusers = "AllowedForUsers";
        const string stringseparator_allowedforusers = ";";

        string _name = "";
        public FeaturePolice(string name)
        {
            _name = name;
        }
        public string Name
        {
            get
            {
                return _name;
            }
        }
        public string Description
        {
            get
            {
                string result = "";
                RegistryHelper.GetDataFromKeyValue<string>(DataType.FeaturePolice, _name, keyvalue_description, out result);
                return result;
            }
        }
        public FeatureProtectionType Protection
        {
            get
            {
                string protectiontype_str = "";
                FeatureProtectionType result = FeatureProtectionType.Unknown;
                // A missing value and text that names no enum member both yield Unknown.
                if (RegistryHelper.GetDataFromKeyValue<string>(DataType.FeaturePolice, _name, keyvalue_protectiontype, out protectiontype_str))
                {
                    if(!Enum.TryParse<FeatureProtectionType>(protectiontype_str, out result))
                    {
                        result = FeatureProtectionType.Unknown;
                    }
                }

                return result;
            }
        }
        public string[] AllowedForUsers
        {
            get
            {
                string allowedforusers_str = "";
                if (RegistryHelper.GetDataFromKeyValue<string>(DataType.FeaturePolice, _name, keyvalue_allowedforusers, out allowedforusers_str))
                {
                    // Entries are split on ';' and empty ones dropped, e.g. "alice;;bob;" gives
                    // ["alice", "bob"]. Entries are not trimmed, so " bob" keeps its leading
                    // space.
                    return allowedforusers_str.Split(new[] { stringseparator_allowedforusers }, StringSplitOptions.RemoveEmptyEntries);
                }
                // An absent value yields an empty array, never null.
                return new string[] { };
            }
        }

    }

}
