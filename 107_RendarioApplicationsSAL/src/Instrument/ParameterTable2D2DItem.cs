using Rendario.Applications.SAL.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.Instrument
{
    class ParameterTable2D2DItem : ObjectModelObject, IParameterTable2D2DItem
    {
        /// <summary>
        /// Value Item1 is the input value that GetIndexI matches; Item2 and Item3 are the X and Y
        /// outputs.
        /// </summary>
        private Dictionary<Tuple<int, int>, Tuple<double, double, double>> table = new Dictionary<Tuple<int, int>, Tuple<double, double, double>>();
        
        public ParameterTable2D2DItem(ISessionInformation sessionInfo, string objectName) : base(sessionInfo, objectName) 
        {
            table.Add(new Tuple<int, int>(0, 0), new Tuple<double, double, double>(0.0, 0.0, 0.0));
        }

        public void GetIndexI(double inputValueI, out int indexI)
        {
            // A miss returns 0, the same as the seeded (0, 0) entry. Matching uses exact double
            // equality and takes the first hit in enumeration order.
            indexI = 0;
            foreach (var entry in table)
            {
                if (entry.Value.Item1 == inputValueI)
                {
                    indexI = entry.Key.Item1;
                    break;
                }
            }
        }

        public void GetLimits(out double outputValueXMin, out double outputValueXMax, out double outputValueYMin, out double outputValueYMax)
        {
            //dummy values because we do not have hardware
            outputValueXMin = 0.0;
            outputValueXMax = 1.0;
            outputValueYMin = 0.0;
            outputValueYMax = 1.0;
        }

        public void SetOutputValue(int indexI, int indexJ, double outputValueX, double outputValueY)
        {
            Tuple<int, int> item = this.table.Keys.FirstOrDefault(k => k.Item1 == indexI && k.Item2 == indexJ);
            if (item != null)
            {
                // Keeps the stored input value and replaces only X and Y.
                this.table[item] = new Tuple<double, double, double>(this.table[item].Item1, outputValueX, outputValueY);
            }
            else
            {
                // New pairs get input value 0.0, so GetIndexI(0.0) can also match them.
                this.table.Add(new Tuple<int, int>(indexI, indexJ), new Tuple<double, double, double>(0.0, outputValueX, outputValueY));
            }
                
           
        }
    }
}
