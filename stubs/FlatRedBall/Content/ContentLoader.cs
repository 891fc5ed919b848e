// Stand-in for the FlatRedBall engine: what FlatRedBallServices.Load gives for each kind of content.
namespace FlatRedBall.Content
{
    static class ContentLoader
    {
        internal static T Load<T>(string assetName, string contentManagerName)
        {
            throw new System.NotSupportedException("No content of type " + typeof(T).Name + ": " + assetName);
        }
    }
}
