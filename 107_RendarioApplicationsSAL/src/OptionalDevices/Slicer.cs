/*
 * Reports the slicer as absent: IsAvailable returns false, and every other member (Feed, Knife,
 * IsEnabled, EnableDevice, DisableDevice) throws NotSupportedException. Callers should test
 * IsAvailable before touching anything else.
 */
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;


namespace Rendario.Applications.SAL.OptionalDevices
{
    class Slicer : ISlicer
    {
        /// <summary>
        /// Both arguments are ignored; no state is kept.
        /// </summary>
        public Slicer(SessionInformation sessionInfo, string objectModelName)
        {
        }

        public void DisableDevice()
        {
            throw new NotSupportedException("Slicer is not supported on this tool");
        }

        public void EnableDevice()
        {
            throw new NotSupportedException("Slicer is not supported on this tool");
        }

        public ISlicerFeedAxis Feed
        {
            get { throw new NotSupportedException("Slicer is not supported on this tool"); }
        }

        public IActualValue<bool> IsEnabled
        {
            get { throw new NotSupportedException("Slicer is not supported on this tool"); }
        }

        public ISlicerKnifeAxis Knife
        {
            get { throw new NotSupportedException("Slicer is not supported on this tool"); }
        }

        /// <summary>
        /// The only member that returns instead of throwing.
        /// </summary>
        public bool IsAvailable
        {
            get{ return false;}
        }
    }
}
