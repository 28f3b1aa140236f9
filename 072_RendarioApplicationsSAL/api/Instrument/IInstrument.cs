// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
// It stands in the namespace of the classes that implement it, as the files there name the object model's interface of the same name in full.
namespace Rendario.Applications.SAL.Instrument
{
    /// <summary>Implemented by InstrumentFunctionGroup.</summary>
    public interface IInstrument
    {
        IParameterFloat GetParameterFloat(string keyname);
        IParameterInteger GetParameterInteger(string keyname);
        IParameterBoolean GetParameterBoolean(string keyname);
        IParameterString GetParameterString(string keyname);
        ISalAction GetAction(string keyname);
        object GetUserData(string itemName);
        void SetUserData(string itemName, object value);
    }
}
