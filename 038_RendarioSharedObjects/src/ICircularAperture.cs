/*
 * Exposes a read-write diameter for circular apertures within this assembly.
 */
namespace Rendario.SharedObjects
{
    internal interface ICircularAperture
    {
        double Diameter { get; set; }
    }
}
