/*
 * Collects timed X/Y drift samples and fits a least-squares polynomial in time to each axis,
 * producing drift coefficients for prediction. AddPoint appends samples and turns fitting on once
 * enough points cover the minimum window. After that, it trims the oldest samples so the buffer
 * stays close to that window. GetCoeffiecients shifts times so the newest sample sits at zero and
 * repeats recent samples according to the relative weights. It then solves both axes and copies
 * out up to four coefficients; until fitting is possible, it returns the latest sample as a
 * constant. Clear resets both the samples and the fitting flag.
 */
using System;
using System.Collections.Generic;
using Rendario.Applications.SAL;
using Rendario.LinearAlgebra;

namespace Rendario.Applications.SAL.Patterning
{
    internal partial class PatterningEngine
    {
        internal class AdvancedDcmCalculator
        {
            private int mFitOrder;
            private double mMinimumFitWindow;
            /// <summary>
            /// The smallest sample count a fit may use: one per coefficient plus the configured
            /// extra points, e.g. fit order 2 with 3 extra gives 6.
            /// </summary>
            private int mMinimumFitPoints;
            private List<int> mRelativeWeights;
            /// <summary>
            /// Set by AddPoint and cleared only by Clear, so trimming and fitting stay enabled even
            /// if later samples shrink the span.
            /// </summary>
            private bool mCanPerformPredictive;
            /// <summary>
            /// Time from the oldest to the newest buffered sample, or 0 when no sample is held.
            /// </summary>
            public double CurrentTimeSpan
            {
                get
                {
                    if (mDriftTimes.Count > 0)
                    {
                        return mDriftTimes[mDriftTimes.Count - 1].Item1 - mDriftTimes[0].Item1;
                    }
                    return 0.0;
                }
            }

            /// <summary>
            /// Each entry is (time, X drift, Y drift), appended in call order; times are assumed to
            /// increase, because trimming and the span both read the first and last entries.
            /// </summary>
            private readonly List<Tuple<double,double,double>> mDriftTimes = new List<Tuple<double, double, double>>();

            public AdvancedDcmCalculator(int fitOrder, double minimumFitWindowMs, int minimumFitWindowExtraPoints, IEnumerable<int> relativeWeights)
            {
                mFitOrder = fitOrder;
                mMinimumFitWindow = minimumFitWindowMs;
                // With zero extra points the fit is exactly determined by order + 1 samples; the
                // extras make it overdetermined.
                mMinimumFitPoints = fitOrder + 1 + minimumFitWindowExtraPoints;
                mRelativeWeights = new List<int>(relativeWeights);
            }

            public void AddPoint(double time, double xDrift, double yDrift)
            {
                mDriftTimes.Add(new Tuple<double, double, double>(time, xDrift, yDrift));
                // Fitting turns on only when both conditions hold at once: the span from the first
                // sample reaches the window and the count reaches mMinimumFitPoints.
                if (!mCanPerformPredictive && time - mDriftTimes[0].Item1 >= mMinimumFitWindow && mDriftTimes.Count >= mMinimumFitPoints)
                {
                    mCanPerformPredictive = true;
                }
                if (mCanPerformPredictive && mDriftTimes.Count > 0)
                {
                    // Holds the newest sample's time; each trimming test measures back from it.
                    var currentTimeSpan = mDriftTimes[mDriftTimes.Count - 1].Item1;
                    // Drops the oldest sample only while the rest would still span the window and
                    // keep more than the minimum count. E.g. window 1000, minimum 3, times 0, 400,
                    // 800, 1200, 1600: 1600 - 400 >= 1000 removes 0, then 1600 - 800 < 1000 stops,
                    // leaving a span of 1200.
                    while (mDriftTimes.Count > mMinimumFitPoints && mDriftTimes.Count > 1 && currentTimeSpan - mDriftTimes[1].Item1 >= mMinimumFitWindow)
                    {
                        mDriftTimes.RemoveAt(0);
                    }
                }
            }

            public void Clear()
            {
                mDriftTimes.Clear();
                mCanPerformPredictive = false;
            }

