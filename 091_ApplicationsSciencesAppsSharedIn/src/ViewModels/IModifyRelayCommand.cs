using System;

namespace Applications.SciencesAppsShared.InfrastructureWpf.ViewModels
{
    /// <summary>
    /// A command that takes extra CanExecute conditions and owns disposables released with it.
    /// </summary>
    public interface IModifyRelayCommand
    {
        void AddCanExecuteCondition(Func<bool> condition);

        void AddDisposable(IDisposable disposable);
    }
}
