// Stand-in for the FlatRedBall engine: IPoolable, an object that a pool hands out and takes back.
namespace FlatRedBall.Performance
{
    public interface IPoolable
    {
        /// <summary>The object's place in its pool.</summary>
        int Index { get; set; }

        /// <summary>Whether the pool has handed the object out.</summary>
        bool Used { get; set; }
    }
}
