/*
 * Plays the post-level story as one sequence registered under If.True. The plain C# if statements
 * inside run while Initialize builds the script, so the UnlockedBlunderbuss save flag, read once
 * at the start, decides whether the skip button is hidden and whether the unlock steps are added
 * at all. Three scenes follow, joined by sandwich transitions: Baron and Smartlee's exit, a
 * credits scene whose music chain runs until the credits end, and a closing scene under the 2_1
 * level info. Each scene change waits endLevelTransitionTime after closing before setting up the
 * next scene.
 */
using FlatRedBall;
using FlatRedBall.Input;
using Microsoft.Xna.Framework;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using NewBaron;

namespace NewBaron.Data.Levels
{
    class Level3_10Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            // Read once, before any step is added; enabling the state later in this method does
            // not change this local.
            bool unlockedBlunderbuss = GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled("UnlockedBlunderbuss");

            // The brace block below is only C# scoping, so the order of calls inside it is the
            // order the steps are registered.
            If.True();
            {
                // The skip button is hidden only when the save has never enabled
                // UnlockedBlunderbuss, which is the same case in which the unlock branch near the
                // end is added.
                if (!unlockedBlunderbuss)
                {
                    Do.Hud.HideSkipButton();
                }
                // The scene starts closed and the actors and camera are placed at about 130 before
                // the sandwich opens; AfterTime(3.75) then delays the first line.
                Do.SetSandwichClosed();
                Do.SpawnPlayerCreep("Baron", "Baron", 131f);
                Do.AnimateCreep("Baron", "IdleRight");
                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 122f);
                Do.AnimateCreep("Smartlee", "IdleRight");
                Do.Camera.MoveTo(130, 0);
                Do.TransitionSandwichOpen();
                AfterTime(3.75f);
                // Each speech bubble in this scene is removed right after its dialog is dismissed,
                // so only one bubble is shown at a time.
                var bubble = Do.ShowSpeechBubble("Smartlee");
                Do.AnimateCreep("Smartlee", "TalkRight");

                Do.DialogBox.SetTextStyle(TextStyle.Normal);
                Do.DialogBox.ShowDialogTop("1", "T_3-10Post_1");
                AfterThat();
                Do.Props.RemoveProp(bubble);
                Do.AnimateCreep("Smartlee", "IdleRight");
                
                AfterTime(1f);
                Do.AnimateCreep("Baron", "IdleRight");
                AfterTime(1f);
                Do.AnimateCreep("Baron", "TalkRight");
                bubble = Do.ShowSpeechBubble("Baron");
                Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                Do.DialogBox.ShowDialogTop("2", "T_3-10Post_2");
                AfterThat();
                Do.Props.RemoveProp(bubble);
                Do.AnimateCreep("Baron", "IdleRight");

                AfterTime(2f);
                Do.WalkTo("Baron", 116f);
                AfterThat();
                
                Do.AnimateCreep("Baron", "TalkRight");
                Do.AnimateCreep("Smartlee", "IdleLeft");
                bubble = Do.ShowSpeechBubble("Baron");
                Do.DialogBox.SetTextStyle(TextStyle.Normal);
                Do.DialogBox.ShowDialogTop("3", "T_3-10Post_3");
                AfterThat();
                Do.Props.RemoveProp(bubble);

                Do.Camera.MoveToForAfterThat(115, 3f);
                Do.WalkTo        ("Baron", 113);
                AfterThat();
                
                Do.AnimateCreep("Baron", "TalkLeft");
                bubble = Do.ShowSpeechBubble("Baron");
                Do.Audio.PlaySong(GameScreen.TitleTheme);
                Do.DialogBox.ShowDialogTop("4", "T_3-10Post_4");
                AfterThat();
                Do.Props.RemoveProp(bubble);

                Do.AnimateCreep("Baron", "IdleLeft");
                AfterTime(1f);
                Do.WalkTo        ("Baron",-100);

                AfterTime(.5f);
                Do.Camera.MoveTo(0, 26.5f);
                Do.WalkTo("Smartlee", -100);
                AfterTime(3f);

