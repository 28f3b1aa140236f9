/*
 * Connects sight-position state in the object model to the SAL SightPosition enum. Reads and moves
 * go through the object-model object cast to ISightPosition, and the extension methods translate
 * enum values in both directions. A change callback converts the new value and raises
 * CurrentSightPositionChanged. A move is skipped when the stage already reports the requested
 * position.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Positioning;
using System;

namespace Rendario.Applications.SAL.Positioning
{
    internal class SightPositioning : ObjectModelObject, ISightPositioning
    {
        protected const string FullBeamTravelObjectModelName = "Instrument.Positioning.SightPosition";

        protected XT.Instrument.gen.ISightPosition OMSightPositioning
        {
            // A direct cast, so if the object is of another type, each access throws
            // InvalidCastException instead of returning null.
            get { return (XT.Instrument.gen.ISightPosition)OMObject; }
        }

        void sp_OnSightPositionPositionChanged( XT.Instrument.gen.enSightPosition xtSightPosition )
        {
            var eventsArgs = new SightPositionChangedEventArgs
            {
                CurrentSightPosition = xtSightPosition.ToSAL()
            };
            OnCurrentSightPositionChanged( eventsArgs );
        }

        #region ISightPositioning Members

        public event EventHandler<SightPositionChangedEventArgs> CurrentSightPositionChanged;

        /// <summary>
        /// Copies the handler before the null check so an unsubscribe on another thread cannot null
        /// it between check and call.
        /// </summary>
        protected void OnCurrentSightPositionChanged( SightPositionChangedEventArgs e )
        {
            EventHandler<SightPositionChangedEventArgs> temp = CurrentSightPositionChanged;
            if( temp != null )
            {
                temp( this, e );
            }
        }


        public SightPosition GetCurrentSightPosition()
        {
            return OMSightPositioning.CurrentSightPosition.ToSAL();
        }

        public void MoveStageToSightPosition( SightPosition sightPosition )
        {
            // The comparison uses the object model's enum: requesting FullBeam while the current
            // value is SIGHT_POSITION_FULL_BEAM issues no move. An unmapped request becomes
            // SIGHT_POSITION_UNKNOWN and is sent as a move unless the current value is also
            // unknown.
            if( OMSightPositioning.CurrentSightPosition != sightPosition.ToXt() )
            {
                OMSightPositioning.MoveToSightPosition( sightPosition.ToXt() );
            }
        }

        #endregion
    }
    
    public static class SightPositonEnumExtensions
    {
        public static SightPosition ToSAL( this XT.Instrument.gen.enSightPosition xtSightPosition )
        {
            switch( xtSightPosition )
            {
                case XT.Instrument.gen.enSightPosition.SIGHT_POSITION_FULL_BEAM:
                    return SightPosition.FullBeam;
                case XT.Instrument.gen.enSightPosition.SIGHT_POSITION_IN_SHADOW:
                    return SightPosition.InShadow;
                case XT.Instrument.gen.enSightPosition.SIGHT_POSITION_ON_AXIS:
                    return SightPosition.OnAxis;
                // Any value other than the three mapped ones, including the unknown one, becomes
                // SightPosition.Unknown.
                default:
                    return SightPosition.Unknown;
            }
        }

        public static XT.Instrument.gen.enSightPosition ToXt( this SightPosition sightPosition )
        {
            switch( sightPosition )
            {
                case SightPosition.FullBeam:
                    return XT.Instrument.gen.enSightPosition.SIGHT_POSITION_FULL_BEAM;
                case SightPosition.InShadow:
                    return XT.Instrument.gen.enSightPosition.SIGHT_POSITION_IN_SHADOW;
                case SightPosition.OnAxis:
                    return XT.Instrument.gen.enSightPosition.SIGHT_POSITION_ON_AXIS;
                // Unknown and any unlisted value map here, so the two conversions round-trip for
                // the three named positions and Unknown, while other values collapse to Unknown.
                default:
                    return XT.Instrument.gen.enSightPosition.SIGHT_POSITION_UNKNOWN;
            }
        }
    }
}
