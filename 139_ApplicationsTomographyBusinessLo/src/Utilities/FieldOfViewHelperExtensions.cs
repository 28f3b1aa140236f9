/*
 * Adds an overload that computes the field of view from a settings object's optics and acquisition
 * parts and tolerates null settings.
 */
using System;
using System.Windows;
using Rendario.Applications.Common.Services;

namespace Applications.Tomography.BusinessLogic.Utilities
{
    public static class FieldOfViewHelperExtensions
    {
        public static Size? GetFieldOfView(this IFieldOfViewHelper helper, MicroscopeSettings settings)
        {
            if(helper == null)
            {
                throw new ArgumentNullException(nameof(helper));
            }
            // Null settings yield null, while a null helper throws.
            if(settings == null)
            {
                return null;
            }
            return helper.GetFieldOfView(settings.Optics, settings.Acquisition);
        }
    }
}
