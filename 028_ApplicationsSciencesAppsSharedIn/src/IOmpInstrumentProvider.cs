using System;
using System.Threading;
using System.Threading.Tasks;
using Rendario.Applications.Common.Omp.Base;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Offline;
using Rendario.Applications.Common.Types;
using JalsaFen.Core.Utilities.Dispose;
using JalsaFen.VallaRex;


namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="OmpInstrumentProvider"/>, as its callers use it.</summary>
    public interface IOmpInstrumentProvider
    {
        IInstrument CreateInstrument();
    }
}
