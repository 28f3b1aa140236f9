/*
 * Wraps the fluorescence-microscope navigation node at a fixed object-model path and converts its
 * raw doubles to Length values. Physical and logical limits are read as min/max out pairs into
 * Limits<Length>. The current position is read on each access. Move forwards its Length as a raw
 * double to MoveToPosition.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.ImagingDevices
{
    public class FluorescenceMicroscopeNavigation : ObjectModelObject
    {
        private const string ObjectModelPath = "Instrument.Options.FluorescenceMicroscope.FluorescenceMicroscopeNavigation";
        private readonly XT.Instrument.gen.FluorescenceMicroscopeNavigation navigation;

        public FluorescenceMicroscopeNavigation(ISessionInformation sessionInfo)
            : base(sessionInfo, ObjectModelPath)
        {
            // Fetched once at construction and reused by every call.
            navigation = GetOMObject<XT.Instrument.gen.FluorescenceMicroscopeNavigation>();
        }

        public Limits<Length> GetPositionLimitsPhysical()
        {
            navigation.GetPositionLimitsPhysical(out var minimumPosition, out var maximumPosition);
            return new Limits<Length>(new Length(minimumPosition), new Length(maximumPosition));
        }

        public Limits<Length> GetPositionLimitsLogical()
        {
            navigation.GetPositionLimitsLogical(out var minimumPosition, out var maximumPosition);
            return new Limits<Length>(new Length(minimumPosition), new Length(maximumPosition));
        }

        /// <summary>
        /// Read from the object model on every access, not cached.
        /// </summary>
        public Length ActualObjectiveDistance => new Length(navigation.GetCurrentPosition());

        public void Move(Length distance)
        {
            navigation.MoveToPosition((double)distance);
        }
    }
}
