/*
 * Declares ScriptBase, an empty class with no members.
 */
namespace NewBaron.Data
{
    class ScriptBase
    {

    }
}
