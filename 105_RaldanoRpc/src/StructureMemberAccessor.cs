using System;
using Raldano.Exceptions.Infrastructure;

namespace Raldano.Rpc
{
    /// <summary>
    /// This object is only used from the generated code.
    /// </summary>
    public static class StructureMemberAccessor
    {
        /// <summary>
        /// Returns with the value of the structure member with the given ID.
        /// </summary>
        /// <param name="structureTypeName">The name of the structure type</param>
        /// <param name="genericStructureMatter">The generic structure object to search the member in.</param>
        /// <param name="memberId">The ID of the member to be searched.</param>
        /// <exception cref="InfrastructureException">Member with the given ID is not present in the structure object.</exception>
        public static GenericValue GetRequiredMemberValue(string structureTypeName, 
            GenericStructureMatter genericStructureMatter, int memberId)
        {
            try
            {
                // A missing member becomes an InfrastructureException naming the structure. For
                // 'Point' and ID 3 the message is "Structure 'Point' is not compatible. Structure
                // member '3' is not available."
                return genericStructureMatter.GetMemberById(memberId).Value;
            }
            catch (InvalidOperationException e)
            {
                throw new InfrastructureException($"Structure '{structureTypeName}' is not compatible. " + e.Message);
            }
        }

        /// <summary>
        /// Returns with the value of the structure member with the given ID or with <code>null</code> if such member
        /// does not exist in the structure.
        /// </summary>
        /// <param name="genericStructureMatter">The generic structure object to search the member in.</param>
        /// <param name="memberId">The ID of the member to be searched.</param>
        /// <param name="memberValue">Reference to the member value</param>
        /// <returns>
        /// <code>true</code> if the member was found and <code>false</code> otherwise.
        /// </returns>
        public static bool TryGetOptionalMemberValue(GenericStructureMatter genericStructureMatter, 
            int memberId, out GenericValue memberValue)
        {
            // Returns false only when no member has the ID. A present member whose value is
            // null-flagged returns true, so absence and null can be told apart.
            if (genericStructureMatter.TryGetMemberById(memberId, out var member))
            {
                memberValue = member.Value;
                return true;
            }

            memberValue = null;
            return false;
        }
    }
}
