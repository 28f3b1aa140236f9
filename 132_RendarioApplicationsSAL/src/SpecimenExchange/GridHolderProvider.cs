/*
 * Reports grid holders as unsupported. IsAvailable is false, and both lookup methods throw
 * NotImplementedException with a message saying this platform version lacks the interface.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Exceptions;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Setup;
using xTInstrument;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class GridHolderProvider : IGridHolderProvider
    {
        public bool IsAvailable => false;


        public IGridHolder GetGridHolder(string holderId, string gridHolderId)
        {
            throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
        }

        public List<IGridHolder> GetGridHoldersForHolder(string holderId)
        {
            throw new NotImplementedException("Grid Holders interface is not supported by this platform version.");
        }

        /// <summary>
        /// Both arguments are ignored and no state is kept, so every member behaves the same
        /// whatever session or object name is passed.
        /// </summary>
        public GridHolderProvider(Infrastructure.ISessionInformation sessionInfo, string objectName)
        {
        }
    }
}
