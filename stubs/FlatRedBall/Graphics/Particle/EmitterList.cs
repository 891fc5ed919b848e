// Stand-in for the FlatRedBall engine: particle emitters loaded from a file (no particles are made).
using FlatRedBall.Math;

namespace FlatRedBall.Graphics.Particle
{
    public class Emitter : PositionedObject
    {
        /// <summary>Seconds between emissions.</summary>
        public float SecondFrequency { get; }

        public void Emit()
        {
        }
    }

    /// <summary>A list from an emitter file. The file is only ever a placeholder here, so it makes any emitter asked for by name.</summary>
    public class EmitterList : PositionedObjectList<Emitter>
    {
        public new Emitter FindByName(string name)
        {
            var found = base.FindByName(name);
            if (found != null) return found;
            var created = new Emitter { Name = name };
            Add(created);
            return created;
        }

        /// <summary>Emitters are never in the engine here; the list is emptied if clearList.</summary>
        public void RemoveFromManagers(bool clearList)
        {
            if (clearList) Clear();
        }
    }
}
