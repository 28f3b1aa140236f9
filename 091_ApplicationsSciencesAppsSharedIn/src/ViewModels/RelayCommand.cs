using System;
using System.Threading;
using JalsaFen.Core.Utilities;
using JalsaFen.Core.Utilities.Extensions;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// Command whose sole purpose is to relay its functionality to other objects by invoking delegates. The default return value for the CanExecute method is 'true'.
    /// </summary>
    public sealed class RelayCommand : RelayCommand<object>, IRelayCommand
    {
        #region Constructors

        /// <summary>
        /// Creates a new command.
        /// </summary>
        /// <param name="synchronizationContext">Synchronization context to use when executing the command.</param>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        /// <summary>On the synchronization context of the creating thread.</summary>
        public RelayCommand(Action execute, Func<bool> canExecute = null) : this(SynchronizationContext.Current, execute, canExecute)
        {
        }

        public RelayCommand(SynchronizationContext synchronizationContext, Action execute, Func<bool> canExecute = null)
            : base(synchronizationContext, _ => execute(), _ => canExecute?.Invoke() ?? true)
        {
        }

        #endregion
    }
}
