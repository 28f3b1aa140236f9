/*
 * Reads the raw coarse-stage and fine-stage positions for one stage object. Each navigation
 * wrapper is created lazily on the first read, on objectName plus ".CoarseStageRawPos" or
 * ".FineStageRawPos", and is then reused. Every read checks availability and throws SALException
 * when the object is missing. Otherwise it takes the current position in the Main view and
 * Navigation coordinate system and converts it with the XYZ mask.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.NavigationDevices;
using Rendario.Applications.SAL.Positioning;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Alignments
{
    using CoordinateSystemType = Rendario.XT.Instrument.gen.CoordinateSystemType;
    using INavigation = Rendario.XT.Instrument.gen.INavigation;

    internal class StageAlignments : IStageAlignments
    {
        private string objectName;
        private ISessionInformation sessionInfo;
        private TypedObjectModelObject<INavigation> coarseStageRawPositionObject;
        private TypedObjectModelObject<INavigation> fineStageRawPositionObject;

        public StageAlignments(ISessionInformation sessionInfo, string objectName)
        {
            this.sessionInfo = sessionInfo;
            this.objectName = objectName;
        }

        public Position CoarseStageRawPosition
        {
            get
            {
                // Built once and kept; later reads reuse this wrapper but still recheck
                // IsAvailable every time.
                if (coarseStageRawPositionObject == null)
                    coarseStageRawPositionObject =
                        new TypedObjectModelObject<INavigation>(sessionInfo, objectName + ".CoarseStageRawPos");
                // Availability is checked before GetObject, so an unavailable stage fails here
                // with a readable message.
                if (!coarseStageRawPositionObject.IsAvailable)
                    throw new SALException("Coarse/fine positioning is not available on this microscope.");
                return NavigationTypeConversionsHelper
                    .CoordinatesToPosition(
                        coarseStageRawPositionObject.GetObject().GetCurrentPosition(NavigationViewType.Main,
                            CoordinateSystemType.Navigation), CoordinateMask.XYZ);
            }
        }

        public Position FineStageRawPosition
        {
            get
            {
                // Same lazy creation as the coarse position, on its own field and path.
                if (fineStageRawPositionObject == null)
                    fineStageRawPositionObject =
                        new TypedObjectModelObject<INavigation>(sessionInfo, objectName + ".FineStageRawPos");
                if (!fineStageRawPositionObject.IsAvailable)
                    throw new SALException("Coarse/fine positioning is not available on this microscope.");
                return NavigationTypeConversionsHelper
                    .CoordinatesToPosition(
                        fineStageRawPositionObject.GetObject().GetCurrentPosition(NavigationViewType.Main,
                            CoordinateSystemType.Navigation), CoordinateMask.XYZ);
            }
        }
    }
}
