// Enumeration of the microscope access layer that no part holds; its members are the ones its callers use.
namespace Rendario.Applications.SAL.Imaging
{
    /// <summary>Which quad a mixed image is grabbed in: the beam's default one, quad 1 to 4 (the value is the quad's number), or all of them.</summary>
    public enum MixQuadIndex
    {
        Default = 0,
        Quad1 = 1,
        Quad2 = 2,
        Quad3 = 3,
        Quad4 = 4,
        AllQuads = 5
    }
}
