// Stand-in for AutoFunctionParameters of the outside Rendario.Applications.AutoFunctions.BusinessLogic library: the
// parameters of the auto functions, as far as the tomography reads them (the drift stabilization's).
namespace Rendario.Applications.AutoFunctions.BusinessLogic
{
    public class AutoFunctionParameters
    {
        public DriftStabilizationParameters DriftStabilization { get; set; } = new DriftStabilizationParameters();
    }
}
