/*
 * Gives a model an integer id that can be read and set.
 */
namespace ToolReadiness.Shared.Interfaces
{
    public interface IId
    {
        int Id { get; set; }
    }
}
