/*
 * Binds named object-model items of a beam source to typed interfaces, one small class per item.
 * Each constructor only forwards the session and object name to its base, so all reading, writing
 * and change handling lives in the infrastructure base classes. The generic argument fixes the
 * quantity type, such as Voltage, Current, Temperature or Angle, that callers see for the raw
 * float. The base class also sets the item's kind: most of these are parameters, while the beam
 * current index and the ion extractor and suppressor voltages derive from control items. This
 * means two classes behind the same interface can behave differently.
 */
namespace Rendario.Applications.SAL.Beams
{
    internal class ElectronBeamSourceC1Voltage : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Voltage>, IElectronBeamSourceC1Voltage
    {
        public ElectronBeamSourceC1Voltage(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// The quantity type is Current, not Voltage, even though the name mentions a tube, so values
    /// come back as Current.
    /// </summary>
    internal class ElectronBeamSourceCoulombTubeCurrent : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Current>, IElectronBeamSourceCoulombTubeCurrent
    {
        public ElectronBeamSourceCoulombTubeCurrent(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class ElectronBeamSourceCoulombVoltage : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Voltage>, IElectronBeamSourceCoulombVoltage
    {
        public ElectronBeamSourceCoulombVoltage(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class ElectronBeamSourceFilamentVoltage : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Voltage>, IElectronBeamSourceFilamentVoltage
    {
        public ElectronBeamSourceFilamentVoltage(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class ElectronBeamSourceFilamentCurrent : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Current>, IElectronBeamSourceFilamentCurrent
    {
        public ElectronBeamSourceFilamentCurrent(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class ElectronBeamSourceHvCurrent : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Current>, IElectronBeamSourceHvCurrent
    {
        public ElectronBeamSourceHvCurrent(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// This sits beside ElectronBeamSourceHvCurrent as a separate item, because each class binds
    /// only the object name it is constructed with.
    /// </summary>
    internal class ElectronBeamSourceTotalHVCurrent : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Current>, IElectronBeamSourceTotalHVCurrent
    {
        public ElectronBeamSourceTotalHVCurrent(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
        

    /// <summary>
    /// Temperature is the quantity type here; every other wrapper in this file uses Voltage,
    /// Current or Angle, apart from the integer index below.
    /// </summary>
    internal class ElectronBeamSourceTemperature : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Temperature>, IElectronBeamSourceTemperature
    {
        public ElectronBeamSourceTemperature(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// The angle is read through the parameter base with Angle as its unit type, like the other
    /// source values.
    /// </summary>
    internal class HalfOpeningAngle : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Angle>, IHalfOpeningAngle
    {
        public HalfOpeningAngle(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// This is the only integer item in this file, and it is a control item rather than a
    /// parameter, so it exposes a target as well as a read value through its base.
    /// </summary>
    internal class BeamCurrentIndex : Infrastructure.ObjectModelControlItemInteger, IBeamCurrentIndex
    {
        public BeamCurrentIndex(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// It implements the generic IBeamSourceExtractorVoltage interface instead of an
    /// electron-specific one, so the ion class below can be used in its place.
    /// </summary>
    internal class ElectronBeamSourceExtractorVoltage : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Voltage>, IBeamSourceExtractorVoltage
    {
        public ElectronBeamSourceExtractorVoltage(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// Like the extractor, this is a parameter for the electron source and a control item for the
    /// ion source, with both behind IBeamSourceSuppressorVoltage.
    /// </summary>
    internal class ElectronBeamSourceSuppressorVoltage : Infrastructure.ObjectModelParameterFloat<Rendario.Common.Quantities.Voltage>, IBeamSourceSuppressorVoltage
    {
        public ElectronBeamSourceSuppressorVoltage(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    /// <summary>
    /// It shares IBeamSourceExtractorVoltage with the electron version, but its control-item base
    /// gives it a settable target value, which the electron parameter version does not get from
    /// this class.
    /// </summary>
    internal class IonBeamSourceExtractorVoltage : Infrastructure.ObjectModelControlItemFloat<Rendario.Common.Quantities.Voltage>, IBeamSourceExtractorVoltage
    {
        public IonBeamSourceExtractorVoltage(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }

    internal class IonBeamSourceSuppressorVoltage : Infrastructure.ObjectModelControlItemFloat<Rendario.Common.Quantities.Voltage>, IBeamSourceSuppressorVoltage
    {
        public IonBeamSourceSuppressorVoltage(Infrastructure.ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
    }
}
