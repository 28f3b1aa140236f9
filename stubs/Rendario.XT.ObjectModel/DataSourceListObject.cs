// Stands in for the data source list of a view of the xT server's view server: its data sources by name.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class DataSourceListObject : Datasources
    {
        private const int ObjectNotFound = unchecked((int)0x80070490);
        private readonly Dictionary<string, IDataSource> dataSources = new Dictionary<string, IDataSource>();

        public IDataSource this[string Name]
        {
            get
            {
                return dataSources.TryGetValue(Name, out var dataSource) ? dataSource : throw new COMException($"The view holds no data source '{Name}'", ObjectNotFound);
            }
        }

        internal void Add(string name, IDataSource dataSource)
        {
            dataSources[name] = dataSource;
        }

        public void Remove(string Name)
        {
            dataSources.Remove(Name);
        }

        public int Count()
        {
            return dataSources.Count;
        }

        public IEnumerator GetEnumerator()
        {
            return new List<IDataSource>(dataSources.Values).GetEnumerator();
        }
    }
}
