namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a single member of a structure on the client.
    /// </summary>
    public class GenericStructureMember
    {
        /// <summary>
        /// Lookup in GenericStructureMatter uses only Id; Name is carried along but never used
        /// there to find a member.
        /// </summary>
        public GenericStructureMember(int id, string name, GenericValue value)
        {
            Id = id;
            Name = name;
            Value = value;
        }
        
        /// <summary>
        /// The identifier of the member.
        /// </summary>
        public int Id { get; }
        
        /// <summary>
        /// The name of the member.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// The value of the member.
        /// </summary>
        public GenericValue Value { get; }
    }
}
