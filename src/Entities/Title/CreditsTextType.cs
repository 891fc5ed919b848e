/*
 * Credits text is either a title or a subtext line.
 */
namespace NewBaron.Entities.Title
{
    public enum CreditsTextType
    {
        Title,
        Subtext
    }
}
