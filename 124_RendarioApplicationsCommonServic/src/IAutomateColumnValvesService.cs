namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Opens and closes the column valves around acquisitions when the user lets the program do so.
    /// </summary>
    public interface IAutomateColumnValvesService
    {
    }
}
