/*
 * Exposes an ion aperture mechanism object-model item whose operations are not implemented.
 * Reading LogicalLimits, moving the aperture and reading its position each throw
 * NotSupportedException, and the limits event discards its subscribers.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Alignments
{
    public class IonApertureMechanism : ObjectModelObject, IIonApertureMechanism
    {
        public Limits<Point<Length>> LogicalLimits
        {
            get { throw new System.NotSupportedException("This command is not supported on this version of xT."); }
        }

        public IonApertureMechanism(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        /// <summary>
        /// This throws for every input, so a caller that moves the aperture must handle
        /// NotSupportedException.
        /// </summary>
        public void MoveApertureToPosition(Length xPos, Length yPos)
        {
            throw new System.NotSupportedException("This command is not supported on this version of xT.");
        }

        public Point<Length> GetCurrentAperturePosition()
        {
            throw new System.NotSupportedException("This command is not supported on this version of xT.");
        }

        /// <summary>
        /// The accessors keep no handler, so subscribing succeeds but the event never fires.
        /// </summary>
        public event System.EventHandler<Rendario.EventArgs<Limits<Point<Length>>>> LogicalLimitsChanged
        {
            add { }
            remove { }
        }
    }
}
