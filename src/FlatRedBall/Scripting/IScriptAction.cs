/*
 * A script action that executes and reports whether it is complete.
 */
namespace FlatRedBall.Scripting
{
    public interface IScriptAction
    {
        bool IsComplete();
        bool Execute();
    }
}
