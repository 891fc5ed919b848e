/*
 * When the owner has lived SurvivalTime pause-adjusted seconds since its TimeCreated, it is
 * removed quietly and an area effect plays around it: an instant heal within Radius, or damage
 * when HealAmount is negative, then optional heal-over-time abilities on nearby creeps. A negative
 * HealAmount also plays a one-off bomb explosion sprite. Otherwise each living creep other than
 * the owner in the shared CreepAbility.ListToFill gets a bandage effect.
 */
using NewBaron.Entities.GameScreen;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math;
using FlatRedBall;
using FlatRedBall.Instructions;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class AoeHealAfterXSeconds : CreepAbility
    {
        public float SurvivalTime;

        public float HealAmount;

        public float HotPerSecond;
        public float HotDuration;

        public override void OnTimedApplyToOwner(Entities.GameScreen.CreepBase abilityOwner)
        {
            if(FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(abilityOwner.TimeCreated) >= SurvivalTime)
            {
                // This death doesn't really count as a death in gameplay and shouldn't kick off special rules
                abilityOwner.HasBeenRevived = true;
                abilityOwner.PlaySoundEffectOnDeath = false;
                abilityOwner.DeathBehavior = Entities.GameScreen.DeathBehavior.Disappear;
                // Health far below zero makes the owner dead, and Disappear with no death sound
                // keeps the removal silent.
                abilityOwner.CurrentHealth = -1000000;


                // shortcut the healing here that's in the ondeath of the bomb guy
                bool isBomb = HealAmount < 0;

                // A negative HealAmount turns this burst into damage; isBomb records that case for
                // the visual effect chosen below.
                AOEHealthBurst.HealNearby(abilityOwner, 
                    abilityOwner, 
                    this.Radius, 
                    this.HealAmount, 
                    0, 
                    this.AllegianceThisModifies);


                if(HotDuration >0)
                {
                    // Skipped when HotDuration is zero or less. Each returned HealthDot gets
                    // HotPerSecond for HotDuration seconds, aimed at friendly creeps, with its
                    // AbilitySource cleared.
                    var healthDots = AddAbilityToNearbyCreeps<HealthDot>(abilityOwner, CreepColor.AllColors, true);

                    foreach(var healthDot in healthDots)
                    {
                        healthDot.AllegianceThisModifies = CreepTargetType.Friendly;
                        healthDot.Amount = HotPerSecond;
                        healthDot.AbilitySource = null;
                        healthDot.SecondsLasting = HotDuration;
                    }
                }
                
                if(isBomb)
                {
                    AnimationChainList animationChainList = CreepBase.GetAnimationChainFor(GlobalContent.EnemyInfo["BombGuyRed"]);

                    // Borrows the BombGuyRed animations for a standalone sprite at the owner's
                    // position; the queued call removes the sprite once the DieRight chain has run
                    // its TotalLength.
                    Sprite bombExplosion = SpriteManager.AddSprite(animationChainList);
                    
                    bombExplosion.CurrentChainName = "DieRight";
                    bombExplosion.PixelSize = .0625f;
                    bombExplosion.Position = abilityOwner.Position;
                    bombExplosion.Call(() =>
                    {
                        SpriteManager.RemoveSprite(bombExplosion);
                    }).After(bombExplosion.CurrentChain.TotalLength);
                }
                else
                {
                    // Reads the shared ListToFill as it stands after the calls above; dead creeps
                    // and the owner get no bandage.
                    for(int i = 0; i < CreepAbility.ListToFill.Count; i++)
                    {
                        var creep = CreepAbility.ListToFill[i];
                        if(creep.IsDead == false && creep != abilityOwner)
                        {
                            var bandaidEffect = new BandaidEffect(CreepBase.ContentManagerName);
                            bandaidEffect.Position = creep.Position;
                            // A small Z lift keeps the bandage apart from the creep's own depth.
                            bandaidEffect.Z += .1f;
                        }
                    }
                }

                
            }
        }
    }
}
