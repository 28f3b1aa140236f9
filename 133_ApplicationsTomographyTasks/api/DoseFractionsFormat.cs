// Added: the file format of dose fractions that a session asks for; no built file names a value.
namespace Applications.Tomography.Tasks.Data
{
    public enum DoseFractionsFormat
    {
        Tiff,
        Mrc,
        Eer
    }
}
