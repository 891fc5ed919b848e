/*
 * A two-way choice between constructing and destroying.
 */
namespace NewBaron.Entities.GameScreen
{
    public enum ConstructOrDestroy
    {
        Construct,
        Destroy
    }
}
