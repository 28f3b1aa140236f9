/*
 * Picks the data template for a screening slot from the slot's type, choosing among three
 * templates that are set through properties. An item that is not an IScreeningSlotViewModel raises
 * an exception. Any slot type other than the three handled ones falls back to the autoloader
 * template.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening;
using Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.ViewModels.Screening.Interfaces;
using Microsoft.Practices.ObjectBuilder;

namespace Applications.SciencesAppsShared.GridAtlas.UserInterfaceWpf.Converters
{
    internal class ScreeningSlotTemplateSelector : DataTemplateSelector
    {
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "ObjectBuilder->BuildUp returns dynamic that hits this problem.")]
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The type check also binds the item to viewModel, which the switch below uses to read
            // the slot type.
            if (!(item is IScreeningSlotViewModel viewModel))
            {
                throw new IncompatibleTypesException("Given item is not of correct type: ScreeningSlotViewModel");
            }

            switch (viewModel.SlotType)
            {
                case SlotType.AutoloaderSlot:
                    return AutoloaderSlotTemplate;
                case SlotType.NonAutoloaderSlot:
                    return NonAutoloaderSlotTemplate;
                case SlotType.SingleAcquisitionSlot:
                    return SingleSlotAcquisitionTemplate;
                default:
                    return AutoloaderSlotTemplate;
            }
        }

        /// <summary>
        /// If a template property is left unset, SelectTemplate returns null for the matching slot
        /// type.
        /// </summary>
        public DataTemplate AutoloaderSlotTemplate
        {
            get;
            set;
        }

        public DataTemplate NonAutoloaderSlotTemplate
        {
            get;
            set;
        }

        public DataTemplate SingleSlotAcquisitionTemplate
        {
            get;
            set;
        }
    }
}
