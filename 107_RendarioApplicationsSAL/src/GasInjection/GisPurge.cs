using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// The interface to perform a purge operation of a gis port.
    /// </summary>
    public class GisPurge : ActionDefault, IGisPurge
    {
        /// <summary>   
        /// The implementation purging a gis port gas line. 
        /// </summary>   
        /// <param name="startNotification">The method will be calling when the Start method is called.</param>      
        public GisPurge(Action startNotification)
            : base(startNotification)
        {
        }
    }
}
