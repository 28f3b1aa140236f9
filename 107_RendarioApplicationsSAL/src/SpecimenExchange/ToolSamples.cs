/*
 * Tool-samples object with fixed values. The constructor ignores its arguments, IsAvailable stays
 * false and DefaultSample stays null because they are never assigned, and both sample lists are
 * empty arrays.
 */
using Rendario.EventArgs;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// The tool samples simulation implementation.
    /// </summary>    
    public class ToolSamples : IToolSamples
    {
        #region Properties

        public bool IsAvailable { get; }
        /// <summary>
        /// It can be set freely, but setting it raises no event.
        /// </summary>
        public string ActiveSample { get; set; }
        public string DefaultSample { get; }
        public string[] AvailableSamples { get; } = new string[] { };
        public string[] AllowedSamples { get; } = new string[] { };

        #endregion

        #region Events

        public event System.EventHandler<EventArgs<string>> ActiveSampleChanged
        {
            // The empty accessors discard subscriptions, so handlers attached to this event are
            // never called.
            add { }
            remove { }
        }        

        #endregion

        #region Constructor and Bootup

        /// <summary>
        /// Create a new instance of the <see cref="ToolSamples"/> class.
        /// </summary>
        public ToolSamples(ISessionInformation sessionInfo, string objectName)
        {
        }

        #endregion
    }
}
