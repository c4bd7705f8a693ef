// Stand-ins for the internal loggers of the maker's byte parser and protocol modules, which no
// registry here serves.
using Sellerix.Logger;

namespace Sellerix.ByteParser
{
    public sealed class InternalLog : ModuleLog<InternalLog>
    {
    }
}

namespace Sellerix.Protocol
{
    public sealed class InternalLog : ModuleLog<InternalLog>
    {
    }
}

namespace Sellerix.Protocol.Http
{
    public sealed class InternalLog : ModuleLog<InternalLog>
    {
    }
}

namespace Sellerix.Protocol.Http.Client
{
    public sealed class InternalLog : ModuleLog<InternalLog>
    {
    }
}
