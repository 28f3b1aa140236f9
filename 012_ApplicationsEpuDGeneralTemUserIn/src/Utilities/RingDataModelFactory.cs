/*
 * Builds ring data models, passing each call's diameter and distance unchanged to a new
 * RingDataModel instance.
 */
using Applications.EpuD.GeneralTem.UserInterface.Models;

namespace Applications.EpuD.GeneralTem.UserInterface.Utilities
{
    public class RingDataModelFactory : IRingDataModelFactory
    {
        /// <inheritdoc/>
        public IRingDataModel Create(double diameter, double distance)
        {
            return new RingDataModel(diameter, distance);
        }
    }
}
