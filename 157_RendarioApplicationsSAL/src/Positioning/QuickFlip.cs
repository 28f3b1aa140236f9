/*
 * Groups three quick-flip holders and one holder control, all built once in the constructor from
 * fixed object-model paths. Holders can be looked up by exact identifier string or enumerated in a
 * fixed left, right, single-grid order. Both grid position conversions throw NotSupportedException
 * for every input.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;

namespace Rendario.Applications.SAL.Positioning
{
    internal class QuickFlip : ObjectModelObject, IQuickFlip
    {
        public IQuickFlipHolder LeftHolder { get; private set; }
        public IQuickFlipHolder RightHolder { get; private set; }
        public IQuickFlipHolder SingleGridHolder { get; private set; }
        /// <summary>
        /// Matching is exact and case-sensitive; any other identifier, including null, returns null
        /// rather than throwing.
        /// </summary>
        public IQuickFlipHolder GetQuickFlipHolder( string holderId )
        {
            switch( holderId )
            {
                case "LeftHolder":
                    return LeftHolder;
                case "RightHolder":
                    return RightHolder;
                case "SingleGridHolder":
                    return SingleGridHolder;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Yields exactly three entries, lazily and in this order, including the single-grid holder
        /// even though it reports itself unavailable.
        /// </summary>
        public IEnumerable<IQuickFlipHolder> GetQuickFlipHolders()
        {
            yield return LeftHolder;
            yield return RightHolder;
            yield return SingleGridHolder;
        }

        public IQuickFlipHolderControl QuickFlipHolderControl { get; }

        public QuickFlip( ISessionInformation sessionInfo, string objectName ) 
            : base( sessionInfo, objectName )
        {
            LeftHolder = SalLogger.Create<QuickFlipHolder, IQuickFlipHolder>( sessionInfo, "Instrument.Options.AutomaticQuickFlip.LeftHolder" );
            RightHolder = SalLogger.Create<QuickFlipHolder, IQuickFlipHolder>( sessionInfo, "Instrument.Options.AutomaticQuickFlip.RightHolder" );
            // The single-grid holder is an UnavailableQuickFlipHolder, so it reports IsAvailable
            // false and a Locked state, and setting its state throws.
            SingleGridHolder = SalLogger.Create<UnavailableQuickFlipHolder, IQuickFlipHolder>( sessionInfo, "Instrument.Options.AutomaticQuickFlip.RightHolder" );
            QuickFlipHolderControl = SalLogger.Create<QuickFlipHolderControl, IQuickFlipHolderControl>( sessionInfo, "Instrument.Options.AutomaticQuickFlip" );
        }

        /// <summary>
        /// Both conversions throw whatever the position, beam or coordinate system, so callers
        /// cannot rely on them here.
        /// </summary>
        public Position ConvertGridPositionToVertical( Position horizontalPosition, BeamType beam, PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.UserRaw )
        {
            throw new NotSupportedException();
        }

        public Position ConvertGridPositionToHorizontal( Position verticalPosition, BeamType beam, PositioningCoordinateSystem positioningCoordinate = PositioningCoordinateSystem.UserRaw )
        {
            throw new NotSupportedException();
        }
    }
}
