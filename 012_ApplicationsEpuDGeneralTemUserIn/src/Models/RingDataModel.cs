/*
 * Immutable ring model that stores the diameter and distance it is given, without checking either
 * value.
 */
namespace Applications.EpuD.GeneralTem.UserInterface.Models
{
    public class RingDataModel : IRingDataModel
    {
        public RingDataModel(double diameter, double distance)
        {
            Diameter = diameter;
            Distance = distance;
        }

        public double Diameter { get; }

        public double Distance { get; }
    }
}
