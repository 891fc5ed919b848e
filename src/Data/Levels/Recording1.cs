/*
 * Enemy script made of fixed timestamps, each paired with one enemy action. The entries build and
 * upgrade buildings and spawn single creeps, running in ascending order from about 1.77 s to about
 * 174.2 s. A helper is also provided that turns a creep type, a count and a spacing into a run of
 * evenly timed spawns.
 */
using FlatRedBall.Scripting;
using NewBaron.DataTypes;
using NewBaron.Localization;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;
using System.Collections.Generic; using NewBaron.Screens;using Microsoft.Xna.Framework; using NewBaron.Entities.GeneralGui.Texts; using NewBaron.Entities; using FlatRedBall.Math.Geometry; using FlatRedBall.Math; using FlatRedBall.Graphics.Animation;using FlatRedBall.Graphics.Particle; using FlatRedBall;
namespace NewBaron.Data.Levels
{
    class Recording1 : GameScreenScriptEngine
    {

        /// <summary>
        /// The helper queues numCreeps separate time-plus-spawn pairs, moving the local time
        /// forward by delay after each one; for example, CreepSurge(10, 2, 3, type) spawns at 10,
        /// 12 and 14 s. A numCreeps of zero or less queues nothing.
        /// </summary>
        void CreepSurge(float time, float delay, int numCreeps, string creepType)
        {
            for (int i = 0; i < numCreeps; i++)
            {
                // Each pass adds its own decision, so every creep in the surge spawns separately.
                If.AtTime(time);
                Do.SpawnEnemyCreep(creepType);
                time += delay;
            }
        }



        public override void Initialize ()
        {


            If.AtTime(1.76667027831525);
            // Entries keep ascending time order, and each building is created or upgraded by name
            // with no condition other than the clock.
            Do.UpgradeEnemyBuilding("Barracks");

            If.AtTime(3.10000634863911);
            Do.CreateEnemyBuilding("Farm");
            
            If.AtTime(21.9333773486412);
            Do.SpawnEnemyCreep("MoaiGuyWhite");

            If.AtTime(29.4167258484253);
            Do.UpgradeEnemyBuilding("Barracks");
            
            If.AtTime(39.0834118484263);
            Do.SpawnEnemyCreep("WoodenGuyWhite");
            
            If.AtTime(59.3667857484285);
            Do.SpawnEnemyCreep("WoodenGuyWhite");

            If.AtTime(61.0334558978666);
            Do.CreateEnemyBuilding("Armory");
            

            If.AtTime(72.1001446978678);
            Do.SpawnEnemyCreep("WoodenGuyWhite");
            
            If.AtTime(73.400147297868);
            Do.SpawnEnemyCreep("MoaiGuyWhite");


            If.AtTime(74.5001495506109);
            Do.UpgradeEnemyBuilding("Armory");
            
            If.AtTime(76.0834862112368);
            Do.CreateEnemyBuilding("Farm");

            If.AtTime(81.0834962112374);
            Do.SpawnEnemyCreep("SlugWhite");

            If.AtTime(84.9335040047364);
            Do.UpgradeEnemyBuilding("Armory");


            If.AtTime(87.9668434047367);
            Do.SpawnEnemyCreep("SlugWhite");


            If.AtTime(90.7168490062269);
            Do.SpawnEnemyCreep("WoodenGuyWhite");


            If.AtTime(94.3335230372851);
            Do.UpgradeEnemyBuilding("Armory");


            If.AtTime(101.883538137286);
            Do.SpawnEnemyCreep("CrocWhite");

            If.AtTime(109.516886898712);
            // The MilitarySchool is created at about 109.5 s and upgraded three times, at about
            // 126.5, 136.8 and 149.8 s.
            Do.CreateEnemyBuilding("MilitarySchool");

            If.AtTime(126.51692096664);
            Do.UpgradeEnemyBuilding("MilitarySchool");
            
            If.AtTime(128.900259153746);
            Do.CreateEnemyBuilding("Farm");
            
            If.AtTime(136.783608345647);
            Do.UpgradeEnemyBuilding("MilitarySchool");
            
            If.AtTime(149.750301035151);
            Do.UpgradeEnemyBuilding("MilitarySchool");

            If.AtTime(174.217016635139);
            // The last entry, a BearWhite spawn at about 174.2 s, comes after the final upgrade.
            Do.SpawnEnemyCreep("BearWhite");
        }
    
    }
}
