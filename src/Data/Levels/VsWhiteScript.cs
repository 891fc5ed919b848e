/*
 * Runs the base setup, then under an always-true condition spawns BombGuyWhite and adds
 * DirectDamageSpell to the build menu; the enemy is passed as its EnemyInfo entry and the ability
 * by its Name.
 */
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.TileGraphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities;
using NewBaron.Screens;


namespace NewBaron.Data.Levels
{
    class VsWhiteScript : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            Do.SpawnEnemyCreep(GlobalContent.EnemyInfo["BombGuyWhite"]);
            Do.BuildMenu.AddAbilityToBuilding(GlobalContent.AbilityInfo["DirectDamageSpell"].Name);
        }
    }
}
