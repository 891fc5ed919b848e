using FlatRedBall;
using FlatRedBall.Graphics.Animation;

namespace NewBaron.Entities.GeneralGui
{
    /// <summary>
    /// The arrow that leads back to the previous menu: a GenericButton that shows the arrow.
    /// </summary>
    public class BackButton : GenericButton
    {
        static AnimationChainList BackButtonAnimationChains;

        public BackButton(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            base.InitializeEntity(addToManagers);
        }

        public override void PostInitialize()
        {
            base.PostInitialize();
            ImageSpriteAnimationChains = BackButtonAnimationChains;
            // No screen places the arrow: it starts in the top left corner of the 800 by 480
            // view, which the screens keep when they attach it to the camera.
            X = -350f;
            Y = 200f;
        }

        public static new void LoadStaticContent(string contentManagerName)
        {
            GenericButton.LoadStaticContent(contentManagerName);
            BackButtonAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/generalgui/backbutton/backbuttonanimationchains.achx", contentManagerName);
        }
    }
}
