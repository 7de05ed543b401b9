/*
 * Three parameter kinds, numbered 0, 1 and 2 by default in declaration order.
 */
using System;

namespace TorriVio.Clients
{
    enum JSParamType
    {
        Number,
        String,
        Bool
    }
}
