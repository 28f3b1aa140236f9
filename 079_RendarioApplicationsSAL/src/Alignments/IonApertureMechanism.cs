/*
 * Wraps the ion aperture mechanism. Reading the limits, attaching to or detaching from the
 * limits-changed event, moving the aperture and reading its position all throw
 * NotSupportedException. Only construction succeeds, handing the session and name to the base
 * class, so callers must expect the exception on any other use.
 */
using System;

using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.API.Instrument.Implementation;
using Rendario.Applications.SAL.Utility.Extensions;
using AdornedImageNET.Utilities;

namespace Rendario.Applications.SAL.Alignments
{
    public class IonApertureMechanism : ObjectModelObject, IIonApertureMechanism
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public IonApertureMechanism(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }
        #endregion

        #region ILogicalLimits<Point<Length>> Members

        /// <summary>
        /// Reading throws before any Limits value is built.
        /// </summary>
        public Limits<Point<Length>> LogicalLimits
        {
            get { throw new NotSupportedException("This command is not supported on this version of xT."); }
        }

        public event EventHandler<Rendario.EventArgs<Limits<Point<Length>>>> LogicalLimitsChanged
        {
            add { throw new NotSupportedException("This command is not supported on this version of xT."); }
            remove { throw new NotSupportedException("This command is not supported on this version of xT."); }
        }

        #endregion

        /// <summary>
        /// Both coordinates are accepted but never used. The call throws at once, so no move is
        /// requested.
        /// </summary>
        public void MoveApertureToPosition(Length xPos, Length yPos)
        {
            throw new NotSupportedException("This command is not supported on this version of xT.");
        }

        /// <summary>
        /// Throws instead of returning a position, so there is no fallback value such as the
        /// origin.
        /// </summary>
        public Point<Length> GetCurrentAperturePosition()
        {
            throw new NotSupportedException("This command is not supported on this version of xT.");
        }
    }
}
