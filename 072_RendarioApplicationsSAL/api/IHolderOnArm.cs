// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by HolderOnArm.</summary>
    public interface IHolderOnArm : IActualValue<TransferObjectPresence>, IWritableTargetValue<TransferObjectPresence>
    {
    }
}
