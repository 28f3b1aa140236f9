namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// The settings of one STEM preset.
    /// </summary>
    public class StemMicroscopeSettings : MicroscopeSettings
    {
    }
}
