using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using NewBaron.DataTypes;

namespace NewBaron.Entities.Title
{
    /// <summary>
    /// The rolling credits, shown from the title screen's Credits menu and at the end of the
    /// last level. The rows of credits.csv make the categories: a Title row starts one, and the
    /// Subtext row after it gives its names. Each time the credits are shown they roll up from
    /// below the view, and IsFinished turns true once the last category has left the top.
    /// </summary>
    public class CreditsEntity : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        /// <summary>
        /// The view is 480 units high and centred on the camera this entity is attached to; the
        /// roll starts just below it and ends just above it.
        /// </summary>
        const float RollStartY = -260f;
        const float RollEndY = 260f;

        /// <summary>
        /// Units per second the credits move up.
        /// </summary>
        const float RollSpeed = 40f;

        /// <summary>
        /// Space between the bottom of one category and the top of the next.
        /// </summary>
        const float CategorySpacing = 40f;

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        protected static List<NewBaron.DataTypes.CreditsInfo> Credits;

        protected bool mVisible = true;
        protected Layer LayerProvidedByContainer;

        private PositionedObjectList<CreditsCategory> CreditsCategoryList;
        private List<NewBaron.DataTypes.CreditsInfo> mTitleInfos = new List<NewBaron.DataTypes.CreditsInfo>();
        private List<NewBaron.DataTypes.CreditsInfo> mSubtextInfos = new List<NewBaron.DataTypes.CreditsInfo>();

        private float mDistanceRolled;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Properties

        /// <summary>
        /// True once the credits shown last have rolled off the top; showing them again starts a
        /// new roll.
        /// </summary>
        public bool IsFinished { get; private set; }

        /// <summary>
        /// Showing hidden credits starts the roll from the bottom again.
        /// </summary>
        public virtual bool Visible
        {
            get { return mVisible; }
            set
            {
                bool wasVisible = mVisible;
                mVisible = value;
                if (value && !wasVisible)
                {
                    RestartRoll();
                }
            }
        }

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }

        IVisible IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                return null;
            }
        }

        #endregion

        #region Methods

        public CreditsEntity(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        /// <summary>
        /// One category per Title row; a Subtext row belongs to the category before it.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            CreditsCategoryList = new PositionedObjectList<CreditsCategory>();
            CreditsCategoryList.Name = "CreditsCategoryList";
            foreach (var creditsInfo in Credits)
            {
                if (creditsInfo.TextType == CreditsTextType.Title)
                {
                    var category = new CreditsCategory(ContentManagerName, false);
                    category.Name = "CreditsCategory" + CreditsCategoryList.Count;
                    CreditsCategoryList.Add(category);
                    mTitleInfos.Add(creditsInfo);
                    mSubtextInfos.Add(null);
                }
                else
                {
                    mSubtextInfos[mSubtextInfos.Count - 1] = creditsInfo;
                }
            }

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            for (int i = 0; i < CreditsCategoryList.Count; i++)
            {
                CreditsCategoryList[i].AddToManagers(LayerProvidedByContainer);
            }
            AddToManagersBottomUp(layerToAddTo);
        }

        /// <summary>
        /// Rolls the credits while they are shown and not yet finished.
        /// </summary>
        public virtual void Activity()
        {
            for (int i = 0; i < CreditsCategoryList.Count; i++)
            {
                CreditsCategoryList[i].Activity();
            }
            if (Visible && !IsFinished)
            {
                mDistanceRolled += RollSpeed * TimeManager.SecondDifference;
                float lastBottom = PositionCategories();
                IsFinished = lastBottom > RollEndY;
            }
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            CreditsCategoryList.MakeOneWay();
            for (int i = CreditsCategoryList.Count - 1; i > -1; i--)
            {
                CreditsCategoryList[i].Destroy();
                CreditsCategoryList[i].Detach();
            }
            CreditsCategoryList.MakeTwoWay();
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            for (int i = 0; i < CreditsCategoryList.Count; i++)
            {
                var category = CreditsCategoryList[i];
                if (category.Parent == null)
                {
                    category.CopyAbsoluteToRelative();
                    category.AttachTo(this, false);
                }
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            for (int i = 0; i < CreditsCategoryList.Count; i++)
            {
                CreditsCategoryList[i].RemoveFromManagers();
            }
        }

        /// <summary>
        /// The categories' own reset shows placeholder text, so their credits are given to them
        /// again afterwards, and the roll starts over.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            for (int i = 0; i < CreditsCategoryList.Count; i++)
            {
                var category = CreditsCategoryList[i];
                if (callOnContainedElements)
                {
                    category.AssignCustomVariables(true);
                }
                category.TitleInfo = mTitleInfos[i];
                if (mSubtextInfos[i] != null)
                {
                    category.SubtextInfo = mSubtextInfos[i];
                }
            }
            RestartRoll();
        }

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            for (int i = 0; i < CreditsCategoryList.Count; i++)
            {
                CreditsCategoryList[i].ConvertToManuallyUpdated();
            }
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CreditsEntityStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                if (Credits == null)
                {
                    var temporaryCredits = new List<NewBaron.DataTypes.CreditsInfo>();
                    FlatRedBall.IO.Csv.CsvFileManager.CsvDeserializeList(typeof(NewBaron.DataTypes.CreditsInfo), "content/entities/title/creditsentity/credits.csv", temporaryCredits);
                    Credits = temporaryCredits;
                }
            }
            CreditsCategory.LoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        private void RestartRoll()
        {
            mDistanceRolled = 0;
            IsFinished = false;
            PositionCategories();
        }

        /// <summary>
        /// Stacks the categories downward from the top of the roll, and returns where the last
        /// one ends.
        /// </summary>
        private float PositionCategories()
        {
            float top = RollStartY + mDistanceRolled;
            float bottom = top;
            for (int i = 0; i < CreditsCategoryList.Count; i++)
            {
                var category = CreditsCategoryList[i];
                category.RelativeY = top;
                bottom = top - category.Height;
                top = bottom - CategorySpacing;
            }
            return bottom;
        }

        #endregion
    }
}
