namespace Applications.SciencesAppsShared.Infrastructure.Common
{
    /// <summary>The contract of <see cref="ColumnValvesOperator"/>, as its callers use it.</summary>
    public interface IColumnValvesOperator
    {
        event EventHandler ColumnValveStateChanged;
        bool ColumnValvesAreOpen { get; }
        bool OpenColumnValves();
        bool CloseColumnValves();
    }
}
