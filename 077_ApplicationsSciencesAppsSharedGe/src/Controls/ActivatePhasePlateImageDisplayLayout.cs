/*
 * A templated control that offers three image slots, a selected image and three commands as
 * dependency properties for its template to bind, and turns clicks on its image containers into a
 * single selection. After the template is applied, it collects every ImageDisplayContainer in its
 * visual tree and listens to their MouseDown. A click marks the clicked container selected and
 * clears the others. It also copies the clicked container's DataContext into SelectedImage when
 * that is an IImageDataModel. The selected state is stored on the containers themselves, while
 * SelectedImage carries the matching data out of the control.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Applications.SciencesAppsShared.InfrastructureWpf.Controls;
using Applications.SciencesAppsShared.InfrastructureWpf.Models;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;

namespace Applications.SciencesAppsShared.GeneralTem.UserInterfaceWpf.Controls
{
    public class ActivatePhasePlateImageDisplayLayout : Control
    {
        public static readonly DependencyProperty LeftTopImageProperty = 
            DependencyProperty.Register("LeftTopImage", typeof(IImageDataModel), typeof(ActivatePhasePlateImageDisplayLayout));

        public static readonly DependencyProperty RightTopImageProperty =
            DependencyProperty.Register("RightTopImage", typeof(IImageDataModel), typeof(ActivatePhasePlateImageDisplayLayout));

        public static readonly DependencyProperty BottomImageProperty =
            DependencyProperty.Register("BottomImage", typeof(IImageDataModel), typeof(ActivatePhasePlateImageDisplayLayout));

        /// <summary>
        /// Registered without metadata, so it does not bind two-way by default; a binding that
        /// should receive the clicked image needs Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty SelectedImageProperty = 
            DependencyProperty.Register("SelectedImage", typeof(IImageDataModel), typeof(ActivatePhasePlateImageDisplayLayout));

        public static readonly DependencyProperty LoadFftCommandProperty =
            DependencyProperty.Register("LoadFftCommand", typeof(ICommand), typeof(ActivatePhasePlateImageDisplayLayout));

        public static readonly DependencyProperty ExportImageCommandProperty =
           DependencyProperty.Register("ExportImageCommand", typeof(ICommand), typeof(ActivatePhasePlateImageDisplayLayout));

        public static readonly DependencyProperty ExportImageWithOverlayCommandProperty =
           DependencyProperty.Register("ExportImageWithOverlayCommand", typeof(ICommand), typeof(ActivatePhasePlateImageDisplayLayout));

        /// <summary>
        /// Holds the containers found in the applied template; the click handler walks this same
        /// sequence, so it is assigned before any MouseDown handler is attached.
        /// </summary>
        private IEnumerable<ImageDisplayContainer> childDisplayControls;

        public IImageDataModel LeftTopImage
        {
            get => (IImageDataModel)GetValue(LeftTopImageProperty);
            set => SetValue(LeftTopImageProperty, value);
        }

        public IImageDataModel RightTopImage
        {
            get => (IImageDataModel)GetValue(RightTopImageProperty);
            set => SetValue(RightTopImageProperty, value);
        }

        public IImageDataModel BottomImage
        {
            get => (IImageDataModel)GetValue(BottomImageProperty);
            set => SetValue(BottomImageProperty, value);
        }

        public IImageDataModel SelectedImage
        {
            get => (IImageDataModel)GetValue(SelectedImageProperty);
            set => SetValue(SelectedImageProperty, value);
        }
        public ICommand LoadFftCommand
        {
            get => (ICommand)GetValue(LoadFftCommandProperty);
            set => SetValue(LoadFftCommandProperty, value);
        }

        public ICommand ExportImageCommand
        {
            get => (ICommand)GetValue(ExportImageCommandProperty);
            set => SetValue(ExportImageCommandProperty, value);
        }

        public ICommand ExportImageWithOverlayCommand
        {
            get => (ICommand)GetValue(ExportImageWithOverlayCommandProperty);
            set => SetValue(ExportImageWithOverlayCommandProperty, value);
        }

        /// <summary>
        /// Points the default style key at this type, so the theme style for this type supplies the
        /// template that holds the containers searched for in OnApplyTemplate.
        /// </summary>
        static ActivatePhasePlateImageDisplayLayout()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ActivatePhasePlateImageDisplayLayout),
                new FrameworkPropertyMetadata(typeof(ActivatePhasePlateImageDisplayLayout)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            
            // The search runs after base.OnApplyTemplate so the template's visual children exist;
            // containers added to the tree later are not found and get no handler.
            childDisplayControls = VisualTreeHelperExtension.FindVisualChildren<ImageDisplayContainer>(this);

            foreach (var c in childDisplayControls)
            {
                c.MouseDown += ImageDisplay_MouseDown;
            }
        }

        /// <summary>
        /// Selection is exclusive: each container is compared with the sender, so exactly one
        /// container ends up selected whenever the sender is among them.
        /// </summary>
        private void ImageDisplay_MouseDown(object sender, MouseButtonEventArgs e)
        {
            foreach (var c in childDisplayControls)
            {
                if (sender.Equals(c))
                {
                    c.IsSelected = true;

                    // If the clicked container's DataContext is not an IImageDataModel, the
                    // container is still marked selected, but SelectedImage keeps its previous
                    // value.
                    if (c.DataContext is IImageDataModel imageControlDataContext)
                            SelectedImage = imageControlDataContext;
                }
                else
                {
                    c.IsSelected = false;
                }
            }
        }
    }
}
