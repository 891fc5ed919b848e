/*
 * A pooled object contract: its pool index and whether it is in use.
 */
using System;

namespace NewBaron.Performance
{
    public interface IPoolable
    {
        int Index { get; set; }
        bool Used { get; set; }
    }
}
