#if XBOX360
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#elif FRB_RAW
using Texture2D = FlatRedBall.Texture2D;
#else
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
#endif

namespace NewBaron.Localization
{
}
