// Class of the microscope access layer that no part holds; its members are the ones its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Rendario.Applications.SAL.Infrastructure
{
    /// <summary>
    /// Settling times (seconds) after a setting changes, by the size of the change: the time of the
    /// first entry whose change covers the step is used, the last entry's time beyond them all, and
    /// DefaultSettlingTime where the table has no entries.
    /// </summary>
    [Serializable]
    public class ValueChangeSettlingTimes : ICloneable
    {
        public ValueChangeSettlingTimes()
        {
            this.Entries = new List<SettlingTimeEntry>();
        }

        public double DefaultSettlingTime { get; set; }

        [XmlElement("Entry")]
        public List<SettlingTimeEntry> Entries { get; set; }

        public double GetSettlingTime(double fromValue, double toValue)
        {
            return this.GetSettlingTime(toValue - fromValue);
        }

        public double GetSettlingTime(double change)
        {
            if (this.Entries == null || this.Entries.Count == 0)
            {
                return this.DefaultSettlingTime;
            }

            double size = Math.Abs(change);
            var ordered = this.Entries.OrderBy(e => e.Change).ToList();
            var covering = ordered.FirstOrDefault(e => e.Change >= size);
            return (covering ?? ordered[ordered.Count - 1]).Time;
        }

        public virtual object Clone()
        {
            var clone = (ValueChangeSettlingTimes)this.MemberwiseClone();
            clone.Entries = this.Entries?.Select(e => new SettlingTimeEntry { Change = e.Change, Time = e.Time }).ToList();
            return clone;
        }
    }

    /// <summary>One row of a settling time table: a change of up to Change takes Time seconds to settle.</summary>
    [Serializable]
    public class SettlingTimeEntry
    {
        [XmlAttribute]
        public double Change { get; set; }

        [XmlAttribute]
        public double Time { get; set; }
    }
}
