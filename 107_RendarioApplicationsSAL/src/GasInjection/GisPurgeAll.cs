using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.GasInjection
{
    /// <summary>
    /// The interface to perform a purge operation of all gis valves.
    /// </summary>
    public class GisPurgeAll : ActionDefault, IGisPurgeAll
    {
        /// <summary>   
        /// The implementation purging all gis gas lines. 
        /// </summary>   
        /// <param name="startNotification">The method will be calling when the Start method is called.</param>      
        public GisPurgeAll(Action startNotification)
            : base(startNotification)
        {
        }
    }
}
