/*
 * Subclasses Separator unchanged, giving it its own type and default constructor.
 */
using System.Windows.Controls;

namespace UnifiedUI.Controls
{
    public class SplitViewSeparator : Separator
    {
        public SplitViewSeparator() { }
    }
}
