/*
 * Keeps positioning state in memory. Home sets IsHomed, and the link flags are plain settable
 * properties. Each read of NeutralMillPosition builds a new NeutralMillPosition, so a target value
 * set through one read is gone at the next.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Positioning
{
    using Rendario.Common.Types;
    using Rendario.Common.Quantities;

    public class CompustagePositioning : ICompustagePositioning
    {
        public void Home()
        {
            this.IsHomed = true;
        }

        public bool IsHomed { get; set; }

        public bool IsZyLinkEnabled { get; set; }
        public bool IsBetaLinkEnabled { get; set; }

        public void Flip()
        {
        }

        public INeutralMillPosition NeutralMillPosition
        {
            get
            {
                return new NeutralMillPosition();
            }
        }
    }
}
