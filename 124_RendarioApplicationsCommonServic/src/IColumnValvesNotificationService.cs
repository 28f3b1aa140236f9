namespace Rendario.Applications.Common.Services
{
    /// <summary>
    /// Asks the user whether the column valves may be opened at the given pressure.
    /// </summary>
    public interface IColumnValvesNotificationService
    {
        bool GetOpenColumnValveUserConfirmation(double colValvePressure);
    }
}
