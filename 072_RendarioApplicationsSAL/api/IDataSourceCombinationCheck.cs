// Interface of the microscope access layer that no part holds; its members are the ones its callers use.
using System.Collections.Generic;

namespace Rendario.Applications.SAL
{
    /// <summary>Implemented by DataSourceCombinationCheck.</summary>
    public interface IDataSourceCombinationCheck
    {
        bool IsAvailable { get; }
        bool CanGrabSingleFrame(IEnumerable<IImageDataSource> dataSources);
    }
}
