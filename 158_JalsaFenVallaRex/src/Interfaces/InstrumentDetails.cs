/*
 * Holds an instrument's id, description and supported TEM versions; the version array starts
 * empty, not null.
 */
using System;

namespace JalsaFen.VallaRex.Interfaces
{
    public sealed class InstrumentDetails
    {
        public string Id { get; set; }

        public string Description { get; set; }

        public Version[] SupportedTemVersions { get; set; } = Array.Empty<Version>();
    }
}
