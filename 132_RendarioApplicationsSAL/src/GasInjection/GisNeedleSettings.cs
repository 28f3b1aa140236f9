/*
 * Holds the needle insert and retract delays in seconds, copied from configuration and read once
 * by GisNeedleControl's constructor; both default to zero.
 */
namespace Rendario.Applications.SAL.GasInjection
{
  internal class GisNeedleSettings
  {
    private double needleInsertDelayTime = 0;
    private double needleRetractDelayTime = 0;

    public double NeedleInsertDelayTime
    {
      get => needleInsertDelayTime;
      set => needleInsertDelayTime = value;
    }

    public double NeedleRetractDelayTime
    {
      get => needleRetractDelayTime;
      set => needleRetractDelayTime = value;
    }
  }
}
