/*
 * When the owner dies on a GameScreen, a poison cloud is created from the owner. This ability's
 * damage, radius, duration, colour and display settings are copied onto it, and the cloud is
 * pointed at the opposing side's creep list. The cloud fades in first, and its damage timer starts
 * only after the fade-in time that FadeIn returns.
 */
using FlatRedBall.Screens;
using NewBaron.Screens;
using NewBaron.Entities.GameScreen;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class CreatePoisonCloudOnDeath : CreepAbility
    {
        public float BaseDamagePerSecond;
        public float BonusDamagePerSecond;
        public float CloudRadius;
        public float CloudDuration;
        public float YOffset;
        public bool ShowFlames;
        public bool ShowCloud;

        public CreepColor BonusDamageColor1;
        public CreepColor BonusDamageColor2;

        public CreatePoisonCloudOnDeath()
        {
            // Defaults to enemy allegiance unless the data sets otherwise.
            AllegianceThisModifies = CreepTargetType.Enemy;
        }

        public override void OnOwnerDeath(Entities.GameScreen.CreepBase abilityOwner)
        {

            GameScreen gameScreen = (GameScreen)ScreenManager.CurrentScreen;

            if (gameScreen != null)
            {
                var poisonCloud = abilityOwner.CreatePosionCloud();
                // The cloud is shifted by YOffset, while the flames stay at the owner's own Y.
                poisonCloud.Y += YOffset;
                poisonCloud.FlameY = abilityOwner.Y;

                poisonCloud.Radius = this.CloudRadius;
                poisonCloud.Duration = this.CloudDuration;
                poisonCloud.BaseDamageToDeal = this.BaseDamagePerSecond;
                poisonCloud.BonusDamageToDeal = this.BonusDamagePerSecond;
                poisonCloud.GameScreen = gameScreen;
                poisonCloud.BonusDamageColor1 = BonusDamageColor1;
                poisonCloud.BonusDamageColor2 = BonusDamageColor2;

                poisonCloud.ShowCloud = ShowCloud;
                poisonCloud.ShowFlames = ShowFlames;

                // Team 0 owners hurt EnemyCreeps; any other team hurts PlayerCreeps.
                if(abilityOwner.TeamIndex == 0)
                {
                    poisonCloud.ListToCheck = gameScreen.EnemyCreeps;
                }
                else
                {
                    poisonCloud.ListToCheck = gameScreen.PlayerCreeps;
                }

                // The damage timer is delayed by the seconds FadeIn returns.
                float timeToFadeIn = poisonCloud.FadeIn();

                poisonCloud.BeginDamageTimerAfter(timeToFadeIn);
            }
        }
    }
}
