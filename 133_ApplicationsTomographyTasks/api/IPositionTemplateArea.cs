// Added: a template area of a position, written from its callers: the exposure areas of a batch position are named.
namespace Applications.Tomography.Tasks.Data
{
    public interface IPositionTemplateArea
    {
        string Name { get; }
    }
}
