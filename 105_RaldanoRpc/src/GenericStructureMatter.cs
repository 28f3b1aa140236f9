using System;
using System.Collections.Generic;

namespace Raldano.Rpc
{
    /// <summary>
    /// Represents a structure object on the client.
    /// </summary>
    public class GenericStructureMatter
    {
        /// <summary>
        /// Members are kept in insertion order, and AddMember does not check IDs, so two members
        /// may share an ID.
        /// </summary>
        private readonly List<GenericStructureMember> members;

        public GenericStructureMatter()
        {
            members = new List<GenericStructureMember>();
        }

        /// <summary>
        /// The members of the structure.
        /// </summary>
        public IReadOnlyList<GenericStructureMember> Members => members;

        /// <summary>
        /// Adds a member to the structure.
        /// </summary>
        /// <param name="member">Member to be added.</param>
        public void AddMember(GenericStructureMember member)
        {
            members.Add(member);
        }

        /// <summary>
        /// Returns a structure member by its ID.
        /// </summary>
        /// <param name="id">ID of the member.</param>
        /// <returns>Structure member having the given ID.</returns>
        /// <exception cref="InvalidOperationException">There is no member in the structure having the given ID.</exception>
        public GenericStructureMember GetMemberById(int id)
        {
            if (!TryGetMemberById(id, out var member))
            {
                throw new InvalidOperationException($"Structure member '{id}' is not available.");
            }

            return member;
        }

        public bool TryGetMemberById(int id, out GenericStructureMember member)
        {
            // Linear search that returns the first member with a matching ID. For members with IDs
            // 1, 2, 2, a lookup of 2 returns the earlier one.
            member = members.Find(m => m.Id == id);
            return member != null;
        }
    }
}
