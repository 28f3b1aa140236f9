using System.Linq;

namespace Rendario.XT.AccountManagerClientLibraryNet
{
    /// <summary>
    /// Feature from PLC (or FeaturePolicy)
    /// </summary>
    public struct Feature
    {
        /// <summary>
        /// Feature Name.
        /// </summary>
        public string Name;

        /// <summary>
        /// Description if programmer wanted to explain the meaning of a certain feature or if the policy forbids it and what to do about it.
        /// </summary>
        public string Description;
    }
}
