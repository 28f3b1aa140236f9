using System;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;


namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="OmpInstrumentProvider"/>, as its callers use it.</summary>
    public interface IOmpInstrumentProvider
    {
        IInstrument CreateInstrument();
    }
}
