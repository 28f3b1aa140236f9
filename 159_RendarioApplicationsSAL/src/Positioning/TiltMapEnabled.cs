/*
 * Exposes the tilt-map flag as a boolean object-model parameter and adds a refresh that toggles
 * it.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    /// <summary>
    /// The implementation for the <see cref="ITiltMapEnabled"/> interface.
    /// </summary>
    internal class TiltMapEnabled : ObjectModelParameterBoolean, ITiltMapEnabled
    {
        #region Constructor
        public TiltMapEnabled(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) { }
        #endregion

	    /// <inheritdoc/>
	    public void RefreshTiltMap()
	    {
		    // Writing false and then true toggles the map off and on; the flag always ends true,
		    // so refreshing a disabled map also enables it.
		    this.ActualValue = false;
		    this.ActualValue = true;
	    }
    }
}
