using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Vacuum
{
    /// <summary>
    /// Allow to perform chamber cleaning even if specimen stage is inserted.
    /// </summary>
    internal class AllowCompustageInsertedChamberCleaning : ObjectModelParameterBoolean, IAllowCompustageInsertedChamberCleaning
    {
        /// <summary>
        /// Boolean parameter; PlasmaCleaning binds it to the fixed
        /// AllowCompustageInsertedForChamberCleaning path.
        /// </summary>
        public AllowCompustageInsertedChamberCleaning(SessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

    }
}
