/*
 * Exposes read-only instrument information from an object-model object. Each method casts the
 * underlying OMObject to xTInstrument.IInstrumentInfo, logs the value it reads and returns that
 * string. The methods share no state besides OMObject and can be called in any order.
 * InstrumentInfo calls each of them once in its constructor and keeps the results.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.InstrumentServices
{
	/// <summary>
	/// OM encapsulation for the instrument info object model object.  This object provides
	/// info about this instrument and its modus operandi
	/// </summary>
	public class OMObjectInstrumentInfo : ObjectModelObject
	{
		/// <summary>
		/// Internal, so instances are created only within this assembly, for example by the
		/// InstrumentInfo constructor.
		/// </summary>
		internal OMObjectInstrumentInfo(ISessionInformation sessionInfo, string objectName) :
			base(sessionInfo, objectName) { }

		internal string SystemType()
		{
			// The cast throws InvalidCastException if the object does not implement
			// IInstrumentInfo. Each method repeats the cast rather than caching the interface.
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            // The property is read twice, once for the log text and once for the return value, so
            // every call makes two reads of the underlying object.
            LogObjectModelMethodCall("InstrumentInfo SystemType: " + tmp.SystemType);
            return tmp.SystemType;
		}
		internal string ChamberType()
		{
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo ChamberType: " + tmp.ChamberType);
            return tmp.ChamberType;
		}
		internal string DNumber()
		{
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo DNumber: " + tmp.DNumber);
            return tmp.DNumber;
		}
		internal string StageType()
		{
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo StageType: " + tmp.StageType);
            return tmp.StageType;
		}
		internal string InstrumentServerVersion()
		{
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo InstrumentServerVersion: " + tmp.InstrumentServerVersion);
            return tmp.InstrumentServerVersion;
		}
		internal string InstrumentServerBuildNumber()
		{
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            // The server build number comes from the interface's BuildNumber property, and the
            // build date below comes from BuildDate; the log text uses those short names.
            LogObjectModelMethodCall("InstrumentInfo BuildNumber: " + tmp.BuildNumber);
            return tmp.BuildNumber;
		}
		internal string InstrumentServerBuildDate()
		{
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo BuildDate: " + tmp.BuildDate);
            return tmp.BuildDate;
		}
		internal string MachineClassification()
		{
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo MachineClassification: " + tmp.MachineClassification);
            return tmp.MachineClassification;
		}
		internal string ScanningDevice()
		{
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo ScanningDevice: " + tmp.ScanningDevice);
            return tmp.ScanningDevice;
		}
		internal string IonCondensorOptics()
		{
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo IonCondensorOptics: " + tmp.IonCondensorOptics);
            return tmp.IonCondensorOptics;
		}
		internal string ElectronFinalLens()
		{
			xTInstrument.IInstrumentInfo tmp = (xTInstrument.IInstrumentInfo)OMObject;
            LogObjectModelMethodCall("InstrumentInfo ElectronFinalLens: " + tmp.ElectronFinalLens);
            return tmp.ElectronFinalLens;
		}

	}
}
