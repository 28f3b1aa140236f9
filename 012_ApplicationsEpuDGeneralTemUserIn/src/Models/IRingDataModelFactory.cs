/*
 * Creates a ring model from its diameter and its distance.
 */
namespace Applications.EpuD.GeneralTem.UserInterface.Models
{
    public interface IRingDataModelFactory
    {
        IRingDataModel Create(double diameter, double distance);
    }
}