            public DcmDriftCoefficientsData GetCoeffiecients()
            {
                var driftCoefficients = new DcmDriftCoefficientsData();
                if (mCanPerformPredictive)
                {
                    List<Tuple<double, double, double>> weightedDriftTimes = new List<Tuple<double, double, double>>(mDriftTimes);
                    // Weight i applies to the i-th newest sample and adds weight - 1 extra copies.
                    // E.g. weights [3, 2, 1] over p0..p9 add p9 twice and p8 once, so p9 counts
                    // three times. Copies are added only when more than one weight is configured.
                    for (int i = 0; i < mRelativeWeights.Count && (mDriftTimes.Count - 1 - i) >= 0; i++)
                    {
                        if (mRelativeWeights.Count > 1)
                        {
                            for (int j = 1; j <  mRelativeWeights[i]; j++)
                            {
                                weightedDriftTimes.Add(mDriftTimes[mDriftTimes.Count - 1 -i]);
                            }
                        }
                    }

                    double latestTime = mDriftTimes[mDriftTimes.Count - 1].Item1;

                    // Shifts every time so the newest sample is at 0 and older ones are negative;
                    // the constant coefficient is then the fitted drift at the newest sample.
                    for (int i = 0; i < weightedDriftTimes.Count; i++)
                    {
                        var driftPoint = weightedDriftTimes[i];
                        weightedDriftTimes[i] = new Tuple<double, double, double>(driftPoint.Item1 - latestTime, driftPoint.Item2, driftPoint.Item3);
                    }
                    var len = weightedDriftTimes.Count;
                    SalLogger.Log(string.Format("DCM: performing coefficient calculations with {0} points ({1} points including relative weighting).", mDriftTimes.Count, len));

                    var coefficientCount = mFitOrder + 1;
                    var m1 = new Matrix(len, coefficientCount);
                    var m2 = new Matrix(len, coefficientCount);
                    var v1 = new Vector(len);
                    var v2 = new Vector(len);
                    for (int i = 0; i < len; i++)
                    {
                        var time = weightedDriftTimes[i].Item1;
                        // Column c holds time^(order - c), so the first column has the highest
                        // power; e.g. order 2 gives columns t², t, 1.
                        for (int row = 0; row < coefficientCount; row++)
                        {
                            m1[i][row] = Math.Pow(time, (coefficientCount - 1 - row));
                            m2[i][row] = Math.Pow(time, (coefficientCount - 1 - row));
                        }
                        v1[i] = weightedDriftTimes[i].Item2;
                        v2[i] = weightedDriftTimes[i].Item3;
                    }

                    var xResult = new LeastSquaresFit(m1).Solve(v1);
                    var yResult = new LeastSquaresFit(m2).Solve(v2);
                    // Reversing puts the constant term at index 0 and the linear term at index 1,
                    // matching X0/X1/X2/X3.
                    xResult.Reverse();
                    yResult.Reverse();
                    if (xResult.Count > 0 && yResult.Count > 0)
                    {
                        driftCoefficients.X0 = xResult[0];
                        driftCoefficients.Y0 = yResult[0];
                    }
                    // Each higher coefficient is copied only if the fit order and both result
                    // lengths allow it; only four slots exist, so coefficients above the cubic are
                    // not stored.
                    if (mFitOrder > 0 && xResult.Count > 1 && yResult.Count > 1)
                    {
                        driftCoefficients.X1 = xResult[1];
                        driftCoefficients.Y1 = yResult[1];
                    }
                    if (mFitOrder > 1 && xResult.Count > 2 && yResult.Count > 2)
                    {
                        driftCoefficients.X2 = xResult[2];
                        driftCoefficients.Y2 = yResult[2];
                    }
                    if (mFitOrder > 2 && xResult.Count > 3 && yResult.Count > 3)
                    {
                        driftCoefficients.X3 = xResult[3];
                        driftCoefficients.Y3 = yResult[3];
                    }
                }
                else
                {
                    // Before fitting is possible, the prediction is the newest measured drift held
                    // constant, with every rate term zero.
                    driftCoefficients.X0 = mDriftTimes[mDriftTimes.Count - 1].Item2;
                    driftCoefficients.Y0 = mDriftTimes[mDriftTimes.Count - 1].Item3;
                    driftCoefficients.X1 = driftCoefficients.X2 = driftCoefficients.X3 = 0.0;
                    driftCoefficients.Y1 = driftCoefficients.Y2 = driftCoefficients.Y3 = 0.0;
                }

                return driftCoefficients;
            }
        }
    }
}