                bubble = Do.ShowSpeechBubble("Smartlee");
                // These two dialogs are followed by AfterTime rather than AfterThat: they are
                // closed by DismissCurrentDialog after 6 and then 8, with a gap of 4 between them.
                Do.DialogBox.ShowPersistentDialogTop("T_3-10Post_5");
                AfterTime(6f);
                Do.DialogBox.DismissCurrentDialog();
                Do.Props.RemoveProp(bubble);

                AfterTime(4f);
                bubble = Do.ShowSpeechBubble("Smartlee");
                Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                Do.DialogBox.ShowPersistentDialogTop("T_3-10Post_6");
                AfterTime(8f); 
                Do.Props.RemoveProp(bubble);
                Do.DialogBox.DismissCurrentDialog();
                // The credits scene is built while the sandwich is closed. After
                // endLevelTransitionTime the creeps are cleared and the music fades over 4, and
                // only after that wait is the level info switched to CreditsLevel and its actors
                // spawned.
                Do.TransitionSandwichClose();
                AfterTime(endLevelTransitionTime);
                Do.KillAllCreepsSkipDeathAnimation();
                Do.Audio.SetPlayThunder(false);
                Do.Audio.FadeMusicOut(4f);
                AfterTime(4);
                Do.SetLevelInfoScene("CreditsLevel");
                Do.Audio.SetPlayThunder(false);

                Do.SpawnEnemyCreep("Nora", "Nora", -31);
                Do.AnimateCreep("Nora", "HangingLeft");
                Do.SpawnEnemyCreep("Postman", "Postman", -55);
                AfterTime(1f);
                Do.Camera.MoveTo(-25f, 0f);
                Do.TransitionSandwichOpen();
                
                
                AfterTime(startLevelTransitionTime);
                Do.WalkTo("Postman", -34);
                AfterThat();
                AfterTime(.5f);
                Do.Audio.PlaySound(GlobalContent.Ding);
                bubble = Do.ShowExclamationBubble("Postman");
                AfterTime(2);
                Do.Props.RemoveProp(bubble);
                AfterTime(1f);
                Do.AnimateCreep("Postman", "HandLetterRight");
                AfterTime(1f);


                bubble = Do.ShowSpeechBubble("Postman");                
                Do.DialogBox.SetTextStyle(TextStyle.Normal);
                Do.MoveDialogBoxToLayerAboveTransitionEntity();
                Do.DialogBox.ShowDialog(Entities.GeneralGui.DialogBox.ScreenPosition.FarBottom, "7", "T_3-10Post_7", "T_3-10Post_8", "T_3-10Post_9");
                AfterThat();
                Do.Props.RemoveProp(bubble);
                AfterTime(1f);
                Do.ExitCameraLeft("Postman");

                AfterTime(2);
                Do.Audio.PlaySong(GameScreen.LoveLetter);
                // This starts the music chain. Each song's named delay starts the next song when
                // it expires, so Happy1 begins 50 after LoveLetter, Snow2 at 50 + 122 = 172 and
                // Beach1 at 172 + 111 = 283, as long as CreditsFinished is still disabled.
                Do.Time.RawDelay("LoveLetterSongFinished", 50.0d);


                AfterTime(3);

                Do.Camera.MoveToForAfterThat(-9, 5);

                AfterThat();
                Do.ShowCredits();

                // AndGroup to EndGroup joins the two conditions, so the block runs only when both
                // hold; the CreditsFinished check keeps a pending delay from starting a song after
                // the credits end.
                If.AndGroup();
                If.IsStateDisabled("CreditsFinished");
                If.Time.RawDelayExpired("LoveLetterSongFinished");
                If.EndGroup();
                {
                    Do.Audio.PlaySong(GameScreen.Happy1);
                    Do.Time.RawDelay("Happy1SongFinished", 122.0d);
                }

                If.AndGroup();
                If.IsStateDisabled("CreditsFinished");
                If.Time.RawDelayExpired("Happy1SongFinished");
                If.EndGroup();
                {
                    Do.Audio.PlaySong(GameScreen.Snow2);
                    Do.Time.RawDelay("Snow2SongFinished", 111.0d);
                }

