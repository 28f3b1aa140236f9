// Stands in for the view list of the xT server's view server: its views by name, in the order they were made.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class ViewListObject : Views
    {
        private const int ObjectNotFound = unchecked((int)0x80070490);
        private readonly List<View> views = new List<View>();

        public View this[string Name]
        {
            get
            {
                return views.FirstOrDefault(view => view.Name == Name) ?? throw new COMException($"The view server holds no view '{Name}'", ObjectNotFound);
            }
        }

        internal void Add(View view)
        {
            views.Add(view);
        }

        public void Remove(string Name)
        {
            views.Remove(this[Name]);
        }

        public int Count()
        {
            return views.Count;
        }

        public IEnumerator GetEnumerator()
        {
            return views.ToList().GetEnumerator();
        }
    }
}
