// The constructors of the partial-wafer parameters that no part holds: the partial wafer creates each from the
// session, and each binds to the object-model name that its class names as its constant.
namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Applications.SAL.Infrastructure;

    internal partial class QuarterWaferHeight
    {
        public QuarterWaferHeight(ISessionInformation sessionInfo)
            : base(sessionInfo, QQWSideHeight)
        {
        }
    }

    internal partial class QuarterWaferWidth
    {
        public QuarterWaferWidth(ISessionInformation sessionInfo)
            : base(sessionInfo, QQWSideWidth)
        {
        }
    }

    internal partial class QuarterWaferSpecimenOffsetR
    {
        public QuarterWaferSpecimenOffsetR(ISessionInformation sessionInfo)
            : base(sessionInfo, SubSpecimenOffsetR)
        {
        }
    }

    public partial class SpecimenShape
    {
        public SpecimenShape(ISessionInformation sessionInfo)
            : base(sessionInfo, OmPath)
        {
        }
    }

    public partial class SpecimenSize
    {
        public SpecimenSize(ISessionInformation sessionInfo)
            : base(sessionInfo, WaferTypeOmName)
        {
        }
    }
}