                If.AndGroup();
                If.IsStateDisabled("CreditsFinished");
                If.Time.RawDelayExpired("Snow2SongFinished");
                If.EndGroup();
                {
                    Do.Audio.PlaySong(GameScreen.Beach1);
                }


                // CreditsFinished is enabled first, so any song delay still running can no longer
                // start its song; the music then fades over 0.5.
                If.CreditsAreFinished();
                {
                    Do.EnableState("CreditsFinished");

                    Do.Audio.PlaySound(GlobalContent.Ding);
                    Do.Audio.FadeMusicOut(.5f);
                    // The ExclamationPoint handle is reused for the SpeechBubble prop, which stays
                    // up through both of Nora's dialogs, 10.1 and 10.3.
                    bubble = Do.Props.ShowProp("ExclamationPoint", 3f, 15, "Nora");
                    AfterTime(1.5f);
                    Do.Props.RemoveProp(bubble);


                    bubble = Do.Props.ShowProp("SpeechBubble", 3f, 15, "Nora");
                    Do.DialogBox.ShowDialogBottom("10.1", "T_3-10Post_10.1", "T_3-10Post_10.2");
                    AfterThat();

                    Do.Audio.PlaySound(GameScreen.haha1);
                    Do.DialogBox.SetTextStyle(TextStyle.Angry);
                    Do.DialogBox.ShowDialogBottom("10.3", "T_3-10Post_10.3");
                    AfterThat();
                    Do.Props.RemoveProp(bubble);
                    Do.DialogBox.SetTextStyle(TextStyle.Normal);
                    
                    AfterTime(.5f);
                    // The final scene is set up behind the closed sandwich: the level info becomes
                    // 2_1, the camera sways at 25, and Baron and Smartlee are spawned as enemy
                    // creeps at 10 and 16.
                    Do.TransitionSandwichClose();
                    AfterTime(endLevelTransitionTime);


                    Do.SetLevelInfoScene("2_1");
                    Do.Audio.SetPlayThunder(false);
                    Do.KillAllCreepsSkipDeathAnimation();
                    Do.Camera.SetSwaying();
                    Do.Camera.MoveTo(25f, 0f);
                    Do.SpawnEnemyCreep("Baron", "Baron", 10);
                    Do.AnimateCreep("Baron", "IdleLeft");
                    Do.SpawnEnemyCreep("Smartlee", "Smartlee", 16);
                    Do.AnimateCreep("Smartlee", "IdleLeft");
                    AfterTime(1f);
                    Do.TransitionSandwichOpen();
                    Do.Audio.PlaySong(GameScreen.Ship1);
                    AfterTime(3.75f);


                    bubble = Do.ShowSpeechBubble("Baron");
                    Do.AnimateCreep("Baron", "TalkLeft");
                    Do.DialogBox.ShowDialogTop("11", "T_3-10Post_11");
                    AfterThat();
                    Do.AnimateCreep("Baron", "IdleLeft");

                    bubble = Do.ShowSpeechBubble("Smartlee", bubble);
                    Do.DialogBox.ShowDialogTop("12", "T_3-10Post_12");
                    AfterThat();

                    // One handle carries through Smartlee's speech, Baron's surprise and dialog
                    // 13, and is removed 1 after that dialog ends.
                    bubble = Do.PlayCharacterSurprise("Baron", bubble);
                    Do.AnimateCreep("Baron", "RunRight", 1);
                    Do.AnimateCreep("Smartlee", "RunLeft", 2);
                    Do.DialogBox.ShowDialogTop("13", "T_3-10Post_13");
                    AfterThat();
                    AfterTime(1);
                    Do.Props.RemoveProp(bubble);





                    // Dialog 14 is shown emphasized with a dimmed background, and both settings
                    // are reset right after it so later dialogs are shown normally.
                    Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                    Do.DialogBox.SetDimBackgroundWhenDialogBoxIsUp(true);

                    Do.Audio.FadeMusicOut(1);
                    Do.Audio.PlaySound(GameScreen.thunder_2);
                    Do.DialogBox.ShowDialogTop("14", "T_3-10Post_14", "T_3-10Post_15", "T_3-10Post_16", "T_3-10Post_17");
                    AfterThat();
                    Do.DialogBox.SetTextStyle(TextStyle.Normal);
                    Do.DialogBox.SetDimBackgroundWhenDialogBoxIsUp(false);


                    Do.AnimateCreep("Baron", "IdleRight");
                    Do.AnimateCreep("Smartlee", "IdleLeft");
                    Do.SpawnEnemyCreep("Postman", "Postman", 60);
                    Do.WalkTo("Postman", 29);
                    AfterThat();
                    Do.Audio.PlaySound(GlobalContent.Ding);

                    bubble = Do.ShowExclamationBubble("Postman");
                    AfterTime(1f);
                    bubble = Do.ShowSpeechBubble("Postman", bubble);
                    
                    Do.AnimateCreep("Smartlee", "IdleRight");
                    Do.DialogBox.ShowDialogTop("18", "T_3-10Post_18");
                    AfterThat();




                    // The crate is spawned as a creep at 25, where the MediumArea smoke puff
                    // plays, and is removed with KillCreep once Baron reaches 22.
                    Do.SpawnEnemyCreep("Crate", "Crate", 25);
                    Do.Props.RemoveProp(bubble);
                    Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), 25, 1.5f, 1, 1);
                    AfterTime(2f);
                    Do.ExitCameraRight("Postman");

                    Do.WalkTo("Baron", 22);
                    AfterThat();
                    Do.KillCreep("Crate");
                    AfterTime(1f);

                    bubble = Do.ShowExclamationBubble("Baron");
                    Do.Audio.PlaySound(GlobalContent.Ding);
                    AfterTime(1f);
                    bubble = Do.ShowSpeechBubble("Baron", bubble);


                    Do.AnimateCreep("Baron", "TalkRight");
                    Do.DialogBox.ShowDialogTop("19", "T_3-10Post_19", "T_3-10Post_20");
                    AfterThat();
                    Do.AnimateCreep("Baron", "IdleRight");

                    Do.Props.RemoveProp(bubble);

                    AfterTime(1f);
                    Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                    bubble = Do.PlayCharacterSurprise("Baron", bubble);
                    Do.AnimateCreep("Baron", "CelebrateRight");
                    Do.Audio.PlaySong(GameScreen.Baron);
                    Do.DialogBox.ShowDialogTop("21", "T_3-10Post_21");
                    AfterThat();

                    Do.Props.RemoveProp(bubble);

                    AfterTime(2f);
                    

                    Do.AnimateCreep("Smartlee", "TalkRight");
                    bubble = Do.ShowSpeechBubble("Smartlee");
                    Do.DialogBox.SetTextStyle(TextStyle.Normal);
                    Do.DialogBox.ShowDialogTop("22", "T_3-10Post_22");

                    AfterThat();

                    Do.Props.RemoveProp(bubble);

                    // This branch is chosen while Initialize runs, from the flag read at the top.
                    // Both paths set endDelay to 2.0, but without the flag the script also unlocks
                    // DirectDamageSpell2, shows the slide-in notice, records UnlockedBlunderbuss
                    // and waits for the notice to be dismissed first.
                    if (unlockedBlunderbuss)
                    {
                        Do.Time.RawDelay("endDelay", 2.0d);

                    }
                    else
                    {
                        Do.Profile.UnlockAbility("DirectDamageSpell2");
                        Do.PresentSlideInAbilityUnlockNotification("DirectDamageSpell2");

                        Profile.EnableState("UnlockedBlunderbuss");

                        If.SlidingUnlockWasDismissed();
                        Do.Time.RawDelay("endDelay", 2.0d);
                    }
                    

                    // Both branches set endDelay, so this last block always has a delay to wait on
                    // before closing the sandwich and ending the cinematic.
                    var delayExpired = If.Time.RawDelayExpired(("endDelay"));
                    Do.TransitionSandwichClose();
                    AfterTime(endLevelTransitionTime);
                    Do.EndCinematic();
                }
                
            }
        }
    }
}
