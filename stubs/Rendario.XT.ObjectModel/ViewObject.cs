// Stands in for a view (a quad) of the xT server's view server: its name and data sources; it holds the dual-beam data
// source, which knows the beams that the view can show and which of them is active, and the patterning data source.
using System;
using Rendario.XT.Instrument.gen;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class ViewObject : View
    {
        private readonly DataSourceListObject datasources = new DataSourceListObject();

        public ViewObject(string name)
        {
            Name = name;
            datasources.Add("DualBeam", new DualBeamDataSourceObject());
            datasources.Add("Patterning", new PatternDataSourceObject());
        }

        public string Name { get; }

        public Datasources Datasources => datasources;

        public IDataSource CreateDatasource(string Name, enDataSourceType DataSourceType)
        {
            throw new NotSupportedException("The view server stand-in makes no data sources of its own");
        }
    }
}
