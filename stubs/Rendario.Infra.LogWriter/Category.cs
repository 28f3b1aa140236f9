// Stand-in for Rendario.Infra.LogWriter.Category of the logging library that no part holds:
// the categories its callers combine.
using System;

namespace Rendario.Infra.LogWriter
{
    [Flags]
    public enum Category
    {
        App = 0x1,
        Service = 0x2,
        Broker = 0x4,
        Security = 0x8,
        ILogWriter = 0x10,
        File = 0x20,
        UserInterface = 0x40
    }
}
