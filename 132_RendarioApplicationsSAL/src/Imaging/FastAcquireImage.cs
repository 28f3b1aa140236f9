/*
 * Wraps a named object-model object for a session as a fast image acquisition object whose
 * availability check reports false.
 */
using Rendario.Common.Getters;
using Rendario.Applications.SAL.Imaging;
using Rendario.Applications.SAL.Detectors;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Imaging;

namespace Rendario.Applications.SAL.Imaging
{
    public partial class FastAcquireImage : ObjectModelObject, IFastAcquireImage, IIsAvailable
    {
        public FastAcquireImage(ISessionInformation sessionInfo, string objectName)
           : base(sessionInfo, objectName)
        {
        }

        public override bool IsAvailable
        {
            // The base availability is overridden with a constant, so callers get false whatever
            // the session state.
            get { return false; }
        }
    }
}
