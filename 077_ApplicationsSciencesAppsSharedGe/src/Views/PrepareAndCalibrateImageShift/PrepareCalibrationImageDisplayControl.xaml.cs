/*
 * Image display control whose code-behind loads the XAML and then gives three named elements the
 * control's own name scope, so names registered in this control resolve from inside them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.PrepareAndCalibrateImageShift
{
  /// <summary>
  /// Interaction logic for PrepareCalibrationImageDisplayControl.xaml
  /// </summary>
  public partial class PrepareCalibrationImageDisplayControl : UserControl
  {
    public PrepareCalibrationImageDisplayControl()
    {
      // Must run first: it creates the named fields used below and attaches the name scope that
      // GetNameScope(this) returns.
      InitializeComponent();
#pragma warning disable WPF0010 // Only nameScope that owns an object can register or unregister names from that nameScope. This object is owned by a different nameScope.
      // From here on, ElementName bindings and FindName lookups that start inside this menu item
      // search the control's names; the next two calls do the same for the other elements.
      NameScope.SetNameScope(MoveStageHereMenuItem, NameScope.GetNameScope(this));
#pragma warning restore WPF0010 // Only nameScope that owns an object can register or unregister names from that nameScope. This object is owned by a different nameScope.
#pragma warning disable WPF0010 // Only nameScope that owns an object can register or unregister names from that nameScope. This object is owned by a different nameScope.
      NameScope.SetNameScope(MoveStageAndAcquireMenuItem, NameScope.GetNameScope(this));
#pragma warning restore WPF0010 // Only nameScope that owns an object can register or unregister names from that nameScope. This object is owned by a different nameScope.
#pragma warning disable WPF0010 // Only nameScope that owns an object can register or unregister names from that nameScope. This object is owned by a different nameScope.
      NameScope.SetNameScope(AcquisitionOpticsCrosshairControl, NameScope.GetNameScope(this));
#pragma warning restore WPF0010 // Only nameScope that owns an object can register or unregister names from that nameScope. This object is owned by a different nameScope.
    }
  }
}
