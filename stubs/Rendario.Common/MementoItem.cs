// Stand-in for MementoItem of the outside Rendario common library: one named entry of a memento, its unit and its value.
namespace Rendario
{
    public class MementoItem
    {
        public MementoItem(string name, MementoItemUnit unit, object value)
        {
            Name = name;
            Unit = unit;
            Value = value;
        }

        public string Name { get; }

        public MementoItemUnit Unit { get; }

        /// <summary>
        /// The value; a <see cref="MementoItemSection"/> for a section.
        /// </summary>
        public object Value { get; set; }
    }
}
