/*
 * Returns a new BigSnapshot on every call, whatever session information and data source name are
 * passed in.
 */
using ApplicationServices;
using BigSnapshotCommon;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Imaging
{
    public static class BigSnapshotFactory
    {
        public static IBigSnapshot CreateBigSnapshot(ISessionInformation sessionInfo, string dataSourceObjectName)
        {
            return new BigSnapshot();            
        }        
    }
}
