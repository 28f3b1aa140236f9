// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by PatterningEngine.</summary>
    public interface IPatterningEngine
    {
        PatterningEngineState State { get; }
        void Execute(Patterning.IPatternList patternList, PatterningMode patterningMode);
        void Abort();
    }
}
