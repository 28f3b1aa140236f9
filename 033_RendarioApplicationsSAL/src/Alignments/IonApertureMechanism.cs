/*
 * Maps the ion aperture mechanism of the instrument object model onto Length quantities. Each
 * member gets the IApertureMechanism COM object from the base class. The limits getter queries
 * each axis separately, joins the per-axis bounds into minimum and maximum points, and logs them.
 * Moving and reading the position pass both axes together as a plain x/y pair. Subscribing to or
 * unsubscribing from LogicalLimitsChanged throws NotImplementedException.
 */
using System;
using System.Runtime.InteropServices;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.EventArgs;
using Rendario.XT.Instrument.gen;

namespace Rendario.Applications.SAL.Alignments
{
    public class IonApertureMechanism : ObjectModelObject, IIonApertureMechanism
    {
        public IonApertureMechanism(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
        }

        public Limits<Point<Length>> LogicalLimits
        {
            get
            {
                AperturesRange xRange;
                AperturesRange yRange;
                // GetLimits is called once per axis. A COMException from either call is rethrown
                // as a SALException that names the concrete type and keeps the original as inner
                // exception.
                try
                {
                    xRange = GetOMObject<IApertureMechanism>().GetLimits(AperturesAxisMask.X);
                    yRange = GetOMObject<IApertureMechanism>().GetLimits(AperturesAxisMask.Y);
                }
                catch (COMException ex)
                {
                    throw new SALException(string.Format("Cannot get the limits of: {0}.", GetType().Name), ex);
                }

                // Lower bounds form the minimum point and upper bounds form the maximum point; for
                // x range (-2, 2) and y range (-3, 3), limits are min (-2, -3) and max (2, 3).
                var minimum = new Point<Length>(new Length(xRange.lowerBound), new Length(yRange.lowerBound));
                var maximum = new Point<Length>(new Length(xRange.upperBound), new Length(yRange.upperBound));
                var limits = new Limits<Point<Length>>(minimum, maximum);
                var logMessage = string.Format("[out] x min={0}, [out] x max={1} [out] y min={2}, [out] y max={3}",
                    minimum.X.ToString(), maximum.X.ToString(), minimum.Y.ToString(), maximum.Y.ToString());
                LogObjectModelMethodCall("GetLogicalLimits", logMessage);
                return limits;
            }
        }

        public void MoveApertureToPosition(Length xPos, Length yPos)
        {
            // The Length values are cast to double. The mask X | Y moves both axes in one call
            // with the default motion profile. COM errors are not wrapped here, unlike in
            // LogicalLimits.
            var position = new AperturesPosition { x = (double)xPos, y = (double)yPos };
            GetOMObject<IApertureMechanism>().MoveToPosition(AperturesAxisMask.X | AperturesAxisMask.Y, position, AperturesMotionProfile.Default);
        }

        public Point<Length> GetCurrentAperturePosition()
        {
            // Reads the position once and wraps its x and y values into Length quantities.
            AperturesPosition position = GetOMObject<IApertureMechanism>().CurrentPosition;
            return new Point<Length>(new Length(position.x), new Length(position.y));
        }

        public event EventHandler<EventArgs<Limits<Point<Length>>>> LogicalLimitsChanged
        {
            add { throw new NotImplementedException(); }
            remove { throw new NotImplementedException(); }
        }
    }
}
