/*
 * Thin accessor layer over the platform IInstrumentInfo object. Each method casts the object-model
 * object to that interface, logs the value it read through LogObjectModelMethodCall, and returns
 * it. Nothing is cached here; InstrumentInfo calls each method once and keeps its own copy of the
 * value.
 */
using Rendario.XT.Instrument.gen;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.InstrumentServices
{
	public class OMObjectInstrumentInfo : ObjectModelObject
	{
        /// <summary>
        /// Internal, so only this assembly can create the object; InstrumentInfo does so with the
        /// name "Instrument.Service.InstrumentInfo".
        /// </summary>
        internal  OMObjectInstrumentInfo(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName)
		{}

        internal string SystemType()
		{
            // The platform interface is named in full to keep it apart from the SAL
            // IInstrumentInfo that InstrumentInfo implements.
            var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            // The property is read twice, once for the log line and once for the return value, so
            // each call reads the object model two times.
            LogObjectModelMethodCall("InstrumentInfo SystemType: " + instrumentInfo.SystemType);
            return instrumentInfo.SystemType;
		}

        internal string ChamberType()
		{
			var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo ChamberType: " + instrumentInfo.ChamberType);
            return instrumentInfo.ChamberType;
		}

        internal string DNumber()
		{
			var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo DNumber: " + instrumentInfo.DNumber);
            return instrumentInfo.DNumber;
		}

        /// <summary>
        /// InstrumentInfo maps this string to a stage size and tests it for the "no tilt" suffix.
        /// </summary>
        internal string StageType()
		{
			var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo StageType: " + instrumentInfo.StageType);
            return instrumentInfo.StageType;
		}

        /// <summary>
        /// InstrumentInfo.ServerVersion parses this string, so its format decides whether that
        /// property throws.
        /// </summary>
        internal string InstrumentServerVersion()
		{
			var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo InstrumentServerVersion: " + instrumentInfo.InstrumentServerVersion);
            return instrumentInfo.InstrumentServerVersion;
		}

        /// <summary>
        /// The method name differs from the platform property it reads, which is BuildNumber.
        /// </summary>
        internal string InstrumentServerBuildNumber()
		{
			var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo BuildNumber: " + instrumentInfo.BuildNumber);
            return instrumentInfo.BuildNumber;
		}

        /// <summary>
        /// Likewise, this reads the platform's BuildDate property.
        /// </summary>
        internal string InstrumentServerBuildDate()
		{
			var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo BuildDate: " + instrumentInfo.BuildDate);
            return instrumentInfo.BuildDate;
		}

        internal string MachineClassification()
		{
			var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo MachineClassification: " + instrumentInfo.MachineClassification);
            return instrumentInfo.MachineClassification;
		}

        internal string ScanningDevice()
		{
			var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo ScanningDevice: " + instrumentInfo.ScanningDevice);
            return instrumentInfo.ScanningDevice;
		}

        internal string IonCondensorOptics()
        {
            var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo IonCondensorOptics: " + instrumentInfo.IonCondensorOptics);
            return instrumentInfo.IonCondensorOptics;
        }

        internal string ElectronFinalLens()
        {
            var instrumentInfo = (Rendario.XT.Instrument.gen.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo ElectronFinalLens: " + instrumentInfo.ElectronFinalLens);
            return instrumentInfo.ElectronFinalLens;
        }
    }
}
