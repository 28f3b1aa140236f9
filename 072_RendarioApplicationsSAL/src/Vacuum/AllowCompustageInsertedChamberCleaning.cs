/*
 * Exposes a boolean object-model parameter under the given object name, with all its behaviour
 * inherited from ObjectModelParameterBoolean.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    internal class AllowCompustageInsertedChamberCleaning : ObjectModelParameterBoolean, IAllowCompustageInsertedChamberCleaning
    {
        public AllowCompustageInsertedChamberCleaning(SessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
    }
}
