/*
 * Simulated wafer sensor set in which each position is a SenseState value wrapped in a
 * SalProxyHelper. The public properties hand out the proxies, and the internal Sim properties hand
 * out the instances behind them for simulation code to write. The stage and internal robot sensors
 * exist for every loader type, while the upper and lower slot sensors are built only for
 * AdvUpgradeMode. Each sensor class starts at FilledEmpty.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
     /// <summary>
     /// Wafer type sensor
     /// </summary>
     internal class SenseWafer : IsAvailableDefault, ISenseWafer
     {
          #region Fields

          /// <summary>
          /// These two stay null unless the loader type is AdvUpgradeMode. UpperSlot, LowerSlot,
          /// UpperSlotSim and LowerSlotSim dereference them, so read those four only on an
          /// AdvUpgradeMode instance.
          /// </summary>
          private SalProxyHelper<SenseWaferUpperSlot, ISenseWaferUpperSlot> upperSlotProxy; 
          private SalProxyHelper<SenseWaferLowerSlot, ISenseWaferLowerSlot> lowerSlotProxy; 
          private SalProxyHelper<SenseWaferStage, ISenseWaferStage> waferStageProxy;
          private SalProxyHelper<SenseWaferInternalRobot, ISenseWaferInternalRobot> internalRobotProxy;
          #endregion

          #region Constructor

          /// <summary>
          /// Constructor
          /// </summary>
          public SenseWafer(SpecimenExchangeMechanism loaderType)
          {
               if (SpecimenExchangeMechanism.AdvUpgradeMode == loaderType)
               {
                    upperSlotProxy = new SalProxyHelper<SenseWaferUpperSlot, ISenseWaferUpperSlot>(new SenseWaferUpperSlot());
                    lowerSlotProxy = new SalProxyHelper<SenseWaferLowerSlot, ISenseWaferLowerSlot>(new SenseWaferLowerSlot());
               }

               // The stage and internal robot sensors are created for every loader type.
               waferStageProxy = new SalProxyHelper<SenseWaferStage, ISenseWaferStage>(new SenseWaferStage());
               internalRobotProxy = new SalProxyHelper<SenseWaferInternalRobot, ISenseWaferInternalRobot>(new SenseWaferInternalRobot());
          }

          #endregion

          #region ISenseWafer implementation

          /// <summary>
          /// Upper slot sensing
          /// </summary>
          public ISenseWaferUpperSlot UpperSlot
          {
               get { return upperSlotProxy.Proxy; }
          }

          /// <summary>
          /// Lower slot sensing
          /// </summary>
          public ISenseWaferLowerSlot LowerSlot
          {
               get { return lowerSlotProxy.Proxy; }
          }

          /// <summary>
          /// Stage sensing
          /// </summary>
          public ISenseWaferStage Stage
          {
               get { return waferStageProxy.Proxy; }
          }

          public ISenseWaferInternalRobot InternalRobot
          {
               get { return internalRobotProxy.Proxy; }
          }

          #endregion

          #region Simulation properties

          /// <summary>
          /// Upper slot sensing
          /// </summary>
          internal ActualValueDefault<SenseState> UpperSlotSim
          {
               // Gives simulation code the instance the proxy was built from, for calls such as
               // SetValue.
               get { return upperSlotProxy.ClassInstance; }
          }

          /// <summary>
          /// Lower slot sensing
          /// </summary>
          internal ActualValueDefault<SenseState> LowerSlotSim
          {
               get { return lowerSlotProxy.ClassInstance; }
          }

          /// <summary>
          /// Stage sensing
          /// </summary>
          internal ActualValueDefault<SenseState> StageSim
          {
               // LoadLockExchangeDevice's internal transfer steps check this stage sensor before a
               // transfer and set it when one completes.
               get { return waferStageProxy.ClassInstance; }
          }

          internal ActualValueDefault<SenseState> InternalRobotSim
          {
               get { return internalRobotProxy.ClassInstance; }
          }

          #endregion
     }

     /// <summary>
     /// Upper slot
     /// </summary>
     public class SenseWaferUpperSlot : ActualValueDefault<SenseState>, ISenseWaferUpperSlot
     {
          /// <summary>
          /// Constructor
          /// </summary>
          public SenseWaferUpperSlot()
          {
               // Starts empty, so a new sensor reports FilledEmpty until the simulation writes
               // another state.
               SetValue(SenseState.FilledEmpty);
          }
     }

     /// <summary>
     /// Lower slot
     /// </summary>
     public class SenseWaferLowerSlot : ActualValueDefault<SenseState>, ISenseWaferLowerSlot
     {
          /// <summary>
          /// Constructor
          /// </summary>
          public SenseWaferLowerSlot()
          {
               SetValue(SenseState.FilledEmpty);
          }
     }

     /// <summary>
     /// Stage sense
     /// </summary>
     public class SenseWaferStage : ActualValueDefault<SenseState>, ISenseWaferStage
     {
          /// <summary>
          /// Constructor
          /// </summary>
          public SenseWaferStage()
          {
               SetValue(SenseState.FilledEmpty);
          }
     }

     /// <summary>
     /// Internal robot sensor; like the other three, it reports FilledEmpty from construction.
     /// </summary>
     public class SenseWaferInternalRobot : ActualValueDefault<SenseState>, ISenseWaferInternalRobot
     {
          /// <summary>
          /// Constructor
          /// </summary>
          public SenseWaferInternalRobot()
          {
               SetValue(SenseState.FilledEmpty);
          }
     }
}
