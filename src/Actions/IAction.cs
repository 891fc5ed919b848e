/*
 * Sets out an action's lifecycle: Initialize, Execute and Cleanup, plus an IsFinished check.
 */
namespace NewBaron.Actions
{
    public interface IAction
    {
        void Initialize();

        bool Execute();

        void Cleanup();

        bool IsFinished();
    }
}
