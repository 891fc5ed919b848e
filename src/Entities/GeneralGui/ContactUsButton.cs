/*
 * Gives GenericButton the contact picture. The button's own animation chains are loaded statically
 * and then set as the image chains once the base button has set itself up.
 */
using FlatRedBall;
using FlatRedBall.Graphics.Animation;

namespace NewBaron.Entities.GeneralGui
{
    /// <summary>
    /// The button that opens a feedback e-mail: a GenericButton that shows its picture.
    /// </summary>
    public class ContactUsButton : GenericButton
    {
        static AnimationChainList ContactUsButtonAnimationChains;

        public ContactUsButton(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
        }

        protected override void InitializeEntity(bool addToManagers)
        {
            // Loaded before the base initialization, so the chains are ready by the time
            // PostInitialize reads them.
            LoadStaticContent(ContentManagerName);
            base.InitializeEntity(addToManagers);
        }

        public override void PostInitialize()
        {
            base.PostInitialize();
            // Set after base.PostInitialize, so this value is the one left in place.
            ImageSpriteAnimationChains = ContactUsButtonAnimationChains;
        }

        public static new void LoadStaticContent(string contentManagerName)
        {
            GenericButton.LoadStaticContent(contentManagerName);
            // This class keeps no record of loaded managers, so each call asks
            // FlatRedBallServices.Load again.
            ContactUsButtonAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/generalgui/contactusbutton/contactusbuttonanimationchains.achx", contentManagerName);
        }
    }
}
