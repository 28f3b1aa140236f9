// Stands in for IFieldEmissionSourceEvents_Event of the microscope gun server's IomGunRCW type library, which no part holds: declaration only, written from its callers in the parts.
namespace IomGunRCW
{
    public interface IFieldEmissionSourceEvents_Event
    {
        event IFieldEmissionSourceEvents_OnEmissionMotorLensChangedEventHandler OnEmissionMotorLensChanged;
    }
}
