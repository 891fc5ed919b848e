/*
 * Plays the cinematic before the level: it lays out the same three bases, places Baron, Smartlee,
 * an enemy and a slug, and sequences animations, props and dialogs with AfterThat and AfterTime.
 * The scene opens and closes with the sandwich transition, waiting the base class's start and end
 * transition times, and fades the music before EndCinematic.
 */
using NewBaron.ScreenScripting;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Data.Levels
{
    class Level1_4Pre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            const string TentBase = "norabBase";
            const string MoaiBase = "slugShellBase";
            const float EnemyBaseXPosition = 100;
            const float PlayerBaseXPosition = 40;
            base.Initialize();

            If.True();
            Do.Audio.PlayDefaultSong();
            // The sandwich starts closed and opens only after the scene is staged.
            Do.SetSandwichClosed();

            Do.GameScreen.PlayerBuildingStartX = -8;
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);

            Do.GameScreen.EnemyBuildingStartX = PlayerBaseXPosition;
            Do.CreateEnemyBuilding("MoaiBase", MoaiBase);
            Do.FinishEnemyBuildingConstruction("MoaiBase");

            Do.GameScreen.EnemyBuildingStartX = EnemyBaseXPosition;
            Do.CreateEnemyBuilding("TentBase", TentBase);
            Do.FinishEnemyBuildingConstruction("TentBase");

            // The slug at 60 walks right toward the enemy at 65, which walks left.
            Do.SpawnPlayerCreep("Baron", "Baron", 15);
            Do.SpawnPlayerCreep("Smartlee", "Smartlee", 10);
            Do.SpawnEnemyCreep("WoodenGuyBlack", "PureEvil", 65);
            Do.SpawnPlayerCreep("SlugGreen", "NeutralSlug", 60);

            Do.AnimateCreep("NeutralSlug", "WalkRight");
            Do.AnimateCreep("PureEvil", "WalkLeft");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Smartlee", "IdleRight");

            Do.SetCreepHealth("NeutralSlug", 20);

            Do.Camera.MoveTo(15, 0);

            Do.TransitionSandwichOpen();
            AfterTime(startLevelTransitionTime);
            Do.AnimateCreep("Baron", "TalkRight");
            // ShowProp returns an id that RemoveProp needs later; bubbleID is reused for the
            // second speech bubble.
            int bubbleID = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            Do.DialogBox.ShowDialogTop("1", "T_Level1_4Pre1");
            AfterThat();
            Do.Camera.MoveToFurthestLeftEnemy(.3f, -5);
            Do.Props.RemoveProp(bubbleID);

            Do.DialogBox.ShowDialogTop("2", "T_Level1_4Pre2", "T_Level1_4Pre3");
            If.DismissedDialog("2");
           
            // The enemy walks to 63 and attacks, the slug is killed 0.3 units later, and the enemy
            // resumes walking.
            Do.WalkTo("PureEvil", 63);
            AfterThat();
            Do.AnimateCreep("PureEvil", "AttackLeft");
            AfterTime(.3f);
            Do.KillCreep("NeutralSlug");
            AfterTime(.3f);
            Do.AnimateCreep("PureEvil", "WalkLeft");
            // A .01 wait separates the walk animation from the next dialog.
            AfterTime(.01f);

            Do.DialogBox.ShowDialogTop("3", "T_Level1_4Pre4");
            AfterThat();
            Do.Camera.MoveTo(15, .3f);
            int bubbleID2 = Do.Props.ShowProp("ExclamationPoint", 3, 6, "Baron");
            Do.AnimateCreep("Baron", "TalkLeft");
            Do.DialogBox.ShowDialogTop("4", "T_Level1_4Pre5");
            AfterThat();
            Do.Props.RemoveProp(bubbleID2);
            bubbleID = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            Do.DialogBox.ShowDialogTop("4a", "T_Level1_4Pre6");
            AfterThat();
            Do.Props.RemoveProp(bubbleID);


            bubbleID2 = Do.Props.ShowProp("ExclamationPoint", 3, 6, "Baron");
            Do.AnimateCreep("Baron", "CelebrateRight");         
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowDialogTop("5", "T_Level1_4Pre7");
            AfterThat();
            Do.Props.RemoveProp(bubbleID2);
            Do.Props.RemoveProp(bubbleID);

            // The music fade and closing transition run together, and EndCinematic waits for
            // endLevelTransitionTime.
            Do.Audio.FadeMusicOut(2);
            Do.TransitionSandwichClose();
            AfterTime(endLevelTransitionTime);
            Do.EndCinematic();
        }

    }
}
