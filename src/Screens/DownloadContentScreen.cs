/*
 * Screen that asks whether to download extra content and then fetches an encrypted file, decrypts
 * it to a zip in the documents folder and extracts it to the folder that `HasDownloadedContent`
 * checks. The OK handler starts one worker thread per attempt. That thread runs `StartDownload`,
 * then `UnzipFiles` only if the download succeeded. Every UI change from the worker, such as
 * percentage text, moving to `TitleScreen` or showing the retry dialog, is queued through
 * `InstructionManager.AddSafe` so it runs on the main thread. Cancel goes straight to
 * `TitleScreen`.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Screens;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using FlatRedBall.Instructions;
using FlatRedBall.Graphics;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Localization;

using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;

using FlatRedBall.Gui;
using FlatRedBall.IO;

using Strings = FlatRedBall.Localization.LocalizationManager;
using NewBaron.Entities.GeneralGui;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Localization;
using NewBaron.Entities.GeneralGui.Texts;
using System.Net;
using NewBaron.Encryption;
using System.IO;
using System.Diagnostics;
using System.IO.Compression;
using System.IO.IsolatedStorage;
using System.Threading;
namespace NewBaron.Screens
{
	public class DownloadContentScreen : Screen
	{
        #region Fields
        OkCancelWindow OkCancelWindowInstance;
        TextJupiterCrash DownloadPercentageDisplay;

        /// <summary>
        /// Public mirrors of the dialog's button clicks; the tunnel handlers forward to these after
        /// the screen's own handlers have run.
        /// </summary>
        public event FlatRedBall.Gui.WindowEvent OkCancelWindowInstanceOkButtonInstanceClick;
        public event FlatRedBall.Gui.WindowEvent OkCancelWindowInstanceCancelButtonInstanceClick;
        #endregion

        #region Non-XML Fields
        private bool ScrollingText = false;
        /// <summary>
        /// Guards against starting a second worker thread while one is running; the failure path
        /// resets it so OK can retry.
        /// </summary>
        bool hasTriedDownload = false;
        #endregion

        #region Properties
        /// <summary>
        /// Used to force a download, used mostly for testing
        /// </summary>
        public static bool ForceDownload
        {
            get;
            set;
        }

        /// <summary>
        /// True only when "baron.mp3" exists in the extraction folder and `ForceDownload` is off.
        /// For example, with the file present but `ForceDownload` set, it returns false, so the
        /// download path is taken again.
        /// </summary>
        public static bool HasDownloadedContent
        {
            get
            {
                string expectedMarkerFile = System.IO.Path.Combine(UnzippingDestinationFolder, "baron.mp3");
                return !ForceDownload &&  System.IO.File.Exists(expectedMarkerFile);
            }
        }
        #endregion

        /// <summary>
        /// Resolves to the user's documents folder (`MyDocuments`); the decrypted "BaronMusic.zip"
        /// is written here and read back by `UnzipFiles`.
        /// </summary>
        public static string DownloadFolder
        {
            get
            {
                const Environment.SpecialFolder downloadsFolder = Environment.SpecialFolder.MyDocuments;
				string tempPath = Environment.GetFolderPath (downloadsFolder);
				return tempPath;
            }
        }

        /// <summary>
        /// Documents folder plus "extracted/". `UnzipFiles` deletes and recreates it on each
        /// attempt, so anything else stored there is lost.
        /// </summary>
        public static string UnzippingDestinationFolder
        {
            get
            {
                const Environment.SpecialFolder specialFolder = Environment.SpecialFolder.MyDocuments;
                string toReturn = System.IO.Path.Combine(Environment.GetFolderPath(specialFolder), @"extracted/");
                return toReturn;
            }
        }

        public DownloadContentScreen() : base("DownloadContentScreen")
        {
        }

        /// <summary>
        /// Static content must load before the entities are constructed from the same content
        /// manager. `PostInitialize` then wires events and sets defaults before the base screen
        /// initializes.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            OkCancelWindowInstance = new OkCancelWindow(ContentManagerName, false);
            OkCancelWindowInstance.Name = "OkCancelWindowInstance";
            DownloadPercentageDisplay = new TextJupiterCrash(ContentManagerName, false);
            DownloadPercentageDisplay.Name = "DownloadPercentageDisplay";

            PostInitialize();
            base.Initialize(addToManagers);
            if (addToManagers)
            {
                AddToManagers();
            }
        }

        /// <summary>
        /// `AddToManagersBottomUp` runs after the entities are added, so `AssignCustomVariables`
        /// sets values on objects that are already managed; `CustomInitialize` runs last.
        /// </summary>
        public override void AddToManagers()
        {
            OkCancelWindowInstance.AddToManagers(mLayer);
            DownloadPercentageDisplay.AddToManagers(mLayer);
            base.AddToManagers();
            AddToManagersBottomUp();
            CustomInitialize();
        }

        /// <summary>
        /// Entity activity is skipped while paused, and the custom logic is skipped once the screen
        /// has been marked finished, for example after `MoveToScreen`.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
            if (!IsPaused)
            {
                OkCancelWindowInstance.Activity();
                DownloadPercentageDisplay.Activity();
            }

            base.Activity(firstTimeCalled);
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
        }

        public override void Destroy()
        {
            // The null checks let `Destroy` run even if `Initialize` never created the entities.
            if (OkCancelWindowInstance != null)
            {
                OkCancelWindowInstance.Destroy();
                OkCancelWindowInstance.Detach();
            }
            if (DownloadPercentageDisplay != null)
            {
                DownloadPercentageDisplay.Destroy();
                DownloadPercentageDisplay.Detach();
            }

            base.Destroy();
            CustomDestroy();
        }

        public virtual void PostInitialize()
        {
            // The flag is saved and restored around the setup, so setting `Visible` here cannot
            // register shapes with the `ShapeManager` before `AddToManagers` runs. The global
            // setting is left as it was found.
            bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
            ShapeManager.SuppressAddingOnVisibilityTrue = true;

            // Each button has two handlers, added in order: the screen's own reaction, then the
            // tunnel that raises the public event.
            OkCancelWindowInstance.OkButtonInstanceClick += OnOkCancelWindowInstanceOkButtonInstanceClick;
            OkCancelWindowInstance.OkButtonInstanceClick += OnOkCancelWindowInstanceOkButtonInstanceClickTunnel;
            OkCancelWindowInstance.CancelButtonInstanceClick += OnOkCancelWindowInstanceCancelButtonInstanceClick;
            OkCancelWindowInstance.CancelButtonInstanceClick += OnOkCancelWindowInstanceCancelButtonInstanceClickTunnel;

            OkCancelWindowInstance.Visible = true;
            OkCancelWindowInstance.MessageDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_AskIfShouldDownload");
            OkCancelWindowInstance.CurrentState = OkCancelWindow.VariableState.OKCancel;
            OkCancelWindowInstance.CurrentBackgroundStateState = OkCancelWindow.BackgroundState.Invisible;

            DownloadPercentageDisplay.Visible = false;
            // When the text is attached to a parent, its position is relative, so the offset goes
            // into `RelativeX` instead of `X`.
            if (DownloadPercentageDisplay.Parent == null)
            {
                DownloadPercentageDisplay.X = -100f;
            }
            else
            {
                DownloadPercentageDisplay.RelativeX = -100f;
            }
            DownloadPercentageDisplay.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Downloading: 0%");
            DownloadPercentageDisplay.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;

            ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp()
        {
            CameraSetup.ResetCamera(SpriteManager.Camera);
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            OkCancelWindowInstance.RemoveFromManagers();
            DownloadPercentageDisplay.RemoveFromManagers();
        }

        /// <summary>
        /// Reapplies the same defaults as `PostInitialize`, and additionally sets the text's
        /// `White` state. Passing true first lets the contained entities reset their own variables.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                OkCancelWindowInstance.AssignCustomVariables(true);
                DownloadPercentageDisplay.AssignCustomVariables(true);
            }

            OkCancelWindowInstance.Visible = true;
            OkCancelWindowInstance.MessageDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_AskIfShouldDownload");
            OkCancelWindowInstance.CurrentState = OkCancelWindow.VariableState.OKCancel;
            OkCancelWindowInstance.CurrentBackgroundStateState = OkCancelWindow.BackgroundState.Invisible;

            DownloadPercentageDisplay.CurrentState = TextJupiterCrash.VariableState.White;
            DownloadPercentageDisplay.Visible = false;
            if (DownloadPercentageDisplay.Parent == null)
            {
                DownloadPercentageDisplay.X = -100f;
            }
            else
            {
                DownloadPercentageDisplay.RelativeX = -100f;
            }
            DownloadPercentageDisplay.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Downloading: 0%");
            DownloadPercentageDisplay.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            OkCancelWindowInstance.ConvertToManuallyUpdated();
            DownloadPercentageDisplay.ConvertToManuallyUpdated();
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            // A null or empty name is rejected before any entity tries to load content with it.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }

            OkCancelWindow.LoadStaticContent(contentManagerName);
            TextJupiterCrash.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return null;
        }

        public static object GetFile(string memberName)
        {
            return null;
        }

        object GetMember(string memberName)
        {
            return null;
        }

        void OnOkCancelWindowInstanceOkButtonInstanceClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.OkCancelWindowInstanceOkButtonInstanceClick != null)
            {
                OkCancelWindowInstanceOkButtonInstanceClick(callingWindow);
            }
        }

        void OnOkCancelWindowInstanceCancelButtonInstanceClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.OkCancelWindowInstanceCancelButtonInstanceClick != null)
            {
                OkCancelWindowInstanceCancelButtonInstanceClick(callingWindow);
            }
        }

        void CustomInitialize()
		{

		}

		void CustomActivity(bool firstTimeCalled)
		{
			
		}

		void CustomDestroy()
		{
			
		}

		static void CustomLoadStaticContent(string contentManagerName)
		{
			
		}

        void OnOkCancelWindowInstanceOkButtonInstanceClick (FlatRedBall.Gui.IWindow callingWindow)
		{
            OkCancelWindowInstance.Visible = false;
            DownloadPercentageDisplay.Visible = true;

            // Repeated OK clicks while a download runs only toggle visibility and do not start
            // another thread.
            if (!hasTriedDownload)
            {
                hasTriedDownload = true;
                // download in a thread because this takes a long time and we don't want to block the UI
                ThreadStart work = ObtainMusic;

                Thread newThread = new Thread(work);
                newThread.Start();
            }
		}

        /// <summary>
        /// Runs on the worker thread. `wasSuccessful` is captured by the queued delegate, which
        /// reads its final value when the main thread executes it.
        /// </summary>
        void ObtainMusic()
        {
            bool wasSuccessful = this.StartDownload();

            if(wasSuccessful)
            {
                wasSuccessful = this.UnzipFiles();
            }

            // This runs on the download's thread, so the screen is changed on the main one.
            FlatRedBall.Instructions.InstructionManager.AddSafe(new FlatRedBall.Instructions.DelegateInstruction(() =>
            {
                if (wasSuccessful)
                {
                    this.MoveToScreen(typeof(TitleScreen));
                }
                else
                {
                    // The dialog asks whether to try again, so its OK starts another download.
                    hasTriedDownload = false;
                    this.OkCancelWindowInstance.MessageDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_DownloadFailed");
                    this.OkCancelWindowInstance.Visible = true;
                    this.DownloadPercentageDisplay.Visible = false;
                }
            }));
        }

        /// <summary>
        /// Any exception, whether network, allocation, decryption or file I/O, is caught and
        /// reported as false. `ObtainMusic` then skips unzipping and shows the retry dialog. The
        /// file is requested twice: once only to read its length, then again through `WebClient`
        /// for the body.
        /// </summary>
        bool StartDownload()
        {
            bool wasSuccessful = true;
            try
            {
                this.UpdateStatus(FlatRedBall.Localization.LocalizationManager.Translate("T_StartingDownload"));

                string url = "http://downloads.example/media/encrypted.enc";
                string filePath = System.IO.Path.Combine(DownloadFolder, "BaronMusic.zip");

                Uri givenUrl = new Uri(url);
                // If the server reports no length, `ContentLength` is -1. Allocating the buffer
                // then throws, and the catch turns this into a failed download.
                var request = (HttpWebRequest)System.Net.HttpWebRequest.Create(givenUrl);
                var resp = (System.Net.HttpWebResponse)request.GetResponse();
                // Read before Close, as a closed response throws on .NET.
                long expectedListSize = resp.ContentLength;
                resp.Close();

                using (var webClient = new WebClient())
                {
                    using (var webStream = webClient.OpenRead(new Uri(url)))
                    {
                        // `FileMode.Create` truncates any zip left from an earlier attempt before
                        // the decrypted bytes are written.
                        using (var fileStream = System.IO.File.Open(filePath, FileMode.Create))
                        {
                            EncryptionManager em = new EncryptionManager();
                            // A network stream has no Length, so the buffer takes the response's.
                            var cntBytes = new byte[expectedListSize];
                            // A `MemoryStream` over a fixed array cannot grow, so a body longer
                            // than the reported length throws while copying. The whole encrypted
                            // file is held in memory; for example, 50,000,000 reported bytes means
                            // a 50,000,000-byte array.
                            var compressedStream = new MemoryStream(cntBytes);

                            this.ReadAllBytes(webStream, compressedStream, new byte[1024 * 16]);

                            // The copy leaves the position at the end, so it is rewound or
                            // decryption would read nothing.
                            compressedStream.Position = 0;
                            // Decryption reports progress strings, which go through `UpdateStatus`
                            // so they reach the main thread.
                            em.DecryptFromStreamToStream(compressedStream, fileStream, (status)=> this.UpdateStatus(status));
                        }
                    }


                }
            }
            catch(Exception)
            {
                wasSuccessful = false;
            }

            return wasSuccessful;

        }

        /// <summary>
        /// Safe to call from the worker thread: the text change is queued and applied on the main
        /// thread. Several calls per frame are applied in queue order, so the last one wins.
        /// </summary>
        void UpdateStatus(string status)
        {
            FlatRedBall.Instructions.InstructionManager.AddSafe(new FlatRedBall.Instructions.DelegateInstruction(() =>
            {
                this.DownloadPercentageDisplay.DisplayText = status;
            }));
        }

        bool UnzipFiles()
        {
            bool wasSuccessful = true;

            try
            {
                this.UpdateStatus("Almost done...");

                string filePath = System.IO.Path.Combine(DownloadFolder, "BaronMusic.zip");
                // `ZipFile.ExtractToDirectory` throws when a target file already exists, so the
                // previous extraction is removed first.
                if (System.IO.Directory.Exists(UnzippingDestinationFolder))
                {
                    System.IO.Directory.Delete(UnzippingDestinationFolder, true);
                }

                // The marker file checked by `HasDownloadedContent` exists only if the archive
                // puts "baron.mp3" at its root.
                System.IO.Compression.ZipFile.ExtractToDirectory(filePath, UnzippingDestinationFolder);
                this.UpdateStatus("Finished!");

                var directories = Directory.GetFiles(UnzippingDestinationFolder);
            }
            catch(Exception)
            {

                wasSuccessful = false;
            }

            return wasSuccessful;
        }



        /// <summary>
        /// Copies in chunks of the given buffer size, here 16 KB, and posts progress after each
        /// chunk. It returns the byte count, which `StartDownload` ignores.
        /// </summary>
        int ReadAllBytes(Stream webStream, Stream fileStream, byte[] byteBuffer)
        {
            var dtStart = System.DateTime.Now;
            // The destination is sized to the response's length; the network stream has none.
            long totalExpectedLength = fileStream.Length;
            int totalBytes = 0;
            int count;
            while ((count = webStream.Read(byteBuffer, 0, byteBuffer.Length)) > 0)
            {
                fileStream.Write(byteBuffer, 0, count);
                totalBytes += count;

                // For example, 4,194,304 bytes read out of 8,388,608 expected gives 50.0 percent.
                double totalPercentageComplete = ((double)totalBytes) / ((double)totalExpectedLength) * 100.0;

                // The percentage is passed as an argument to the localized "T_DownloadPercentage"
                // template. The "##.0" format keeps one decimal.
                string displayString = FlatRedBall.Localization.LocalizationManager.Translate("T_DownloadPercentage", totalPercentageComplete.ToString("##.0"));

                string bytesDownloadedString = null;

                // 1,048,576 bytes per megabyte, so 4,194,304 bytes shows "4.0mb". With "#.0",
                // values under one drop the leading zero; 524,288 bytes shows ".5mb".
                bytesDownloadedString = (totalBytes / 1.048576E6f).ToString("#.0") + "mb";


                // The newline is added only when the translation produced text, so the size does
                // not start with a blank line.
                if(!string.IsNullOrEmpty(displayString))
                {
                    displayString += "\n";
                }
                displayString += bytesDownloadedString;

                this.UpdateStatus(displayString);

            }

            return totalBytes;
        }


        /// <summary>
        /// Leaves without downloading; `TitleScreen` is the same destination as a successful
        /// download.
        /// </summary>
        void OnOkCancelWindowInstanceCancelButtonInstanceClick (FlatRedBall.Gui.IWindow callingWindow)
		{
            this.MoveToScreen(typeof(TitleScreen));
		}

	}
}
