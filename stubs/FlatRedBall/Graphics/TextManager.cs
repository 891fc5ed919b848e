// Stand-in for the FlatRedBall engine: the texts that the engine moves each frame.
namespace FlatRedBall.Graphics
{
    public static class TextManager
    {
        public static void AddToLayer(Text text, Layer layer)
        {
            SpriteManager.AddManaged(text);
            layer?.Add(text);
        }

        /// <summary>The text leaves the engine, its layers and every two-way list that holds it.</summary>
        public static void RemoveText(Text text)
        {
            SpriteManager.RemoveManaged(text, oneWay: false);
        }

        /// <summary>The text leaves the engine and its layers; lists keep it.</summary>
        public static void RemoveTextOneWay(Text text)
        {
            SpriteManager.RemoveManaged(text, oneWay: true);
        }

        public static void ConvertToManuallyUpdated(Text text)
        {
            SpriteManager.ConvertToManuallyUpdated(text);
        }
    }
}
