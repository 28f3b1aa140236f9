// Stands in for the xT server's view server, which a client reaches at the server's address beside its object model:
// it holds the four quad views ("View 1" to "View 4"), each with its dual-beam data source, and the active view.
// Each address gets one view server, shared by every client that connects to it; it has no windows or displays.
using System;
using System.Collections.Generic;
using Rendario.XT.ViewServer.gen;

namespace Rendario.XT.ObjectModel
{
    public class ViewServerObject : Rendario.XT.ViewServer.gen.ViewServer
    {
        private static readonly Dictionary<string, ViewServerObject> viewServers = new Dictionary<string, ViewServerObject>(StringComparer.OrdinalIgnoreCase);
        private readonly ViewListObject views = new ViewListObject();
        private bool isLocked;

        public ViewServerObject()
        {
            for (int quad = 1; quad <= 4; quad++)
            {
                CreateView("View " + quad);
            }

            ActiveView = views["View 1"];
        }

        /// <summary>The view server of the server at the address.</summary>
        public static ViewServerObject Connect(string serverAddress)
        {
            lock (viewServers)
            {
                if (!viewServers.TryGetValue(serverAddress, out var viewServer))
                {
                    viewServer = new ViewServerObject();
                    viewServers.Add(serverAddress, viewServer);
                }

                return viewServer;
            }
        }

        public Views Views => views;

        public View ActiveView { get; set; }

        /// <summary>The dual-beam data source of the quad view (1 to 4).</summary>
        public DualBeamDataSourceObject DualBeam(int quad)
        {
            return (DualBeamDataSourceObject)views["View " + quad].Datasources["DualBeam"];
        }

        public View CreateView(string Name)
        {
            var view = new ViewObject(Name);
            views.Add(view);
            return view;
        }

        public void Lock()
        {
            isLocked = true;
        }

        public void Unlock()
        {
            isLocked = false;
        }

        public bool IsLocked()
        {
            return isLocked;
        }

        public ViewServer3 GetViewServer3()
        {
            throw new NotSupportedException("The view server stand-in holds no legacy-mode interface");
        }
    }
}
