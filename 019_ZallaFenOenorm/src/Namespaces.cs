// Namespaces the ONORM files import; their classes live in ZallaFen beside their callers.
namespace ZallaFen.SDSys
{
}

namespace ZallaFen.SDHelpers
{
}
