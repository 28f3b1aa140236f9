/*
 * Holds a host and port pair, parses it from '<host>:<port>' text and renders it back in the same
 * form. It also reports whether the host is one of a fixed set of loopback or wildcard names.
 */
using System;
using System.Text.RegularExpressions;

namespace Raldano.Rpc
{
    class Address
    {
        /// <summary>
        /// Host is word characters, dots and hyphens, or exactly [::], [::1] or *. \z rejects a
        /// trailing newline that $ would accept, so '[::1]:80' matches but '[fe80::1]:80' does not.
        /// </summary>
        private const string RawAddressRegexPattern = @"^(?<host>([\w\.\-]+|\[::\]|\[::1\]|\*)):(?<port>[0-9]+)\z";

        public Address(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string RawForm => $"{Host}:{Port}";

        public string Host { get; }
        public int Port { get; }

        public bool IsLoopbackCapable => (Host == "localhost" ||
                                          Host == "0.0.0.0" ||
                                          Host == "[::]" ||
                                          Host == "127.0.0.1" ||
                                          Host == "[::1]" ||
                                          Host == "*");

        public static Address Parse(string rawAddress)
        {
            var match = Regex.Match(rawAddress, RawAddressRegexPattern);
            if (!match.Success)
            {
                throw new FormatException("Cannot process the given listening address because it does not have " +
                                          "the expected form of '<host>:<port>'.");
            }

            var host = match.Groups["host"].Value;
            // The pattern admits only digits, but a port string beyond Int32 range, such as
            // '99999999999', makes Int32.Parse throw OverflowException rather than
            // FormatException.
            var port = Int32.Parse(match.Groups["port"].Value);

            return new Address(host, port);
        }

        public override string ToString()
        {
            return RawForm;
        }
    }
}
