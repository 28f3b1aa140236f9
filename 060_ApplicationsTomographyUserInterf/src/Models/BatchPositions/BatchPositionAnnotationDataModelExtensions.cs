/*
 * Sets display state on batch-position annotations. One pass marks which annotation belongs to the
 * selected position, and another switches each template area's visibility by its area type. Both
 * methods throw on a null sequence and change the annotations in place.
 */
using Applications.SciencesAppsShared.InfrastructureWpf.Annotations;
using Applications.SciencesAppsShared.InfrastructureWpf.Utils;
using Applications.Tomography.UserInterfaceWpf.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Applications.Tomography.UserInterfaceWpf.Models.BatchPositions
{
    public static class BatchPositionAnnotationDataModelExtensions
    {
        public static void UpdateSelectedPosition([NotNull] this IEnumerable<BatchPositionAnnotationDataModel> annotations, [CanBeNull] IBatchPositionDataModel selectedPosition)
        {
            if (annotations == null)
            {
                throw new ArgumentNullException(nameof(annotations));
            }

            foreach (var annotation in annotations)
            {
                // Matching is by reference, so only annotations holding the very same source
                // object become selected. Passing null deselects every annotation whose source is
                // non-null.
                annotation.IsSelected = ReferenceEquals(annotation.SourceDataModel, selectedPosition);
            }
        }

        public static void UpdateTemplateAreasVisibility([NotNull] this IEnumerable<BatchPositionAnnotationDataModel> annotations, bool lowDoseVisible, bool conditionVisible)
        {
            if (annotations == null)
            {
                throw new ArgumentNullException(nameof(annotations));
            }

            // Flattens the template areas of all annotations, so every area of every annotation is
            // updated in one loop.
            foreach (var item in annotations.SelectMany(x => x.TemplateAreas))
            {
                switch (item.Model.TemplateAreaType)
                {
                    // Exposure areas stay visible whatever both flags say.
                    case TemplateAreaTypeCommon.Exposure:
                        item.IsVisible = true;
                        break;
                    case TemplateAreaTypeCommon.Tracking:
                    case TemplateAreaTypeCommon.Focus:
                        item.IsVisible = lowDoseVisible;
                        break;
                    case TemplateAreaTypeCommon.Condition:
                        item.IsVisible = conditionVisible;
                        break;
                    // Any other area type is hidden.
                    default:
                        item.IsVisible = false;
                        break;
                }
            }
        }
    }
}
