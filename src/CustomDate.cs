/*
 * The clock that the services stamp their rows with.
 */
using System;

namespace Sellerix.Common
{
    public static class CustomDate
    {
        public static DateTime Now => DateTime.Now;
    }
}
