/*
 * Reads and drives the position of an aperture mechanism through the object model's
 * IApertureMechanism interface. Logical limits combine the separate X and Y axis ranges into a
 * pair of corner points. Positions are converted between Length values and the plain doubles that
 * the interface uses.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.XT.Instrument.gen;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Rendario.Applications.SAL.Alignments
{
    public class IonApertureMechanism : ObjectModelObject, IIonApertureMechanism
    {
        public Limits<Point<Length>> LogicalLimits
        {
            get
            {
                AperturesRange xLimits, yLimits;
                Point<Length> minLimit, maxLimit;
                Limits<Point<Length>> limits;
                string parameters;

                try
                {
                    // Each axis is queried on its own. Only these two calls are wrapped, so a
                    // COMException here becomes a SALException that names this type and keeps the
                    // COM error as its inner exception.
                    xLimits = GetOMObject<IApertureMechanism>().GetLimits(AperturesAxisMask.AperturesAxisMask_X);
                    yLimits = GetOMObject<IApertureMechanism>().GetLimits(AperturesAxisMask.AperturesAxisMask_Y);
                }
                catch (COMException ex)
                {
                    throw new SALException(String.Format("Cannot get the limits of: {0}.", GetType().Name), ex);
                }

                // The lower bounds of both axes form the minimum corner and the upper bounds form
                // the maximum. For example, X from 0 to 10 and Y from -2 to 2 give min (0, -2) and
                // max (10, 2).
                minLimit = new Point<Length>(new Length(xLimits.lowerBound), new Length(yLimits.lowerBound));
                maxLimit = new Point<Length>(new Length(xLimits.upperBound), new Length(yLimits.upperBound));

                limits = new Limits<Point<Length>>(minLimit, maxLimit);

                parameters = string.Format("[out] x min={0}, [out] x max={1} [out] y min={2}, [out] y max={3}",
                    minLimit.X.ToString(),
                    maxLimit.X.ToString(),
                    minLimit.Y.ToString(),
                    maxLimit.Y.ToString());

                // Logged only after both reads succeed, so a failed read writes no log entry.
                this.LogObjectModelMethodCall("GetLogicalLimits", parameters);
                return limits;

            }
        }

        public IonApertureMechanism(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {

        }

        /// <summary>
        /// Moves the current aperture to a new position.
        /// </summary>
        public void MoveApertureToPosition(Length xPos, Length yPos)
        {
            // Moves all axes together with the standard motion profile, casting each Length to
            // double before sending it; a COMException here is not wrapped.
            GetOMObject<IApertureMechanism>().MoveToPosition(AperturesAxisMask.AperturesAxisMask_All,
                                                             new AperturesPosition() { x = (double)xPos, y = (double)yPos },
                                                             AperturesMotionProfile.AperturesMotionProfile_Standard);
        }

        /// <summary>
        /// Gets the position of the current instrument aperture.
        /// </summary>
        public Point<Length> GetCurrentAperturePosition()
        {
            AperturesPosition position = GetOMObject<IApertureMechanism>().CurrentPosition;
            return new Point<Length>(new Length(position.x),
                                     new Length(position.y));
        }

        public event EventHandler<Rendario.EventArgs<Limits<Point<Length>>>> LogicalLimitsChanged;
    }
    }
