/*
 * Event data that carries the attacked creep in Target, which starts null.
 */
using System;

namespace NewBaron.Entities.GameScreen
{
    public class AttackEventArgs : EventArgs
    {

        public CreepBase Target;


        public AttackEventArgs() :
            base()
        {
        }
    }
}
