using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

using Rendario.Applications.SAL.Session;

namespace Rendario.Applications.SAL.Alignments
{
    /// <summary>
    /// This type represents the IonApertureMechanism object used to move/read
    /// the ion beam's aperture mechanism. (OMS required)
    /// Represents the IonApertureMechanism object in the object
    /// model. The object model can be found using the full path
    /// "Instrument.Source.Apertures.IonColumn.IonApertureMechanism" 
    /// </summary>
    public class IonApertureMechanism : ObjectModelObject, IIonApertureMechanism
    {
        /// <summary>
        /// Reading the limits throws, so callers cannot range-check positions before moving.
        /// </summary>
        public Limits<Point<Length>> LogicalLimits
        {
            get
            {
                throw new NotSupportedException("This command is not supported on this version of xT.");
            }

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionInfo">For access to the current session.</param>
        /// <param name="objectName">Full reference in Object Model.</param>
        public IonApertureMechanism(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// Moves the ion beam's aperture mechanism to the specified X, Y position.
        /// </summary>
        /// <param name="xPos">x-coordinate absolute position in the aperture mechanism.</param>
        /// <param name="yPos">y-coordinate absolute position in the aperture mechanism.</param>
        public void MoveApertureToPosition(Length xPos, Length yPos)
        {
            throw new NotSupportedException("This command is not supported on this version of xT.");
        }

        /// <summary>
        /// Retrieves the current X, Y position of the ion beam's aperture mechanism.
        /// </summary>
        /// <returns>Returns the current X,Y position of the aperture mechanism.</returns>
        public Point<Length> GetCurrentAperturePosition()
        {
            throw new NotSupportedException("This command is not supported on this version of xT.");
        }

        /// <summary>
        /// Both add and remove throw, so no handler can be subscribed or removed.
        /// </summary>
        public event EventHandler<EventArgs<Limits<Point<Length>>>> LogicalLimitsChanged
        {
            add
            {
                throw new NotImplementedException();
            }
            remove
            {
                throw new NotImplementedException();
            }
        }
    }
    
}
