/*
 * Debug output hook: DebugWrite has an empty body, so every call does nothing.
 */
using System;

namespace Util
{
    public static class DebugUtil
    {
        public static void DebugWrite(String _str)
        {
        }
    }
}
