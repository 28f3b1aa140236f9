// Stands in for a memento item of the xT server's object model, the record of the settings that made an image: a
// named value with its unit, or a section that holds other items. The root section is the memento itself.
using System.Collections;
using System.Collections.Generic;
using Rendario.XT.Instrument.gen;

namespace Rendario.XT.ObjectModel
{
    public class MementoItemObject : IMementoItem, IMementoSection, Memento, IMementoItems
    {
        private readonly List<MementoItemObject> items = new List<MementoItemObject>();
        private readonly object value;

        public MementoItemObject(string name, enMementoItemUnit unit, object value)
        {
            Name = name;
            Unit = unit;
            this.value = value;
        }

        public MementoItemObject(string name, params MementoItemObject[] items)
            : this(name, enMementoItemUnit.kMementoUnitCollection, null)
        {
            foreach (var item in items)
            {
                // The memento itself (the unnamed root) is no item, so its items have no parent.
                item.Parent = name.Length > 0 ? this : null;
                this.items.Add(item);
            }
        }

        public string Name { get; }

        public enMementoItemUnit Unit { get; }

        public object Value => Unit == enMementoItemUnit.kMementoUnitCollection ? this : value;

        public IMementoItem Parent { get; private set; }

        public bool Valid => true;

        public IMementoItems Items => this;

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
