/*
 * Shows a named cursor for the whole application while the mouse is over an element, and clears it
 * when the mouse leaves. The name comes from the attached Cursor string property. Setting it to a
 * non-empty value subscribes the enter and leave handlers, and attaching the behavior subscribes
 * the same handlers. On enter, the name is looked up as a static property, first on UUICursors and
 * then on Cursors. The result goes into Mouse.OverrideCursor, which leaving resets to null.
 */
using Microsoft.Xaml.Behaviors;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using UnifiedUI.Assets;

namespace UnifiedUI.Controls.Behaviors
{
    public class CursorBehaviors : Behavior<UIElement>
    {

        /// <summary>
        /// Identifies the Cursor dependency property. 
        /// </summary>
        public static readonly DependencyProperty CursorProperty =
            DependencyProperty.RegisterAttached("Cursor", typeof(string), typeof(UIElement),
                new UIPropertyMetadata(string.Empty, new PropertyChangedCallback(CursorValueChanged)));

        private static void CursorValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // An empty or null value subscribes nothing, and the enter handler ignores an element
            // whose value is empty.
            if (!string.IsNullOrEmpty((string)e.NewValue)) 
            {
                if (d is UIElement element)
                {
                    element.MouseEnter += Element_MouseEnter;
                    element.MouseLeave += Element_MouseLeave;
                }
            }
        }

        private static void Element_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender is UIElement element && !string.IsNullOrEmpty(GetCursor(element)))
            {
                string cursor = GetCursor(element);
                Cursor mouseCursor = null!;

                // UUICursors is searched first, so its names win over a system cursor of the same
                // name. For example, "Hand" falls back to Cursors.Hand only if UUICursors has no
                // Hand property.
                PropertyInfo propertyInfo = typeof(UUICursors).GetProperty(cursor);

                if (propertyInfo is null)
                {
                    propertyInfo = typeof(Cursors).GetProperty(cursor);
                }

                if (propertyInfo is not null)
                {
                    // The property is static, so reflection ignores the object passed as the
                    // target.
                    mouseCursor = (Cursor)propertyInfo.GetValue(cursor, null);
                }
                
                // If neither type has a property with that name, mouseCursor is still null, so
                // this clears any override instead of setting one.
                Mouse.OverrideCursor = mouseCursor;
            }

        }

        private static void Element_MouseLeave(object sender, MouseEventArgs e)
        {
            if (sender is UIElement element)
            {
                // Null removes the override whichever cursor was set, and the element's own Cursor
                // applies again.
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Gets the value of Cursor property.
        /// </summary>
        /// <param name="obj">The <see cref="DependencyObject"/> which is associate with cursor.</param>
        public static string GetCursor(DependencyObject obj)
        {
            // A null object reads as empty, which the enter handler treats as "no cursor".
            return obj is null 
                ? string.Empty 
                : (string)obj.GetValue(CursorProperty);
        }

        /// <summary>
        /// Sets the value of Cursor property. 
        /// </summary>
        /// <param name="obj">The <see cref="DependencyObject"/> which is associate with cursor.</param>
        /// <param name="value">Cursor value/name.</param>
        public static void SetCursor(DependencyObject obj, string value)
        {
            obj?.SetValue(CursorProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            UIElement element = this.AssociatedObject;
            if (element is not null)
            {
                element.MouseEnter += Element_MouseEnter;
                element.MouseLeave += Element_MouseLeave;
            }

        }

        /// <summary>
        /// The handlers are removed before base detaching, while AssociatedObject is still set.
        /// </summary>
        protected override void OnDetaching()
        {
            UIElement element = this.AssociatedObject;
            if (element is not null)
            {
                element.MouseEnter -= Element_MouseEnter;
                element.MouseLeave -= Element_MouseLeave;
            }

            base.OnDetaching();
        }

    }
}
