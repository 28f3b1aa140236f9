// The rest of the Hint class, which no part holds: the hint kinds and the hint that a retractable device starts with,
// before it is bound to an object of the object model. It has no object behind it, so it is not available.
namespace Rendario.Applications.SAL.Infrastructure
{
    public partial class Hint
    {
        public enum HintType
        {
            Insert,
            Retract
        }

        public Hint(HintType insertHint, HintType retractHint)
            : base((object)null, string.Empty)
        {
        }
    }
}
