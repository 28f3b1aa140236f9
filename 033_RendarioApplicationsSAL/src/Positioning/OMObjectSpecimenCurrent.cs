/*
 * Reads the specimen current meter through ISpecimenCurrentMeter, unwrapping the nested Value of
 * each server property. IsValid gives the server's validity flag. GetValue returns the reading
 * without consulting that flag.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL;

namespace Rendario.Applications.SAL.Positioning
{
    internal class OMObjectSpecimenCurrent : ObjectModelObject
    {
        #region Constructor
        public OMObjectSpecimenCurrent(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }
        #endregion
        public bool IsValid()
        {
            return ((ISpecimenCurrentMeter)OMObject).IsValid.Value;
        }

        public double GetValue()
        {
            return ((ISpecimenCurrentMeter)OMObject).Value.Value;
        }
    }
}
