/*
 * Maps a boolean object-model parameter to a SenseState through the base class and exposes it as
 * ISenseWaferElement; SenseWaferStage overrides that conversion.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    ///<summary>
    /// A sense wafer element.
    ///</summary>
    internal class SenseWaferElement : ObjectModelParameterBooleanToSenseState, ISenseWaferElement
    {
        public SenseWaferElement(Rendario.Applications.SAL.Infrastructure.ISessionInformation sessionInfo,string objectName) : base(sessionInfo
            , objectName)
        {
        }
    }
}
