using System.Windows.Input;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    public static class CommandExtensions
    {
        /// <summary>
        /// Executes a command that takes no parameter.
        /// </summary>
        public static void Execute(this ICommand command) => command.Execute(null);
    }
}
