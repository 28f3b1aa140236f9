using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    /// <summary>
    /// These are used to abstract CalGetter details.  This is because the enums differ between TEM and TEM6 platforms.
    /// If we wish, we can avoid using them and code for each platform.
    /// </summary>
    internal static class ServerCalibrationsExtensions
    {
        /// <summary>
        /// Indexes into array columns of actual magnification
        /// </summary>
        internal enum CalGetterActualMagnificationId
        {
            // Used to access the array of oontaining actual magnifications
            NominalMagnification = 0,
            CalibratedMagnification = 1,
            MagnificationIndex = 2,
            MagnificationMode = 3,
            MagnificationRotation = 4,
            Certified = 5,

            // Calibration Date and Time
            Year = 6,
            Month = 7,
            Day = 8,
            Hour = 9,
            Minute = 10,
            Second = 11
        }

        /// <summary>
        /// Builds the calibrated magnification list for the camera, mode, lens series, Lorentz mode
        /// and high tension in the context. The array is read as [parameter, magnification], so
        /// each column is one magnification. An empty camera name or a null array gives an empty
        /// list.
        /// </summary>
        public static List<CalibratedMagnification> GetMagnifications(this IServerCalibrations calibrations,
            IMicroscopeImagingContext context)
        {
            var result = new List<CalibratedMagnification>();
            object magnificationsArray = null;
            // the following never seems to fail even when camera is not valid
            if (!string.IsNullOrEmpty(context.CameraName))
            {
                // High tension is in volts and is passed as whole kilovolts, e.g. 300000.0 V
                // becomes 300.
                magnificationsArray = calibrations.GetActualMagnifications
                    (context.CameraName, Conversions.CalGetterModeType(context), Conversions.ConvertEnum(context.LensSeries),
                    Conversions.ConvertEnum(context.LorentzMode),
                    (int)(context.HighTension / 1000.0));  // kilovolts
            }
            if (magnificationsArray != null)
            {
                // A one-dimensional array is accepted only when it holds no positive first value.
                // Any other shape throws, because the column layout can no longer be trusted.
                if (magnificationsArray is double[,])
                {
                    var magnificationsArray2 = magnificationsArray as double[,];
                    // Dimension 1 counts the magnifications. Dimension 0 counts the parameters per
                    // magnification, which older layouts keep shorter.
                    var numberOfMagnificationsAvailable = magnificationsArray2.GetLength(1);

                    for (var i = 0; i < numberOfMagnificationsAvailable; i++)
                    {
                        var nominalMagnification = magnificationsArray2[(int)CalGetterActualMagnificationId.NominalMagnification, i];
                        var calibratedMagnification = magnificationsArray2[(int)CalGetterActualMagnificationId.CalibratedMagnification, i];
                        var index = GetMagnificationIndex(magnificationsArray2, i);
                        GetOpticalMode(context, magnificationsArray2, i, out var opticalMode, out var opticalSubMode);
                        var isCertified = IsCalibrationCertified(context, magnificationsArray2, i);
                        var calibrationDate = GetCalibrationDateTime(magnificationsArray2, i);
                        // Columns with a nominal magnification of zero or less are dropped. Their
                        // index, mode and date are still read first.
                        if (nominalMagnification > 0)
                        {
                            result.Add(new CalibratedMagnification(nominalMagnification, calibratedMagnification, index,
                                opticalMode, opticalSubMode, isCertified, calibrationDate));
                        }
                    }

                    // Omp never got a chance to sort properly, and its way too confusing
                    result.Sort((mag1, mag2) => Comparer<int>.Default.Compare(mag1.Index, mag2.Index));
                    // Previous and Next links are set only after sorting by Index, so they follow
                    // the magnification index order and not the server's order. The ends get null.
                    for (var i = 0; i < result.Count; i++)
                    {
                        result[i].Previous = (i == 0) ? null : result[i - 1];
                        result[i].Next = (i == result.Count - 1) ? null : result[i + 1];
                    }
                }
                else if (magnificationsArray is double[])
                {
                    var magnificationsArray1 = magnificationsArray as double[];
                    // An empty array, or one whose first value is zero or negative, is treated as
                    // "no magnifications" and gives an empty list.
                    if (magnificationsArray1.Length > 0 && magnificationsArray1[0] > 0.0)
                    {
                        throw new CalibrationsAccessException(
                            "Design error: Interface of calgetter has changed. Rendario.Applications.CalibrationAccess must be recompiled.");
                    }
                }
                else
                {
                    throw new CalibrationsAccessException(
                        "Design error: Interface of calgetter has changed. Rendario.Applications.CalibrationAccess must be recompiled.");
                }
            }
            return result;
        }

        /// <summary>
        /// Gets MagnificationIndex from the magnification array.
        /// Returns 1-based index.
        /// In 6.3 the parameters are {NominalMagnification,CalibratedMagnification, MagnificationIndex}
        /// In 6.4 the mag index was moved, so the parameters are {NominalMagnification,CalibratedMagnification, MagnificationMode, MagnificationIndex}
        /// In 6.5 the rotation was added, so the parameters are {NominalMagnification, CalibratedMagnification, MagnificationIndex, MagnificationMode, MagnificationRotation }
        /// In 7.2+ we added Certified, so the parameters are {NominalMagnification, CalibratedMagnification, MagnificationIndex, MagnificationMode, MagnificationRotation, Certified }
        /// 
        /// If the array has index defined then we return it.  
        /// Otherwise we use the magnifications list index plus 1.
        /// </summary>
        private static int GetMagnificationIndex(double[,] magnificationsArray, int index)
        {
            // Default to 1-indexing (grr...)
            var resultIndex = index + 1;
            // Rows are read only when dimension 0 is long enough to hold them. For example, a
            // two-row array has no index row, so column 4 gives index 5.
            if (magnificationsArray.GetLength(0) > (int)CalGetterActualMagnificationId.MagnificationIndex)
            {
                resultIndex = (int)magnificationsArray[(int)CalGetterActualMagnificationId.MagnificationIndex, index];
            }
            return resultIndex;
        }

        /// <summary>
        /// Both outputs stay null when the array has no mode row. The context is not used here.
        /// </summary>
        private static void GetOpticalMode(IMicroscopeImagingContext context, double[,] magnificationsArray, int index,
            out OpticalMode? opticalMode, out OpticalSubMode? opticalSubMode)
        {
            var paramCount = magnificationsArray.GetLength(0);
            opticalMode = default;
            opticalSubMode = default;
            if (paramCount > (int)CalGetterActualMagnificationId.MagnificationMode)
            {
                Conversions.OmpOpticalMode((int)magnificationsArray[(int)CalGetterActualMagnificationId.MagnificationMode, index],
                    out opticalMode, out opticalSubMode);
            }
        }

        /// <summary>
        /// Gets whether the calibration is certified. 
        /// If the array has this specified then we return it. Otherwise null
        /// </summary>
        private static bool? IsCalibrationCertified(IMicroscopeImagingContext context, double[,] magnificationsArray, int index)
        {
            // FLUCAM never certified because it under certain conditions(read: falcon installed) it uses an entirely new calibration.
            bool? certified = null;
            // A "flucam" camera, in any letter case, always gives null, whatever the array holds.
            // CameraName must not be null here.
            if (context.CameraName.ToLower() != "flucam" && magnificationsArray.GetLength(0) > (int)
                CalGetterActualMagnificationId.Certified)
            {
                // Only an exact 1 counts as certified. The double is truncated first, so 1.9 also
                // counts as certified.
                certified = 1 == (int)magnificationsArray[(int)CalGetterActualMagnificationId.Certified, index];
            }

            return certified;
        }

        private static DateTime? GetCalibrationDateTime(double[,] magnificationsArray, int index)
        {
            DateTime? calibrationDate = null;
            // The date is read only when all six date rows are present and the year is above 2000.
            // A zero year therefore gives null, not an invalid DateTime. Bad month or day values
            // would still throw from the DateTime constructor.
            if ((magnificationsArray.GetLength(0) > (int)CalGetterActualMagnificationId.Second)
                && ((int)magnificationsArray[(int)CalGetterActualMagnificationId.Year, index] > 2000.0))
            {
                calibrationDate = new DateTime(
                (int)magnificationsArray[(int)CalGetterActualMagnificationId.Year, index]
               ,(int)magnificationsArray[(int)CalGetterActualMagnificationId.Month, index]
               ,(int)magnificationsArray[(int)CalGetterActualMagnificationId.Day, index]
               ,(int)magnificationsArray[(int)CalGetterActualMagnificationId.Hour, index]
               ,(int)magnificationsArray[(int)CalGetterActualMagnificationId.Minute, index]
               ,(int)magnificationsArray[(int)CalGetterActualMagnificationId.Second, index]);
            }
            return calibrationDate;
        }

    }
}
