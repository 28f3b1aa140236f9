// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using Rendario.Applications.SAL;
using Rendario.Applications.SAL.Alignments;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.XT.Common.gen;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by FegStateMachine.</summary>
    public interface IFegStateMachine
    {
        FegState State { get; }
    }
}
