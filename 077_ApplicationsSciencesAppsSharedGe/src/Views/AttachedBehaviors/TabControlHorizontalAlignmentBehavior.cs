/*
 * Centers the tab headers of a TabControl: once the control has loaded, the first TabPanel found
 * in its visual tree has its horizontal alignment set to center.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Interactivity;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Views.AttachedBehaviors
{
   /// <summary>
   /// Allow the right alignment of the content of the tab in the case of Ribbon with context tabs
   /// Taken from http://stackoverflow.com/questions/3189246/no-room-available-for-one-more-tab-item-in-wpf-ribbon-control
   /// </summary>
   public class TabControlHorizontalAlignmentBehavior : Behavior<TabControl>
   {
      protected override void OnAttached()
      {
         base.OnAttached();
         // The handler waits for Loaded because the TabPanel comes from the control template and
         // may not yet be in the visual tree when the behavior is attached.
         AssociatedObject.Loaded += TabControl_Loaded;
      }

      protected override void OnDetaching()
      {
         base.OnDetaching();
         // Removing the handler stops a detached behavior from changing the control.
         AssociatedObject.Loaded -= TabControl_Loaded;
      }

      private void TabControl_Loaded(object sender, RoutedEventArgs e)
      {
         var tabControl = (TabControl)sender;
         var tabPanel = FindChild<TabPanel>(tabControl);
         // A template that has no TabPanel leaves the control unchanged.
         if (tabPanel != null)
         {
            tabPanel.HorizontalAlignment = HorizontalAlignment.Center;
         }
      }

      /// <summary>
      /// Depth-first search that tests each child before descending into it and returns the first
      /// match, so a TabPanel nested under the first child wins over a later sibling; the parent
      /// itself is never tested, and null means none exists.
      /// </summary>
      private static T FindChild<T>(DependencyObject parent) where T : DependencyObject
      {
         var childrenCount = VisualTreeHelper.GetChildrenCount(parent);
         for (int index = 0; index < childrenCount; ++index)
         {
            var child = VisualTreeHelper.GetChild(parent, index);
            var childOfChild = child as T;

            if (childOfChild != null)
            {
               return childOfChild;
            }

            childOfChild = FindChild<T>(child);

            if (childOfChild != null)
            {
               return childOfChild;
            }
         }

         return null;
      }
   }
}
