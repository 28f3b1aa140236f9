/*
 * Keeps UBS correction settings in memory for the offline client. The enabled flag, update period
 * and X/Y scalar, offset and phase values are auto-properties with no checks or events, and
 * availability is always true. The correction table is a single field built in the constructor:
 * SetCorrectionTable writes the four arrays into it, and GetCorrectionTable returns it. The
 * constructor ignores its session and object name.
 */
using System;
using Rendario.Applications.SAL.Beams;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.Beams
{
    /// <summary>
    /// Object Model class for UBS correction.
    /// </summary>
    public class UbsCorrection : IUbsCorrection
    {
        #region object model objects

        /// <summary>
        /// Assigned only in the constructor; afterwards SetCorrectionTable changes its arrays
        /// rather than replacing it.
        /// </summary>
        private DCSCorrectionTable dcsCorrectionTable;

        #endregion

        #region Implementation of IUbsCorrection

        /// <summary><see cref="IUbsCorrection.Enabled"/></summary>
        public bool Enabled
        {
            // These auto-properties start at their type defaults and accept any value, so a
            // negative scalar or period is stored unchanged.
            get;
            set;
        }

        /// <summary>
        /// <see cref="IUbsCorrection.UpdatePeriod"/>
        /// </summary>
        public Time UpdatePeriod
        {
            get;
            set;
        }

        /// <summary><see cref="IUbsCorrection.XCorrectionScalar"/></summary>
        public double XCorrectionScalar
        {
            get;
            set;
        }

        /// <summary><see cref="IUbsCorrection.YCorrectionScalar"/></summary>
        public double YCorrectionScalar
        {
            get;
            set;
        }

        /// <summary><see cref="IUbsCorrection.XCorrectionOffset"/></summary>
        public double XCorrectionOffset
        {
            get;
            set;
        }

        /// <summary><see cref="IUbsCorrection.YCorrectionOffset"/></summary>
        public double YCorrectionOffset
        {
            get;
            set;
        }

        /// <summary><see cref="IUbsCorrection.XCorrectionPhase"/></summary>
        public double XCorrectionPhase
        {
            get;
            set;
        }

        /// <summary><see cref="IUbsCorrection.YCorrectionPhase"/></summary>
        public double YCorrectionPhase
        {
            get;
            set;
        }

        /// <summary>
        /// <see cref="IUbsCorrection.GetCorrectionTable"/>
        /// </summary>
        /// <returns></returns>
        public DCSCorrectionTable GetCorrectionTable()
        {
           // Until SetCorrectionTable runs, this is the table the constructor built from four
           // one-element arrays whose single value is 0.0.
           return    dcsCorrectionTable;
           
        }

        /// <summary>
        /// <see cref="IUbsCorrection.SetCorrectionTable"/>
        /// </summary>
        /// <param name="xCorrections"></param>
        /// <param name="yCorrections"></param>
        /// <param name="xCorrectionPeriods"></param>
        /// <param name="yCorrectionPeriods"></param>
        public void SetCorrectionTable(double[] xCorrections, double[] yCorrections, double[] xCorrectionPeriods, double[] yCorrectionPeriods)
        {
            // The four arrays are passed on with no length or null check here, so X and Y, or
            // corrections and periods, may differ in length.
            this.dcsCorrectionTable.XCorrections = xCorrections;
            this.dcsCorrectionTable.YCorrections = yCorrections;
            this.dcsCorrectionTable.XCorrectionPeriods = xCorrectionPeriods;
            this.dcsCorrectionTable.YCorrectionPeriods = yCorrectionPeriods;
        }

        #endregion

        #region Implementation of IIsAvailable
        /// <inheritdoc/>
        public bool IsAvailable { get { return true; } }
        #endregion

        #region Constructors and Destructors

        /// <summary>Default constructor for instances of this class.</summary>
        /// <param name="sessionInfo">Used to access object model</param>
        /// <param name="ubsCorrectionObjectName">Specifies the object name of this instance.</param>
          public UbsCorrection(ISessionInformation sessionInfo, string ubsCorrectionObjectName)
          {
              // A scratch table is filled with four one-element arrays and handed to the
              // DCSCorrectionTable constructor, so GetCorrectionTable has a table to return before
              // any SetCorrectionTable call.
              DCSCorrectionTable newTable = new DCSCorrectionTable();
              newTable.XCorrections = new double[1];
              newTable.YCorrections = new double[1];
              newTable.XCorrectionPeriods = new double[1];
              newTable.YCorrectionPeriods = new double[1];
              dcsCorrectionTable = new DCSCorrectionTable(newTable);               
          }
        
        #endregion
    }
}
