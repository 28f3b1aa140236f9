/*
 * Stores and reads the eucentric fit of the beta tilt holder under one key in the 32-bit view of
 * HKLM. SetBetaHolderCalibration writes five fit parameters, two error figures and a timestamp.
 * GetBetaHolderCalibration reads back only the five parameters, parsing each from its stored text,
 * and IsCalibrated checks that those five are present and non-empty.
 */
using System;
using Rendario.Applications.Common.Logging;
using Microsoft.Win32;
using Rendario.Applications.Common.Types;

namespace Rendario.Applications.Common.CalibrationsAccess
{
    public class BetaEucentricCalibration : IBetaEucentricCalibration
    {
        #region Constants
        /// <summary>
        /// Path template whose {0} is filled with CurrentHolder by GetBetaHolderRegistryKey, its
        /// only use.
        /// </summary>
        private const string RegPathToStemDetectorCalibration = @"SOFTWARE\Rendario\BrickBox\UserData\tem\System\Calibrations\BetaTiltHolder\{0}";
        private const string CalibrationDate = "CalibrationDate";
        private const string RegKeyBetaCalibration = "BetaCalibration";
        private const string RegKeyAlphaCalibration = "AlphaCalibration";
        private const string RegKeyZCalibration = "ZCalibration";
        private const string RegKeyTheta = "Theta";
        private const string RegKeyXOffset = "XOffset";
        /// <summary>
        /// Written by SetBetaHolderCalibration but not read back by GetBetaHolderCalibration.
        /// </summary>
        private const string RegKeyMeanError = "MeanError";
        private const string RegKeyMaxError = "MaxError";

        #endregion

        /// <summary>
        /// Construction method.
        /// Must not be invoked externally!!
        /// </summary>

        internal BetaEucentricCalibration() { }
        
        /// <summary>
        /// A missing key throws from GetBetaHolderRegistryKey and any missing value throws from
        /// GetFromReg, so IsCalibrated can be checked first.
        /// </summary>
        public BetaEucentricFitData GetBetaHolderCalibration()
        {
           
            using (RegistryKey key = GetBetaHolderRegistryKey(false))
            {
                BetaEucentricFitData calib = new BetaEucentricFitData()
                    {
                        ZCalibration = GetFromReg<float>(key, RegKeyZCalibration),
                        XOffset = GetFromReg<float>(key, RegKeyXOffset),
                        AlphaCalibration = GetFromReg<float>(key, RegKeyAlphaCalibration),
                        BetaCalibration = GetFromReg<float>(key, RegKeyBetaCalibration),
                        Theta = GetFromReg<float>(key, RegKeyTheta)

                    };
                return calib;
            }
        }
        
        public void SetBetaHolderCalibration(BetaEucentricFitData calibration)
        {
            
            
            // The key is created if absent. RegistryKey.SetValue stores float values as their
            // ToString text, which GetFromReg parses back, and both directions use the current
            // culture.
            using (RegistryKey key = GetBetaHolderRegistryKey(true))
            {
                key.SetValue(RegKeyZCalibration, calibration.ZCalibration);
                key.SetValue(RegKeyXOffset, calibration.XOffset);
                key.SetValue(RegKeyAlphaCalibration, calibration.AlphaCalibration);
                key.SetValue(RegKeyBetaCalibration, calibration.BetaCalibration);
                key.SetValue(RegKeyTheta, calibration.Theta);
                
                key.SetValue(RegKeyMeanError, calibration.FitError);
                key.SetValue(RegKeyMaxError, calibration.MaxError);
                // Local time, formatted with the current culture's default pattern.
                key.SetValue(CalibrationDate, DateTime.Now.ToString());
                key.Close();

            }
            
        }
        
        /// <summary>
        /// True only when all five fit values read back as non-empty strings; any exception,
        /// including a missing key, gives false.
        /// </summary>
        public bool IsCalibrated()
        {
            
            bool isCalibrated = false;
            try
            {
                using (RegistryKey key = GetBetaHolderRegistryKey(false))
                {
                    if (key != null)
                    {
                        isCalibrated = false;
                    }
                    var betaCal = (string)key.GetValue(RegKeyBetaCalibration);
                    var alphaCal = (string)key.GetValue(RegKeyAlphaCalibration);
                    var zCal = (string)key.GetValue(RegKeyZCalibration);
                    var theta = (string)key.GetValue(RegKeyTheta);
                    var xOffset = (string)key.GetValue(RegKeyXOffset);

                    if (!(
                        string.IsNullOrEmpty(betaCal) ||
                        string.IsNullOrEmpty(alphaCal) ||
                        string.IsNullOrEmpty(zCal) ||
                        string.IsNullOrEmpty(theta) ||
                        string.IsNullOrEmpty(xOffset)))
                    {
                        isCalibrated = true;
                    }
                }
            }
            catch
            {
                isCalibrated = false;
            }
            return isCalibrated;
        }

       
        private static RegistryKey GetBetaHolderRegistryKey(bool create)
        {
            var pathToBeamDiameterCalibrations = string.Format(RegPathToStemDetectorCalibration, "CurrentHolder");
                    

            RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            RegistryKey key = create ? hklm.CreateSubKey(pathToBeamDiameterCalibrations) : hklm.OpenSubKey(pathToBeamDiameterCalibrations);
            
            if (key == null)
            {
                throw new CalibrationsAccessException("Beam diameter calibrations not found");
            }
            return key;
        }

        /// <summary>
        /// Reads the value as a string and converts it with Convert.ChangeType in the current
        /// culture; a missing value throws, and a value of another type fails the cast.
        /// </summary>
        private static T GetFromReg<T>(RegistryKey key, string regName)
        {
            string value = (string) key.GetValue(regName);

            if (value != null)
            {
                return (T)Convert.ChangeType(value, typeof(T));
                
            }

            throw new CalibrationsAccessException("Beta Eucentric calibration not found");
        }
    }
}
