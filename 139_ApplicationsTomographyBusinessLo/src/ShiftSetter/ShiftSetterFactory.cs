/*
 * Maps each ShiftSetterType to a concrete shift setter and passes the factory's low-dose server to
 * the image-based ones.
 */
using System;
using Applications.Tomography.BusinessLogic.LowDoseBusinessLogic;
using Rendario.Applications.Common.Tasks;

namespace Applications.Tomography.BusinessLogic.ShiftSetter
{
    public class ShiftSetterFactory : IShiftSetterFactory
    {
        private readonly ILowDoseServer _lowDoseServer;

        public ShiftSetterFactory(ILowDoseServer lowDoseServer)
        {
            _lowDoseServer = lowDoseServer ?? throw new ArgumentNullException(nameof(lowDoseServer));
        }

        public IShiftSetter Create(ShiftSetterType type)
        {
            switch (type)
            {
                case ShiftSetterType.StageMove:
                    // Each call creates a new MoveStageTask, built with a null argument, for the
                    // stage setter.
                    return new StageShiftSetter(new MoveStageTask(null));
                case ShiftSetterType.ImageShift:
                    return new ImageShiftSetter(_lowDoseServer, true);
                case ShiftSetterType.ScheduledImageShift:
                    // This is the same setter as ImageShift but only records the shift, without
                    // applying the total.
                    return new ImageShiftSetter(_lowDoseServer, false);
                default:
                    // Any value outside the three handled cases throws.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

    }
}
