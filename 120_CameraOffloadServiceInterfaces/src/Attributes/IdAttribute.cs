/*
 * Attribute that attaches a string id to an enum member; GetId reads it back.
 */
using System;

namespace CameraOffloadService.Interfaces.Attributes
{
    public sealed class IdAttribute : Attribute
    {
        public string Id { get; }

        public IdAttribute(string id)
        {
            Id = id;
        }
    }
}
