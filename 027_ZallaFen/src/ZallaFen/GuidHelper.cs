/*
 * Passes Guid.NewGuid through, so callers get a new random identifier.
 */
using System;

namespace ZallaFen
{
    public static class GuidHelper
    {
        public static Guid NewGuid()
        {
            return Guid.NewGuid();
        }
    }
}
