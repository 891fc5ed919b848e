/*
 * A condition engine contract for opening AND or OR groups and ending them.
 */
namespace FlatRedBall.Scripting
{
    public interface IIfScriptEngine
    {
        void AndGroup();
        void OrGroup();
        void EndGroup();
    }
}
