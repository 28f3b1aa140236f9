/*
 * Grid-holder provider that reports itself unavailable. IsAvailable returns false, and both lookup
 * methods throw NotImplementedException with a message saying grid holders are unsupported on this
 * platform. A caller that checks IsAvailable first can avoid these exceptions. The constructor
 * keeps neither its session nor its object name.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.SpecimenExchange
{

    public class GridHolderProvider : IGridHolderProvider
    {
        public bool IsAvailable
        {
            get
           {
                return false;
            }
        }

        public IGridHolder GetGridHolder(string holderId, string gridHolderId)
        {
            throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
        }

        public System.Collections.Generic.List<IGridHolder> GetGridHoldersForHolder(string holderId)
        {
            throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
        }

        public GridHolderProvider(ISessionInformation sessionInfo, string objectName)
        {

        }
    }
}
