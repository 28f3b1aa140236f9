// Stands in for IFieldEmissionSourceEvents_OnEmissionMotorLensChangedEventHandler of the microscope gun server's IomGunRCW type library, which no part holds: declaration only, written from its callers in the parts.
namespace IomGunRCW
{
    public delegate void IFieldEmissionSourceEvents_OnEmissionMotorLensChangedEventHandler(double value);
}
