/*
 * Describes one protection by id, cause and effect; ToString places the cause and effect on
 * separate lines.
 */
using System;

namespace JalsaFen.VallaRex.Interfaces
{
    public sealed class Protection
    {
        public int Id { get; set; }

        public string Cause { get; set; }

        public string Effect { get; set; }

        public override string ToString()
        {
            return $"{Cause}{Environment.NewLine}{Effect}";
        }
    }
}
