// Stands in for the pattern list of a view's patterning data source on the xT view server: the patterns that the
// view's pattern engine runs, in the order they were added, each given the next ID; its mill mode tells whether
// they are patterned one after the other (serial) or all together (parallel).
using System.Collections;
using System.Collections.Generic;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class PatternListObject : IPatternListEx
    {
        private readonly List<PatternShapeObject> patterns = new List<PatternShapeObject>();
        private int lastId;

        public ParameterMillMode Mode { get; } = new MillModeParameterObject();

        /// <summary>The patterns the list holds now.</summary>
        public List<PatternShapeObject> Patterns
        {
            get
            {
                lock (patterns)
                {
                    return new List<PatternShapeObject>(patterns);
                }
            }
        }

        public void Add(IPatternShapeEx pattern)
        {
            var shape = (PatternShapeObject)pattern;
            lock (patterns)
            {
                shape.ID = ++lastId;
                patterns.Add(shape);
            }
        }

        public void Remove(int id)
        {
            lock (patterns)
            {
                patterns.RemoveAll(pattern => pattern.ID == id);
            }
        }

        public IEnumerator GetEnumerator() => Patterns.GetEnumerator();
    }
}
