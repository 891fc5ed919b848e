/*
 * Holds one settable value, a Type stored as PreviousScreenType.
 */
using System;

namespace NewBaron.Data
{
    public class NavigationInfo
    {
        public Type PreviousScreenType
        {
            get;
            set;
        }
    }
}
