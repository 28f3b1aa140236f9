// Stands in for a node of the xT server's object model: a named object that holds other named objects, found by
// their dotted path ("Instrument.Service.MessageList"). An object that the node does not hold is not there:
// GetObject fails as the server does and TryGetObject reports it missing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rendario.XT.Common.gen;

namespace Rendario.XT.ObjectModel
{
    public class ObjectModelNode : RendarioObjectmodelObject, IRendarioObjectmodelObject2
    {
        private const int ObjectNotFound = unchecked((int)0x80070490);
        private readonly Dictionary<string, object> children = new Dictionary<string, object>();

        public ObjectModelNode(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public IEnumerable Objects
        {
            get
            {
                lock (children)
                {
                    return new List<object>(children.Values);
                }
            }
        }

        /// <summary>Places the object at the dotted path under this node, making the nodes on the way.</summary>
        public T Add<T>(string path, T item)
        {
            var names = path.Split('.');
            var node = this;
            for (int i = 0; i < names.Length - 1; i++)
            {
                lock (node.children)
                {
                    if (!node.children.TryGetValue(names[i], out var child))
                    {
                        child = new ObjectModelNode(names[i]);
                        node.children.Add(names[i], child);
                    }

                    node = child as ObjectModelNode ?? throw new ArgumentException($"'{names[i]}' in '{path}' holds no objects");
                }
            }

            lock (node.children)
            {
                node.children[names[names.Length - 1]] = item;
            }

            return item;
        }

        public object GetObject(string strObjectName)
        {
            if (!TryGetObject(strObjectName, out var item))
            {
                throw new COMException($"The object model holds no object '{strObjectName}'", ObjectNotFound);
            }

            return item;
        }

        public bool TryGetObject(string strObjectName, out object objectModelObject)
        {
            objectModelObject = null;
            object current = this;
            foreach (var name in (strObjectName ?? string.Empty).Split('.'))
            {
                var node = current as ObjectModelNode;
                if (node == null)
                {
                    return false;
                }

                lock (node.children)
                {
                    if (!node.children.TryGetValue(name, out current))
                    {
                        return false;
                    }
                }
            }

            objectModelObject = current;
            return true;
        }
    }
}
