using Rendario.Applications.Common.Omp.Interface.Interface;
using System.Collections.Generic;

namespace Rendario.Applications.Common.Omp.Interface
{
    /// <summary>
    /// Helper class to create list of IResolution
    /// </summary>
    public class ResolutionCollection : List<IResolution>, IResolutionCollection
    { }
}
