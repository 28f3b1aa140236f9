/*
 * Keeps two small in-memory tables keyed by integer index, one mapping an input value to an X/Y
 * output pair and one mapping it to a single output. Each table starts with one all-zero row at
 * index 0, so GetSize reports 1 before any write. Reads of a missing index yield zeros instead of
 * throwing, writes replace only the output part of a row, and output limits are a fixed 0 to 1
 * range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Infrastructure
{
    public class ObjectModelTable1D2D : ObjectModelObject, ITable, IIsAvailable
    {
        /// <summary>
        /// Tuple items are input value, X output and Y output, in that order.
        /// </summary>
        private Dictionary<int, Tuple<double, double, double>> table = new Dictionary<int, Tuple<double, double, double>>();

        public ObjectModelTable1D2D(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.table.Add(0, new Tuple<double, double, double>(0, 0, 0));
        }

        public void GetEntry(out double inputValue, out double valueX, out double valueY, int index)
        {
            if (this.table.ContainsKey(index))
            {
                inputValue = this.table[index].Item1;
                valueX = this.table[index].Item2;
                valueY = this.table[index].Item3;
            }
            else
            {
                inputValue = 0;
                valueX = 0;
                valueY = 0;
            }
        }

        public void GetLimits(out double outputValueXMin, out double outputValueXMax, out double outputValueYMin, out double outputValueYMax)
        {
            outputValueXMin = 0;
            outputValueXMax = 1;
            outputValueYMin = 0;
            outputValueYMax = 1;
        }

        public void SetOutputValue(int index, double valueX, double valueY)
        {
            if (this.table.ContainsKey(index))
            {
                // Tuples are immutable, so the row is rebuilt, keeping its input value and
                // replacing both outputs.
                this.table[index] = new Tuple<double, double, double>(this.table[index].Item1, valueX, valueY);
            }
            else
            {
                // A new index gets input value 0; for example SetOutputValue(3, 0.5, 0.7) on a
                // fresh table adds (0, 0.5, 0.7) and GetSize then returns 2.
                this.table.Add(index, new Tuple<double, double, double>(0, valueX, valueY));
            }

            return;
        }

        public void GetSize(out int size)
        {
            size = this.table.Count;
        }
    }

    public class ObjectModelTable1D1D : ObjectModelObject, IParameterTable1D1DItem, IIsAvailable
    {
        private Dictionary<int, Tuple<double, double>> table = new Dictionary<int, Tuple<double, double>>();

        public ObjectModelTable1D1D(ISessionInformation sessionInfo, string objectName)
            : base(sessionInfo, objectName)
        {
            this.table.Add(0, new Tuple<double, double>(0, 0));
        }

        public void GetEntry(out double inputValue, out double outputValue, int index)
        {
            if (this.table.ContainsKey(index))
            {
                inputValue = this.table[index].Item1;
                outputValue = this.table[index].Item2;
            }
            else
            {
                inputValue = 0;
                outputValue = 0;
            }
        }

        public void GetIndex(double inputValue, out int index)
        {
            // Matches by exact double equality; when nothing matches, FirstOrDefault returns the
            // default pair whose key is 0, so a miss cannot be told apart from a match at index 0.
            var x = this.table.FirstOrDefault(o => o.Value.Item1 == inputValue);
            index = x.Key;
        }

        public void GetLimits(out double outputValueMin, out double outputValueMax)
        {
            outputValueMin = 0;
            outputValueMax = 1;
        }

        public void SetOutputValue(int index, double outputValue)
        {
            if (this.table.ContainsKey(index))
            {
                this.table[index] = new Tuple<double, double>(this.table[index].Item1, outputValue);
            }
            else
            {
                this.table.Add(index, new Tuple<double, double>(0, outputValue));
            }

            return;
        }

        public void GetSize(out int size)
        {
            size = this.table.Count;
        }
    }
}
