/*
 * Lists projector modes: diffraction is zero and imaging is one.
 */
namespace Rendario.SharedObjects
{
    public enum ProjectorMode
    {
        Diffraction,
        Imaging
    }
}
