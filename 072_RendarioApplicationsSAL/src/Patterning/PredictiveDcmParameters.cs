/*
 * Carries the values handed to the platform's drift prediction interface as plain settable
 * properties: TimeOffset, the X1–X3 and x0 values, the Y1–Y3 and y0 values, and a RedoRescan flag.
 * The constructor sets the X and Y values to zero, which is also their default. TimeOffset and
 * RedoRescan keep their defaults of 0 and false.
 */
namespace Rendario.Applications.SAL.Patterning {

    class PredictiveDcmParameters : XT.Instrument.gen.IDriftPredictionParameters
    {
        public double TimeOffset { get; set; }
        public double X1 { get; set; }
        public double X2 { get; set; }
        public double X3 { get; set; }
        public double Y1 { get; set; }
        public double Y2 { get; set; }
        public double Y3 { get; set; }
        public double x0 { get; set; }
        public double y0 { get; set; }

        public PredictiveDcmParameters()
        {
            X1 = X2 = X3 = x0 = Y1 = Y2 = Y3 = y0 = 0;
        }

        /// <summary>
        /// Gets or sets Redo Rescan state.
        /// </summary>
        public bool RedoRescan
        {
            get;
            set;
        }
    }

}
