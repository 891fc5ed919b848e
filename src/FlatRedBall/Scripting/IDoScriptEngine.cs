/*
 * A script engine contract with one Begin call and one End call.
 */
namespace FlatRedBall.Scripting
{
    public interface IDoScriptEngine
    {
        void Begin();
        void End();
    }
}
