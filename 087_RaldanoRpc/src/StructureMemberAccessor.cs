/*
 * Reads structure member values by id: required members fail with an InfrastructureException
 * naming the structure type, while optional ones report absence as false with a null value.
 */
using System;
using Raldano.Exceptions.Infrastructure;
using Raldano.Rpc;

namespace Raldano.Rpc
{
    public static class StructureMemberAccessor
    {
        public static GenericValue GetRequiredMemberValue(string structureTypeName, GenericStructureMatter genericStructureMatter, int memberId)
        {
            try
            {
                return genericStructureMatter.GetMemberById(memberId).Value;
            }
            catch (InvalidOperationException ex)
            {
                // Wraps the lookup message; for example, structure 'Point' missing member 3 gives
                // "Structure 'Point' is not compatible. Structure member '3' is not available."
                throw new InfrastructureException($"Structure '{structureTypeName}' is not compatible. {ex.Message}");
            }
        }

        public static bool TryGetOptionalMemberValue(GenericStructureMatter genericStructureMatter, int memberId, out GenericValue memberValue)
        {
            if (genericStructureMatter.TryGetMemberById(memberId, out GenericStructureMember structureMember))
            {
                memberValue = structureMember.Value;
                return true;
            }

            memberValue = null;
            return false;
        }
    }
}
