// Stands in for the xT microscope server, which hands a client its object model when the client connects to it at the
// server's address. There is no server here: each address gets one in-memory object model, which holds the plain
// instrument (PlainInstrument) from the start and takes the objects added to it, and every client that connects to
// that address shares it.
using System;
using System.Collections.Generic;
using Rendario.XT.Common.gen;

namespace Rendario.XT.ObjectModel
{
    public static class ObjectModelServer
    {
        private static readonly Dictionary<string, ObjectModelNode> objectModels = new Dictionary<string, ObjectModelNode>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The object model of the server at the address.</summary>
        public static ObjectModelNode Connect(string serverAddress)
        {
            lock (objectModels)
            {
                if (!objectModels.TryGetValue(serverAddress, out var objectModel))
                {
                    objectModel = new ObjectModelNode(string.Empty);
                    PlainInstrument.Install(objectModel, ViewServerObject.Connect(serverAddress));
                    objectModels.Add(serverAddress, objectModel);
                }

                return objectModel;
            }
        }
    }
}
