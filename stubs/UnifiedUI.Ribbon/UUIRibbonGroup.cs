// Stand-in for the ribbon group of the UnifiedUI ribbon library (namespace UnifiedUI.Controls.Ribbon): the themed
// ribbon group that tool views derive from. Its theme is in no part, so it is a plain WPF ribbon group.
using System.Windows.Controls.Ribbon;

namespace UnifiedUI.Controls.Ribbon
{
    public class UUIRibbonGroup : RibbonGroup
    {
    }
}
