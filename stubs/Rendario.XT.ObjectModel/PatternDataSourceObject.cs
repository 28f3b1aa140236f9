// Stands in for the patterning data source of a view of the xT view server: the view's pattern list, the pattern
// engine that runs it and the pattern factory. There are no patterning application files here.
using System;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class PatternDataSourceObject : IDataSource, IPatternDataSource
    {
        private readonly PatternListObject patternList = new PatternListObject();

        public PatternDataSourceObject()
        {
            PatternEngine = new PatternEngineObject(patternList);
        }

        public IPatternApplications PatternApplications => throw new NotSupportedException();

        public PatternEngine PatternEngine { get; }

        public IPatternFactoryEx PatternFactory { get; } = new PatternFactoryObject();

        public IPatternListEx PatternList => patternList;
    }
}
