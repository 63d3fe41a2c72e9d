// Namespaces the library's files import; their classes live in ZallaFen beside their callers.
namespace SDGlobalSettings
{
}

namespace SDSkins
{
}

namespace SDMessageBoxUC
{
}

namespace SDHelpers
{
}
