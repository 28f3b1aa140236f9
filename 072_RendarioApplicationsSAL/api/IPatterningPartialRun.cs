// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by PatterningPartialRun.</summary>
    public interface IPatterningPartialRun
    {
        void StartMultiplePasses(int patternId, int passes);
        void RunLinesAndPause(int lines);
        void ResetDcmSettings();
    }
}
