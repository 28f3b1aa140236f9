/*
 * Defines read-only COM views of a service tool and of the collection that lists the tools, groups
 * them by category and checks whether one can be started.
 */
#pragma warning disable 108, 114

namespace Rendario.AccountManagerService.Interface
{
    [System.Runtime.InteropServices.GuidAttribute("562584FD-4DD1-4779-9F24-75DE71ADD948")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IServiceTool
    {
        string Title { get; }
        string Category { get; }
        string ExecutableName { get; }
        string FullExecutableName { get; }
        string Path { get; }
        string Parameters { get; }
        string FullExecutableNameWithParameters { get; }
        int OrderInCategory { get; }
        bool StayAliveWhenServerStops { get; }
    }

    [System.Runtime.InteropServices.GuidAttribute("407F6EEC-1923-4169-9089-50691D73933B")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IServiceTools
    {
        IServiceTool[] ServiceTools { get; }
        string[] Categories { get; }
        IServiceTool[] GetOrderedServiceToolsByCategory(string category);
        /// <summary>
        /// The parameter has the same name as IServiceTool.FullExecutableNameWithParameters; the
        /// bool answers the check, and errorMessage is a second, out result for explanatory text.
        /// </summary>
        bool IsServiceToolStartable(string fullExecutableNameWithParameters, out string errorMessage);
    }
}
