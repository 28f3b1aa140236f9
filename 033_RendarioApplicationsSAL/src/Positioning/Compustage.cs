/*
 * Exposes compustage operations by delegating to the CompustagePositioning held by the function
 * group, which owns the link flags and the availability checks. This class itself holds the
 * neutral mill position parameter and the compucentric flip hint. Flip turns COM failures into a
 * logged SALPositioningException that carries the hint's message.
 */
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;


namespace Rendario.Applications.SAL.Positioning
{
    internal class Compustage : ICompustagePositioning
    {
        private INeutralMillPosition neutrallMillPosition;
        private PositioningFunctionGroupBase functionGroup;
        private Hint compucentricFlipHint;
        private const string CompustageOMObjectName = "Instrument.Positioning.Compustage";
        private const string NeutralMillPositionOMObjectName = "NeutralMillPositionRX";
        private const string CompucentricFlipHintOMObjectName = "HintCompucentricFlip";

        public Compustage(
            ISessionInformation sessionInformation,
            PositioningFunctionGroupBase functionGroup)
        {
            // The full object name is "Instrument.Positioning.Compustage.NeutralMillPositionRX".
            neutrallMillPosition =
                SalLogger.Create<NeutralMillPosition, INeutralMillPosition>(
                    sessionInformation,
                    string.Format("{0}.{1}", CompustageOMObjectName, NeutralMillPositionOMObjectName));
            this.functionGroup = functionGroup;
            compucentricFlipHint = new Hint(sessionInformation, string.Format("{0}.{1}", CompustageOMObjectName, CompucentricFlipHintOMObjectName));
        }

        public void Home()
        {
            functionGroup.compustagePositioning.Home();
        }

        public bool IsHomed
        {
            get { return functionGroup.compustagePositioning.IsHomed(); }
        }

        public INeutralMillPosition NeutralMillPosition
        {
            get
            {
                // The availability check throws when the tool cannot use the compustage, so the
                // parameter is returned only on a supported tool.
                functionGroup.compustagePositioning.CheckToolForCompustageAvailability();
                return neutrallMillPosition;
            }
        }

        public void Flip()
        {
            try
            {
                functionGroup.compustagePositioning.CheckToolForCompustageAvailability();
                functionGroup.compustagePositioning.Flip();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // Only COM errors are wrapped; NotSupportedException or InvalidOperationException
                // from the availability check pass through unchanged.
                var salException = new SALPositioningException("Cannot execute compucentric flip (" + compucentricFlipHint.Message + ")", e);
                SalLogger.LogException(salException, "");
                throw salException;
            }
        }

        public bool IsZyLinkEnabled
        {
            // Both link flags live in CompustagePositioning; values set here affect the move
            // strategies it builds later.
            get { return functionGroup.compustagePositioning.IsZyLinkEnabled; }
            set { functionGroup.compustagePositioning.IsZyLinkEnabled = value; }
        }

        public bool IsBetaLinkEnabled
        {
            get { return functionGroup.compustagePositioning.IsBetaLinkEnabled; }
            set { functionGroup.compustagePositioning.IsBetaLinkEnabled = value; }
        }
    }
}
