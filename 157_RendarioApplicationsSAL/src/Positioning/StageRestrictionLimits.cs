/*
 * Computes the stage position limits from every restriction the platform reports, and tracks
 * whether an oversize wafer is present. That flag comes from a dedicated boolean parameter when
 * available; otherwise it is true when the holder ID state names one of the two 8-inch wafer
 * holders. Setting the flag writes the parameter or switches the holder state. Limits from all
 * restrictions are combined into the tightest box, and the platform limits-changed handler raises
 * StageRestrictionLimitsChanged only while the flag reads true.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using System;

namespace Rendario.Applications.SAL.Positioning
{
    public partial class StageRestrictionLimits : ObjectModelObject, IStageRestrictionLimits, IIsAvailable
    {
        private const string keyName = "Instrument.Positioning.Options.StageRestrictionLimits";
        private const string isOversizeWaferPresentKeyName = "Instrument.Positioning.Options.OversizeWaferPresent";
        private const string holderIDStateKeyName = "Instrument.Positioning.HolderIDState";
        private readonly ObjectModelParameterBoolean isOversizeWaferPresent;
        private readonly ObjectModelControlItemStringState holderIDState;
        private readonly XT.Instrument.gen.StageRestrictionLimits platformObject;
        /// <summary>
        /// Bits tested in a limit's AxesMask: bit value 1 marks the X coordinate as set, and 2
        /// marks Y.
        /// </summary>
        private const int XMask = 1;
        private const int YMask = 2;

        public override bool IsAvailable
        {
            get
            {
                // Requires the platform object, at least one available oversize source, and an
                // available base object.
                return platformObject != null && ((isOversizeWaferPresent != null && isOversizeWaferPresent.IsAvailable) || (holderIDState != null && holderIDState.IsAvailable)) && base.IsAvailable;
            }
        }
        public bool IsOversizeWaferPresent
        {
            get
            {
                // The boolean parameter wins when available; otherwise the holder state decides.
                // Without a platform object the result is false either way.
                return  platformObject != null && ((isOversizeWaferPresent != null && isOversizeWaferPresent.IsAvailable) ? isOversizeWaferPresent.ActualValue : isHolderIDState8InchWaferHolder);
            }
            set
            {
                // Only the parameter branch checks the platform object; the holder branch does
                // not. If neither source is available, the assigned value is dropped without an
                // error.
                if ((platformObject != null) && (isOversizeWaferPresent != null && isOversizeWaferPresent.IsAvailable))
                {
                    isOversizeWaferPresent.ActualValue = value;
                }
                else if (holderIDState != null && holderIDState.IsAvailable)
                {
                    isHolderIDState8InchWaferHolder = value;
                }
            }
        }
        
        
        /// <summary>
        /// True only when the state string equals the HolderIDStates name of SDB8InchWaferHolder or
        /// SDB8InchWaferHolderV2.
        /// </summary>
        private bool isHolderIDState8InchWaferHolder
        {
            get => holderIDState != null && holderIDState.IsAvailable &&
                   (holderIDState.State == (Enum.GetName(typeof(HolderIDStates), HolderIDStates.SDB8InchWaferHolder)) ||
                    holderIDState.State == (Enum.GetName(typeof(HolderIDStates), HolderIDStates.SDB8InchWaferHolderV2)));
            // True selects an 8-inch holder and false selects GenericHolder. Throws
            // SALPositioningException when the state is unavailable or not controllable.
            set
            {
                if (holderIDState != null && holderIDState.IsAvailable)
                {
                    if (holderIDState.IsControllable)
                    {
                        if (value)
                        {
                            try
                            {
                                 // Any exception from the V2 write is swallowed and the
                                 // first-generation name is tried instead; a failure there
                                 // propagates.
                                 holderIDState.State = Enum.GetName(typeof(HolderIDStates), HolderIDStates.SDB8InchWaferHolderV2);
                            }
                            catch
                            {
                                 holderIDState.State = Enum.GetName(typeof(HolderIDStates), HolderIDStates.SDB8InchWaferHolder);
                            }
                        }
                        else
                        {
                            holderIDState.State = Enum.GetName(typeof(HolderIDStates), HolderIDStates.GenericHolder);
                        }
                    }
                    else
                    {
                        throw new SALPositioningException("HolderIDState is not controllable.");
                    }
                }
                else
                {
                    throw new SALPositioningException("HolderIDState is not available to be set.");
                }
            }
        }

        public Limits<Point<Length>> CurrentLimits
        {
            get
            {
                if (platformObject == null)
                {
                    throw new SALException("Platform does not implement any restriction.");
                }

                var restrictionNames = platformObject.AvailableRestrictions;

                // Each side starts at the widest double and narrows: max takes the smallest masked
                // max seen and min the largest masked min. Example: X maxima of 100 and 80 give
                // xMax 80.
                var xMax = Double.MaxValue;
                var xMin = Double.MinValue;
                var yMax = Double.MaxValue;
                var yMin = Double.MinValue;

                foreach (var restrictionName in restrictionNames)
                {
                    var posLimits = platformObject.GetCurrentLimits(restrictionName);

                    // Max and min limits carry separate masks, so one restriction may bound only
                    // one side of an axis.
                    if ((XMask & posLimits.maxPositionLimit.AxesMask) > 0)
                    {
                        if (posLimits.maxPositionLimit.x < xMax)
                            xMax = posLimits.maxPositionLimit.x;
                    }

                    if ((YMask & posLimits.maxPositionLimit.AxesMask) > 0)
                    {
                        if (posLimits.maxPositionLimit.y < yMax)
                            yMax = posLimits.maxPositionLimit.y;
                    }

                    if ((XMask & posLimits.minPositionLimit.AxesMask) > 0)
                    {
                        if (posLimits.minPositionLimit.x > xMin)
                            xMin = posLimits.minPositionLimit.x;
                    }

                    if ((YMask & posLimits.minPositionLimit.AxesMask) > 0)
                    {
                        if (posLimits.minPositionLimit.y > yMin)
                            yMin = posLimits.minPositionLimit.y;
                    }
                }

                // A side that no masked limit ever touched keeps its start value; this includes an
                // empty restriction list. The property throws rather than return an unbounded box.
                if (Double.MaxValue == xMax ||
                    Double.MaxValue == yMax ||
                    Double.MinValue == xMin ||
                    Double.MinValue == yMin)
                {
                    throw new SALException($"Unable to find an enabled stage limit.  X Max: {xMax} X Min: {xMin} Y Max: {yMax} Y Min: {yMin}");
                }

                // The raw platform doubles become Lengths, with the min corner first and the max
                // corner second.
                return new Limits<Point<Length>>(new Point<Length>(new Length(xMin), new Length(yMin)),
                                                new Point<Length>(new Length(xMax), new Length(yMax)));
            }
        }

        public event EventHandler StageRestrictionLimitsChanged;

        /// <summary>
        /// Subscribers receive EventArgs.Empty rather than the restriction name or limits, so they
        /// must re-read CurrentLimits.
        /// </summary>
        private void PlatformObjectOnStageRestrictionLimitsChanged(string restrictionName, XT.Instrument.gen.PositionLimits limits)
        {
            if (IsOversizeWaferPresent)
            {
                StageRestrictionLimitsChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
