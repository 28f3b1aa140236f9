/*
 * Immutable structure member holding a numeric lookup id, a name and a generic value, all set at
 * construction.
 */
namespace Raldano.Rpc
{
    public class GenericStructureMember
    {
        public GenericStructureMember(int id, string name, GenericValue value)
        {
            Id = id;
            Name = name;
            Value = value;
        }

        public int Id { get; }

        public string Name { get; }

        public GenericValue Value { get; }
    }
}
