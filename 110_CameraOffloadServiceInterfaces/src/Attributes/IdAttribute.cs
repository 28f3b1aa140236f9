/*
 * Attribute holding a string identifier, set once through the constructor and read-only
 * afterwards.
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
