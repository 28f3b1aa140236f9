/*
 * Starts the ion source heater action in the object model and then blocks the calling thread while
 * the source settles. The constructor creates the action object but only logs a failure, which
 * leaves the field null; IsAvailable reports false in that case. Execute dereferences the action
 * directly, so it needs a successfully constructed heater.
 */
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Beams
{
   internal class IonSourceForceHeat
   {
       #region members

       /// <summary>
       /// 15 * 60 * 1000 = 900000 milliseconds, so Execute blocks for 15 minutes after each start.
       /// </summary>
       private const int stablizationWaitTimeInMilliSeconds = 15*60*1000;
       private const string heaterOMKeyName = "Instrument.Alignments.IonOptics.IonSourceHeater";

       private ObjectModelAction sourceHeater;

       #endregion

       #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="IonSourceForceHeat" /> class.
        /// </summary>
        /// <param name="sessionInfo">The session information.</param>
        public IonSourceForceHeat(ISessionInformation sessionInfo)
        {
            try
            {
                 sourceHeater = new ObjectModelAction(sessionInfo, heaterOMKeyName);
            }
            catch (System.Exception ex)
            {
                SalLogger.Log("Problem creating ForcedHeating OM objects: " + ex);
            }
        }

        #endregion

       #region properties

       public bool IsAvailable
        {
            get { return sourceHeater != null && sourceHeater.IsAvailable; }
        }
        #endregion
        #region methods

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            // When the action is not startable, a SALException is thrown and nothing is started or
            // waited for.
            if (sourceHeater.IsStartable)
            {
                sourceHeater.Start(CallType.PerformanceCritical);

                //This action is intended to ramp up the LMIS. Therefore we wait 15 minutes.
                Sleeping.Sleep(stablizationWaitTimeInMilliSeconds);
            }
            else
            {
                throw new SALException("Could not Force Source heat IsStartable is set to false in the object model for " + heaterOMKeyName + ".");
            }
            
        }
        #endregion
   }
}
