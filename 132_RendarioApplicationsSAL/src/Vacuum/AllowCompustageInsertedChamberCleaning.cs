/*
 * Exposes the named object-model entry as a boolean parameter behind
 * IAllowCompustageInsertedChamberCleaning, passing session and name straight to the base class.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class AllowCompustageInsertedChamberCleaning : ObjectModelParameterBoolean, IAllowCompustageInsertedChamberCleaning
    {
        public AllowCompustageInsertedChamberCleaning(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
