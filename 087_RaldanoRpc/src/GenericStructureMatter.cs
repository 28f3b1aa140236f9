/*
 * Holds structure members in insertion order and looks them up by numeric id with a linear search;
 * the Try form reports absence through its boolean result, while GetMemberById turns absence into
 * an InvalidOperationException.
 */
using System;
using System.Collections.Generic;

namespace Raldano.Rpc
{
    public class GenericStructureMatter
    {
        private readonly List<GenericStructureMember> members;

        public GenericStructureMatter()
        {
            this.members = new List<GenericStructureMember>();
        }

        public IReadOnlyList<GenericStructureMember> Members => this.members;

        public void AddMember(GenericStructureMember member)
        {
            members.Add(member);
        }

        public GenericStructureMember GetMemberById(int id)
        {
            if (!TryGetMemberById(id, out GenericStructureMember memberFound))
            {
                throw new InvalidOperationException($"Structure member '{id}' is not available.");
            }

            return memberFound;
        }

        public bool TryGetMemberById(int id, out GenericStructureMember member)
        {
            // Find returns the first match, so when ids repeat the later members are never
            // returned.
            member = members.Find(m => m.Id == id);

            if (member == null)
            {
                return false;
            }

            return true;
        }
    }
}
