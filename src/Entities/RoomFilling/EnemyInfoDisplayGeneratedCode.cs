/*
 * Builds and lays out an information panel that shows either an enemy's portrait, name and stat
 * bars or an ability's portrait, name, energy cost and cooldown, and switches between the two
 * through a two-value state. Assigning EnemyInfo or AbilityInfo raises before/after events, and
 * the after handlers wired in PostInitialize copy the data to the child entities and pick the
 * state. Construction creates the children detached, PostInitialize attaches and positions them,
 * and AddToManagers registers everything on a layer and then reapplies the default values through
 * AssignCustomVariables. Static content comes from the global content manager, whatever manager
 * name a caller passes.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities;
using NewBaron.DataTypes;
using Color = Microsoft.Xna.Framework.Color;

namespace NewBaron.Entities.RoomFilling
{
	/// <summary>
	/// A positioned object that owns six child entities and one sprite; every lifecycle call (add,
	/// remove, activity, destroy, layer move, pause handling) is forwarded to each of them in the
	/// same order.
	/// </summary>
	public class EnemyInfoDisplay : PositionedObject, IDestroyable
	{
		
        /// <summary>
        /// Held as an int so an undefined value can be stored; CurrentState maps it back and
        /// reports Unknown for values outside the enum. It starts at 0, which is Uninitialized.
        /// </summary>
        protected int mCurrentState;
        /// <summary>
        /// Shared by every instance; assigned from GlobalContent.masterUI the first time
        /// LoadStaticContent runs for a manager name and used as the DescriptionSprite texture.
        /// </summary>
        protected static Texture2D masterUI;
        private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta SelectedItemNameText;
        private UnitStatBars UnitStatBarsInstance;
        private EncyclopediaButton EncyclopediaButtonInstance;
        private FullPortrait FullPortraitInstance;
        private FlatRedBall.Sprite DescriptionSprite;
        private NewBaron.Entities.GameScreen.Hud.IconWithNumber EnergyCostIcon;
        private NewBaron.Entities.GameScreen.Hud.IconWithNumber TimeIcon;
        /// <summary>
        /// Layer recorded by AddToManagers, ReAddToManagers and MoveToLayer; MoveToLayer needs the
        /// old value to take the sprite off its previous layer.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
        protected bool mIsPaused;

	/// <summary>
	/// Enabling or disabling the panel only affects the encyclopedia button; the other children are
	/// not touched.
	/// </summary>
	public bool Enabled
	{
        get { return this.EncyclopediaButtonInstance.Enabled; }
        set { EncyclopediaButtonInstance.Enabled = value; }
	}
	private void CustomInitialize()
	{
	}
	private void CustomActivity()
	{
	}
	private void CustomDestroy()
	{
	}
    private static void CustomLoadStaticContent(string contentManagerName)
    {
    }

    /// <summary>
    /// Adds fixed offsets to the relative positions, so each call moves the children again. A later
    /// AssignCustomVariables resets these positions to their defaults and undoes the shift.
    /// </summary>
    public void AndroidRoomFillingAdjustments()
    {
        UnitStatBarsInstance.RelativeX += 0.5f;
        UnitStatBarsInstance.AndroidRoomFillingAdjustments();
        FullPortraitInstance.RelativeY += 0.5f;

        DescriptionSprite.RelativeY += 0.5f;

        EnergyCostIcon.RelativeY += 0.25f;
        EnergyCostIcon.RelativeX += 0.25f;
        TimeIcon.RelativeY += 0.25f;
        TimeIcon.RelativeX += 0.25f;
    }

    /// <summary>
    /// Runs after every EnemyInfo assignment. The portrait and stat bars get the new value first,
    /// null included, and only then is visibility decided.
    /// </summary>
    private void OnAfterEnemyInfoSet(object sender, EventArgs e)
    {
        this.FullPortraitInstance.EnemyInfo = this.EnemyInfo;
        UnitStatBarsInstance.EnemyInfo = this.EnemyInfo;
        // A non-null enemy switches to CreepBars, which shows the bars and hides both icons, and
        // shows the translated display name.
        if (this.EnemyInfo != null)
        {
            this.CurrentState = VariableState.CreepBars;
            this.SelectedItemNameTextDisplayText = FlatRedBall.Localization.LocalizationManager.Translate(this.EnemyInfo.DisplayName);
            UnitStatBarsInstance.Visible = true;
        }
        else
        {
            // A null enemy clears the name and hides the bars but leaves the current state and the
            // icon visibility as they were.
            this.SelectedItemNameTextDisplayText = null;
            UnitStatBarsInstance.Visible = false;
        }
    }
    /// <summary>
    /// Runs after every AbilityInfo assignment; assigning null changes nothing on screen.
    /// </summary>
    private void OnAfterAbilityInfoSet(object sender, EventArgs e)
    {
        if (this.AbilityInfo != null)
        {
            this.CurrentState = VariableState.AbilityStats;
            UnitStatBarsInstance.Visible = false;
            this.SelectedItemNameTextDisplayText = FlatRedBall.Localization.LocalizationManager.Translate(this.AbilityInfo.DisplayName);
            this.FullPortraitInstance.AbilityInfo = this.AbilityInfo;
            // Cooldown is rounded to whole seconds before formatting, so a cooldown of 90.4
            // becomes 90 and shows as "1:30".
            this.EnergyCostIconText = this.AbilityInfo.EnergyCost;
            this.TimeIconText = FlatRedBall.Math.MathFunctions.RoundToInt(this.AbilityInfo.Cooldown);
        }
    }
    /// <summary>
    /// Subscribed to the encyclopedia button's Click; it does nothing, and callers are reached
    /// through ButtonClick via OnButtonClickTunnel.
    /// </summary>
    private void OnButtonClick(FlatRedBall.Gui.IWindow callingWindow)
    {
        
    }
    /// <summary>
    /// Static and overwritten by every constructor, LoadStaticContent and PreloadStateContent,
    /// always with the global content manager's name.
    /// </summary>
    public static string ContentManagerName { get; set; }
    public EnemyInfoDisplay.VariableState CurrentState
	{
		get
		{
			// Any stored integer that is not a defined VariableState, for example one set through
			// a cast, reads back as Unknown.
			if (System.Enum.IsDefined(typeof(EnemyInfoDisplay.VariableState), mCurrentState))
				return (EnemyInfoDisplay.VariableState)mCurrentState;
			else
				return EnemyInfoDisplay.VariableState.Unknown;
		}
		set
		{
			// The raw value is stored before the switch, so states with no case (Uninitialized,
			// Unknown) are recorded but leave every visibility flag as it was.
			mCurrentState = (int)value;
			switch(CurrentState)
			{
				case  EnemyInfoDisplay.VariableState.CreepBars:
                    UnitStatBarsInstanceVisible = true;
                    TimeIconVisible = false;
                    EnergyCostIconVisible = false;
					break;
				case  EnemyInfoDisplay.VariableState.AbilityStats:
                    UnitStatBarsInstanceVisible = false;
                    TimeIconVisible = true;
                    EnergyCostIconVisible = true;
					break;
			}
		}
	}

    /// <summary>
    /// Field initializers run before the constructor body, so GlobalContent must already contain
    /// this entry when an instance is created. Setting the field here does not raise the EnemyInfo
    /// events.
    /// </summary>
    private NewBaron.DataTypes.EnemyInfo mEnemyInfo = GlobalContent.EnemyInfo["BombGuyWhite"];

    public event EventHandler BeforeEnemyInfoSet;
    public event EventHandler AfterEnemyInfoSet;
    public NewBaron.DataTypes.EnemyInfo EnemyInfo
    {
        get { return mEnemyInfo; }
        // Raises BeforeEnemyInfoSet while the old value is still readable and AfterEnemyInfoSet
        // once the new one is stored; both pass null EventArgs, so handlers must not read e. The
        // events fire even when the same value is assigned again.
        set 
        {
            if (BeforeEnemyInfoSet != null)
            {
                BeforeEnemyInfoSet(this, null);
            }
            this.mEnemyInfo = value;
            if (AfterEnemyInfoSet != null)
            {
                AfterEnemyInfoSet(this, null);
            }
        }
    }

    public string SelectedItemNameTextDisplayText
    {
        get { return this.SelectedItemNameText.DisplayText; }
        set { this.SelectedItemNameText.DisplayText = value; }
    }

    public bool UnitStatBarsInstanceVisible
    {
        get { return this.UnitStatBarsInstance.Visible; }
        set { this.UnitStatBarsInstance.Visible = value; }
    }

    public bool TimeIconVisible
    {
        get { return this.TimeIcon.Visible; }
        set { this.TimeIcon.Visible = value; }
    }

    public bool EnergyCostIconVisible
    {
        get { return this.EnergyCostIcon.Visible; }
        set { this.EnergyCostIcon.Visible = value; }
    }

    /// <summary>
    /// The setter writes the value as a decimal string, and the getter parses the icon's current
    /// text with int.Parse, so reading it throws if that text was set elsewhere to something that
    /// is not an integer.
    /// </summary>
    public int EnergyCostIconText
    {
        get { return int.Parse(this.EnergyCostIcon.Text); }
        set { this.EnergyCostIcon.Text = value.ToString(); }
    }

    public int TimeIconText
    {
        get { throw new Exception(); }
        // Formats seconds as minutes and zero-padded seconds: 125 gives 125/60 = 2 and 125%60 = 5,
        // shown as "2:05"; 0 gives "0:00".
        set
        {
            this.TimeIcon.Text = string.Format("{0}:{1}", (value / 60).ToString("D1"), (value % 60).ToString("D2"));
        }
    }

    public NewBaron.DataTypes.AbilityInfo AbilityInfo
    {
        get { return mAbilityInfo; }
        // Same before/after pattern as EnemyInfo: both events pass null EventArgs and fire on
        // every assignment, including a repeated value.
        set
        {
            if (BeforeAbilityInfoSet != null)
            {
                BeforeAbilityInfoSet(this, null);
            }
            this.mAbilityInfo = value;
            if (AfterAbilityInfoSet != null)
            {
                AfterAbilityInfoSet(this, null);
            }
        }
    }

    public event EventHandler BeforeAbilityInfoSet;
    public event EventHandler AfterAbilityInfoSet;

    private NewBaron.DataTypes.AbilityInfo mAbilityInfo;

	/// <summary>
	/// Reads the current screen's content manager name, so a screen must be active; the name is
	/// ignored in any case, because the main constructor switches to the global manager.
	/// </summary>
	public EnemyInfoDisplay () : 
			this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
	{
	}
    public EnemyInfoDisplay(string contentManagerName) : 
			this(contentManagerName, true)
	{
	}
	/// <summary>
	/// The contentManagerName argument is not used; all child entities and static content use the
	/// global content manager.
	/// </summary>
	public EnemyInfoDisplay (string contentManagerName, bool addToManagers) 
	{
		ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
		InitializeEntity(addToManagers);
	}
	/// <summary>
	/// Loads static content first so masterUI is set before PostInitialize assigns it as the sprite
	/// texture. Children are built with addToManagers false so this object can attach and register
	/// them itself.
	/// </summary>
	protected virtual void InitializeEntity (bool addToManagers) 
	{
		LoadStaticContent(ContentManagerName);
		
        SelectedItemNameText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
        SelectedItemNameText.Name = "SelectedItemNameText";
        UnitStatBarsInstance = new UnitStatBars(ContentManagerName, false);
        UnitStatBarsInstance.Name = "UnitStatBarsInstance";
        EncyclopediaButtonInstance = new EncyclopediaButton(ContentManagerName, false);
        EncyclopediaButtonInstance.Name = "EncyclopediaButtonInstance";
        FullPortraitInstance = new FullPortrait(ContentManagerName, false);
        FullPortraitInstance.Name = "FullPortraitInstance";
        DescriptionSprite = new FlatRedBall.Sprite();
        DescriptionSprite.Name = "DescriptionSprite";
        
        EnergyCostIcon = new NewBaron.Entities.GameScreen.Hud.IconWithNumber(ContentManagerName, false);
        EnergyCostIcon.Name = "EnergyCostIcon";
        TimeIcon = new NewBaron.Entities.GameScreen.Hud.IconWithNumber(ContentManagerName, false);
        TimeIcon.Name = "TimeIcon";
		
		
		// PostInitialize must run before AddToManagers because it subscribes the info handlers
		// that AssignCustomVariables triggers when it sets the default EnemyInfo.
		PostInitialize();
		if (addToManagers)
		{
			AddToManagers(null);
		}
	}
    /// <summary>
    /// Registers this object and its children on a layer again but, unlike AddToManagers, does not
    /// rerun AssignCustomVariables or CustomInitialize, so current values are kept.
    /// </summary>
    public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
	{
		LayerProvidedByContainer = layerToAddTo;
		FlatRedBall.SpriteManager.AddPositionedObject(this);

		SelectedItemNameText.ReAddToManagers(LayerProvidedByContainer);
		UnitStatBarsInstance.ReAddToManagers(LayerProvidedByContainer);
		EncyclopediaButtonInstance.ReAddToManagers(LayerProvidedByContainer);
		FullPortraitInstance.ReAddToManagers(LayerProvidedByContainer);
        FlatRedBall.SpriteManager.AddToLayer(DescriptionSprite, LayerProvidedByContainer);
		EnergyCostIcon.ReAddToManagers(LayerProvidedByContainer);
		TimeIcon.ReAddToManagers(LayerProvidedByContainer);
	}
    /// <summary>
    /// Children are registered on the same layer as this object; the default values are applied
    /// afterwards through AddToManagersBottomUp, and CustomInitialize runs last.
    /// </summary>
    public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
	{
		LayerProvidedByContainer = layerToAddTo;
		FlatRedBall.SpriteManager.AddPositionedObject(this);
		SelectedItemNameText.AddToManagers(LayerProvidedByContainer);
		UnitStatBarsInstance.AddToManagers(LayerProvidedByContainer);
		EncyclopediaButtonInstance.AddToManagers(LayerProvidedByContainer);
		FullPortraitInstance.AddToManagers(LayerProvidedByContainer);
        FlatRedBall.SpriteManager.AddToLayer(DescriptionSprite, LayerProvidedByContainer);
		EnergyCostIcon.AddToManagers(LayerProvidedByContainer);
		TimeIcon.AddToManagers(LayerProvidedByContainer);
		AddToManagersBottomUp(layerToAddTo);
        CustomInitialize();
	}
	/// <summary>
	/// Only the child entities get per-frame activity; DescriptionSprite is a plain sprite and is
	/// updated through SpriteManager.
	/// </summary>
	public virtual void Activity()
	{
		SelectedItemNameText.Activity();
		UnitStatBarsInstance.Activity();
		EncyclopediaButtonInstance.Activity();
		FullPortraitInstance.Activity();
		EnergyCostIcon.Activity();
		TimeIcon.Activity();
        CustomActivity();
	}
	
	/// <summary>
	/// Each child is destroyed and then detached from this object; the null checks let Destroy run
	/// on an instance whose InitializeEntity did not finish.
	/// </summary>
	public virtual void Destroy()
	{
		FlatRedBall.SpriteManager.RemovePositionedObject(this);
		
		if (SelectedItemNameText != null)
		{
            SelectedItemNameText.Destroy();
            SelectedItemNameText.Detach();
		}
		if (UnitStatBarsInstance != null)
		{
			UnitStatBarsInstance.Destroy();
			UnitStatBarsInstance.Detach();
		}
		if (EncyclopediaButtonInstance != null)
		{
			EncyclopediaButtonInstance.Destroy();
			EncyclopediaButtonInstance.Detach();
		}
		if (FullPortraitInstance != null)
		{
			FullPortraitInstance.Destroy();
			FullPortraitInstance.Detach();
		}
        if (DescriptionSprite != null)
        {
            FlatRedBall.SpriteManager.RemoveSprite(DescriptionSprite);
        }
		if (EnergyCostIcon != null)
		{
			EnergyCostIcon.Destroy();
			EnergyCostIcon.Detach();
		}
		if (TimeIcon != null)
		{
			TimeIcon.Destroy();
			TimeIcon.Detach();
		}

        CustomDestroy();
	}
    /// <summary>
    /// Turns on ShapeManager's suppress-on-visibility flag for the duration of the setup and
    /// restores the previous value at the end, so shapes made visible here are not added to the
    /// manager automatically.
    /// </summary>
    public virtual void PostInitialize ()
	{
        bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
        FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
        // These subscriptions are made once per instance; calling PostInitialize again would
        // subscribe the handlers a second time.
        this.AfterEnemyInfoSet += OnAfterEnemyInfoSet;
        this.AfterAbilityInfoSet += OnAfterAbilityInfoSet;
        this.EncyclopediaButtonInstance.Click += OnButtonClick;
        this.EncyclopediaButtonInstance.Click += OnButtonClickTunnel;
        // Unlike the other children, the name text is not attached to this object here, so these
        // branches set its absolute position unless something already gave it a parent.
        if (SelectedItemNameText.Parent == null)
        {
            SelectedItemNameText.X = -148f;
        }
        else
        {
            SelectedItemNameText.RelativeX = -148f;
        }
        if (SelectedItemNameText.Parent == null)
        {
            SelectedItemNameText.Y = -136f;
        }
        else
        {
            SelectedItemNameText.RelativeY = -136f;
        }
        if (SelectedItemNameText.Parent == null)
        {
            SelectedItemNameText.Z = 0.1f;
        }
        else
        {
            SelectedItemNameText.RelativeZ = 0.1f;
        }
        SelectedItemNameText.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.WhiteNoOutline;
        // CopyAbsoluteToRelative keeps the child's current placement as its offset before
        // attaching; the offset is then overwritten just below, and because the child now has a
        // parent, the Relative branch is taken.
        if (UnitStatBarsInstance.Parent == null)
        {
            UnitStatBarsInstance.CopyAbsoluteToRelative();
            UnitStatBarsInstance.AttachTo(this, false);
        }
        if (UnitStatBarsInstance.Parent == null)
        {
            UnitStatBarsInstance.X = -210f;
        }
        else
        {
            UnitStatBarsInstance.RelativeX = -210f;
        }
        if (UnitStatBarsInstance.Parent == null)
        {
            UnitStatBarsInstance.Y = -176f;
        }
        else
        {
            UnitStatBarsInstance.RelativeY = -176f;
        }
        if (UnitStatBarsInstance.Parent == null)
        {
            UnitStatBarsInstance.Z = 0.2f;
        }
        else
        {
            UnitStatBarsInstance.RelativeZ = 0.2f;
        }
        if (EncyclopediaButtonInstance.Parent == null)
        {
            EncyclopediaButtonInstance.CopyAbsoluteToRelative();
            EncyclopediaButtonInstance.AttachTo(this, false);
        }
        if (EncyclopediaButtonInstance.Parent == null)
        {
            EncyclopediaButtonInstance.X = -276f;
        }
        else
        {
            EncyclopediaButtonInstance.RelativeX = -276f;
        }
        if (EncyclopediaButtonInstance.Parent == null)
        {
            EncyclopediaButtonInstance.Y = -176f;
        }
        else
        {
            EncyclopediaButtonInstance.RelativeY = -176f;
        }
        EncyclopediaButtonInstance.CurrentState = NewBaron.Entities.RoomFilling.EncyclopediaButton.VariableState.Open;
        if (FullPortraitInstance.Parent == null)
        {
            FullPortraitInstance.CopyAbsoluteToRelative();
            FullPortraitInstance.AttachTo(this, false);
        }
        if (FullPortraitInstance.Parent == null)
        {
            FullPortraitInstance.X = -335f;
        }
        else
        {
            FullPortraitInstance.RelativeX = -335f;
        }
        if (FullPortraitInstance.Parent == null)
        {
            FullPortraitInstance.Y = -170f;
        }
        else
        {
            FullPortraitInstance.RelativeY = -170f;
        }
        if (FullPortraitInstance.Parent == null)
        {
            FullPortraitInstance.Z = 1f;
        }
        else
        {
            FullPortraitInstance.RelativeZ = 1f;
        }
        if (DescriptionSprite.Parent == null)
        {
            DescriptionSprite.CopyAbsoluteToRelative();
            DescriptionSprite.AttachTo(this, false);
        }
        // masterUI must already be loaded by LoadStaticContent, otherwise the sprite gets a null
        // texture.
        DescriptionSprite.Texture = masterUI;
        if (DescriptionSprite.Parent == null)
        {
            DescriptionSprite.X = 42f;
        }
        else
        {
            DescriptionSprite.RelativeX = 42f;
        }
        if (DescriptionSprite.Parent == null)
        {
            DescriptionSprite.Y = -180f;
        }
        else
        {
            DescriptionSprite.RelativeY = -180f;
        }
        if (DescriptionSprite.Parent == null)
        {
            DescriptionSprite.Z = 0f;
        }
        else
        {
            DescriptionSprite.RelativeZ = 0f;
        }
        // PixelSize 1 sizes the sprite from the texture region chosen by the four coordinates
        // below, at one world unit per texture pixel.
        DescriptionSprite.PixelSize = 1f;
        DescriptionSprite.LeftTextureCoordinate = 0.3574219f;
        DescriptionSprite.RightTextureCoordinate = 0.4536133f;
        DescriptionSprite.BottomTextureCoordinate = 0.08789063f;
        DescriptionSprite.TopTextureCoordinate = 0.05761719f;
        if (EnergyCostIcon.Parent == null)
        {
            EnergyCostIcon.CopyAbsoluteToRelative();
            EnergyCostIcon.AttachTo(this, false);
        }
        if (EnergyCostIcon.Parent == null)
        {
            EnergyCostIcon.X = -268f;
        }
        else
        {
            EnergyCostIcon.RelativeX = -268f;
        }
        if (EnergyCostIcon.Parent == null)
        {
            EnergyCostIcon.Y = -156f;
        }
        else
        {
            EnergyCostIcon.RelativeY = -156f;
        }
        if (EnergyCostIcon.Parent == null)
        {
            EnergyCostIcon.Z = 1f;
        }
        else
        {
            EnergyCostIcon.RelativeZ = 1f;
        }
        if (TimeIcon.Parent == null)
        {
            TimeIcon.CopyAbsoluteToRelative();
            TimeIcon.AttachTo(this, false);
        }
        if (TimeIcon.Parent == null)
        {
            TimeIcon.X = -268f;
        }
        else
        {
            TimeIcon.RelativeX = -268f;
        }
        if (TimeIcon.Parent == null)
        {
            TimeIcon.Y = -186f;
        }
        else
        {
            TimeIcon.RelativeY = -186f;
        }
        if (TimeIcon.Parent == null)
        {
            TimeIcon.Z = 1f;
        }
        else
        {
            TimeIcon.RelativeZ = 1f;
        }
        FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
	}
    /// <summary>
    /// Only reapplies the default values, without recursing into the children, which apply their
    /// own defaults when they are added.
    /// </summary>
    public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
	{
        AssignCustomVariables(false);
	}
    /// <summary>
    /// This object itself is switched to manual updating rather than removed, while the children
    /// and the sprite are taken out of the managers; RemoveSpriteOneWay drops the sprite from the
    /// managers without detaching it.
    /// </summary>
    public virtual void RemoveFromManagers ()
	{
		FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
		SelectedItemNameText.RemoveFromManagers();
		UnitStatBarsInstance.RemoveFromManagers();
		EncyclopediaButtonInstance.RemoveFromManagers();
		FullPortraitInstance.RemoveFromManagers();
        if (DescriptionSprite != null)
        {
            FlatRedBall.SpriteManager.RemoveSpriteOneWay(DescriptionSprite);
        }
		EnergyCostIcon.RemoveFromManagers();
		TimeIcon.RemoveFromManagers();
	}
	/// <summary>
	/// Resets layout, child states and displayed values to their defaults; with
	/// callOnContainedElements true, each child resets its own defaults first.
	/// </summary>
	public virtual void AssignCustomVariables(bool callOnContainedElements)
	{
		if (callOnContainedElements)
		{
			SelectedItemNameText.AssignCustomVariables(true);
			UnitStatBarsInstance.AssignCustomVariables(true);
			EncyclopediaButtonInstance.AssignCustomVariables(true);
			FullPortraitInstance.AssignCustomVariables(true);
			EnergyCostIcon.AssignCustomVariables(true);
			TimeIcon.AssignCustomVariables(true);
		}
        if (SelectedItemNameText.Parent == null)
        {
            SelectedItemNameText.X = -148f;
        }
        else
        {
            SelectedItemNameText.RelativeX = -148f;
        }
        if (SelectedItemNameText.Parent == null)
        {
            SelectedItemNameText.Y = -136f;
        }
        else
        {
            SelectedItemNameText.RelativeY = -136f;
        }
        if (SelectedItemNameText.Parent == null)
        {
            SelectedItemNameText.Z = 0.1f;
        }
        else
        {
            SelectedItemNameText.RelativeZ = 0.1f;
        }
        SelectedItemNameText.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.WhiteNoOutline;
        if (UnitStatBarsInstance.Parent == null)
        {
            UnitStatBarsInstance.X = -210f;
        }
        else
        {
            UnitStatBarsInstance.RelativeX = -210f;
        }
        if (UnitStatBarsInstance.Parent == null)
        {
            UnitStatBarsInstance.Y = -176f;
        }
        else
        {
            UnitStatBarsInstance.RelativeY = -176f;
        }
        if (UnitStatBarsInstance.Parent == null)
        {
            UnitStatBarsInstance.Z = 0.2f;
        }
        else
        {
            UnitStatBarsInstance.RelativeZ = 0.2f;
        }
        if (EncyclopediaButtonInstance.Parent == null)
        {
            EncyclopediaButtonInstance.X = -276f;
        }
        else
        {
            EncyclopediaButtonInstance.RelativeX = -276f;
        }
        if (EncyclopediaButtonInstance.Parent == null)
        {
            EncyclopediaButtonInstance.Y = -176f;
        }
        else
        {
            EncyclopediaButtonInstance.RelativeY = -176f;
        }
        EncyclopediaButtonInstance.CurrentState = NewBaron.Entities.RoomFilling.EncyclopediaButton.VariableState.Open;
        if (FullPortraitInstance.Parent == null)
        {
            FullPortraitInstance.X = -335f;
        }
        else
        {
            FullPortraitInstance.RelativeX = -335f;
        }
        if (FullPortraitInstance.Parent == null)
        {
            FullPortraitInstance.Y = -170f;
        }
        else
        {
            FullPortraitInstance.RelativeY = -170f;
        }
        if (FullPortraitInstance.Parent == null)
        {
            FullPortraitInstance.Z = 1f;
        }
        else
        {
            FullPortraitInstance.RelativeZ = 1f;
        }
        DescriptionSprite.Texture = masterUI;
        if (DescriptionSprite.Parent == null)
        {
            DescriptionSprite.X = 42f;
        }
        else
        {
            DescriptionSprite.RelativeX = 42f;
        }
        if (DescriptionSprite.Parent == null)
        {
            DescriptionSprite.Y = -180f;
        }
        else
        {
            DescriptionSprite.RelativeY = -180f;
        }
        if (DescriptionSprite.Parent == null)
        {
            DescriptionSprite.Z = 0f;
        }
        else
        {
            DescriptionSprite.RelativeZ = 0f;
        }
        DescriptionSprite.PixelSize = 1f;
        DescriptionSprite.LeftTextureCoordinate = 0.3574219f;
        DescriptionSprite.RightTextureCoordinate = 0.4536133f;
        DescriptionSprite.BottomTextureCoordinate = 0.08789063f;
        DescriptionSprite.TopTextureCoordinate = 0.05761719f;
        // The icon states set here are not changed by CurrentState, which only toggles the icons'
        // visibility.
        EnergyCostIcon.CurrentState = NewBaron.Entities.GameScreen.Hud.IconWithNumber.VariableState.EnergyWithBar;
        if (EnergyCostIcon.Parent == null)
        {
            EnergyCostIcon.X = -268f;
        }
        else
        {
            EnergyCostIcon.RelativeX = -268f;
        }
        if (EnergyCostIcon.Parent == null)
        {
            EnergyCostIcon.Y = -156f;
        }
        else
        {
            EnergyCostIcon.RelativeY = -156f;
        }
        if (EnergyCostIcon.Parent == null)
        {
            EnergyCostIcon.Z = 1f;
        }
        else
        {
            EnergyCostIcon.RelativeZ = 1f;
        }
        TimeIcon.CurrentState = NewBaron.Entities.GameScreen.Hud.IconWithNumber.VariableState.TimeWithBar;
        if (TimeIcon.Parent == null)
        {
            TimeIcon.X = -268f;
        }
        else
        {
            TimeIcon.RelativeX = -268f;
        }
        if (TimeIcon.Parent == null)
        {
            TimeIcon.Y = -186f;
        }
        else
        {
            TimeIcon.RelativeY = -186f;
        }
        if (TimeIcon.Parent == null)
        {
            TimeIcon.Z = 1f;
        }
        else
        {
            TimeIcon.RelativeZ = 1f;
        }
        // This placeholder name is shown only briefly, because setting EnemyInfo below runs
        // OnAfterEnemyInfoSet, which replaces the text with the enemy's translated name, or with
        // null if that entry is null.
        this.SelectedItemNameTextDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Text");
		if (this.Parent == null)
		{
			this.X = 0f;
		}
		else
		{
			this.RelativeX = 0f;
		}
		if (this.Parent == null)
		{
			this.Y = 0f;
		}
		else
		{
			this.RelativeY = 0f;
		}
        // Fires AfterEnemyInfoSet, which moves the panel into CreepBars and hands the enemy to the
        // portrait and stat bars; the lines after it then set the visibility explicitly and reset
        // both icon texts, the time icon to "0:00".
        this.EnemyInfo = GlobalContent.EnemyInfo["BombGuyWhite"];
        this.UnitStatBarsInstanceVisible = true;
        this.TimeIconVisible = false;
        this.EnergyCostIconVisible = false;
        this.EnergyCostIconText = 0;
        this.TimeIconText = 0;
	}
    /// <summary>
    /// Forces dependency updates first so world positions are current before automatic updating
    /// stops for this object and all its children.
    /// </summary>
    public virtual void ConvertToManuallyUpdated ()
	{
        this.ForceUpdateDependenciesDeep();
        FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
        SelectedItemNameText.ConvertToManuallyUpdated();
        UnitStatBarsInstance.ConvertToManuallyUpdated();
        EncyclopediaButtonInstance.ConvertToManuallyUpdated();
        FullPortraitInstance.ConvertToManuallyUpdated();
        FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.DescriptionSprite);
		EnergyCostIcon.ConvertToManuallyUpdated();
		TimeIcon.ConvertToManuallyUpdated();
	}
	/// <summary>
	/// The argument must be non-empty, but it is then replaced with the global content manager's
	/// name, so every caller shares one load.
	/// </summary>
	public static void LoadStaticContent (string contentManagerName)
	{
        if (string.IsNullOrEmpty(contentManagerName))
        {
            throw new ArgumentException("contentManagerName cannot be empty or null");
        }
		contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
		ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
		// Only the first call for a manager name registers it and copies masterUI; child content
		// loading below runs on every call.
		if (LoadedContentManagers.Contains(contentManagerName) == false)
		{
			LoadedContentManagers.Add(contentManagerName);
            lock (mLockObject)
            {
                // Because ContentManagerName was just set to the global manager, this condition is
                // false and no unload method is registered.
                if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                {
                    FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("EnemyInfoDisplayStaticUnload", UnloadStaticContent);
                    mRegisteredUnloads.Add(ContentManagerName);
                }
            }
            masterUI = GlobalContent.masterUI;
		}
		NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
		UnitStatBars.LoadStaticContent(contentManagerName);
		EncyclopediaButton.LoadStaticContent(contentManagerName);
		FullPortrait.LoadStaticContent(contentManagerName);
		NewBaron.Entities.GameScreen.Hud.IconWithNumber.LoadStaticContent(contentManagerName);
        CustomLoadStaticContent(contentManagerName);
	}
	public static void UnloadStaticContent () 
	{
	}
	/// <summary>
	/// Static and shared by all instances; it starts as Uninitialized and is only read or written
	/// through this property.
	/// </summary>
	public static VariableState LoadingState
	{
		get
		{
			return mLoadingState;
		}
		set
		{
			mLoadingState = value;
		}
	}
	/// <summary>
	/// Nothing is blended; an instruction scheduled for secondsToTake from now calls
	/// StopStateInterpolation, so with 0.5 the whole state switch happens half a second later. The
	/// instruction only runs while this object's Instructions are processed.
	/// </summary>
	public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
	{
		switch(stateToInterpolateTo)
		{
			case  VariableState.CreepBars:
			break;
			case  VariableState.AbilityStats:
			break;
		}
		var instruction = new FlatRedBall.Instructions.DelegateInstruction<EnemyInfoDisplay.VariableState>(StopStateInterpolation, stateToInterpolateTo);
		instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
		this.Instructions.Add(instruction);
		return instruction;
	}
	/// <summary>
	/// Applies the target state through the CurrentState setter, so the visibility changes happen
	/// in one step.
	/// </summary>
	public void StopStateInterpolation (VariableState stateToStop)
	{
		switch(stateToStop)
		{
			case  VariableState.CreepBars:
			break;
			case  VariableState.AbilityStats:
			break;
		}
		CurrentState = stateToStop;
	}
	
	/// <summary>
	/// All state values are visibility flags, so the result is a step: below 1 the first state's
	/// flags apply, at 1 or above the second's. For example 0.99 keeps the first state and 1.0
	/// applies the second. The state is written to mCurrentState directly, without going through
	/// the CurrentState setter.
	/// </summary>
	public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
	{
		switch(firstState)
		{
			case  VariableState.CreepBars:
				if (interpolationValue < 1)
				{
					UnitStatBarsInstanceVisible = true;
				}
				if (interpolationValue < 1)
				{
					TimeIconVisible = false;
				}
				if (interpolationValue < 1)
				{
					EnergyCostIconVisible = false;
				}
			break;
			case  VariableState.AbilityStats:
				if (interpolationValue < 1)
				{
					UnitStatBarsInstanceVisible = false;
				}
				if (interpolationValue < 1)
				{
					TimeIconVisible = true;
				}
				if (interpolationValue < 1)
				{
					EnergyCostIconVisible = true;
				}
			break;
		}
		switch(secondState)
		{
			case  VariableState.CreepBars:
				if (interpolationValue >= 1)
				{
					UnitStatBarsInstanceVisible = true;
				}
				if (interpolationValue >= 1)
				{
					TimeIconVisible = false;
				}
				if (interpolationValue >= 1)
				{
					EnergyCostIconVisible = false;
				}
			break;
			case  VariableState.AbilityStats:
				if (interpolationValue >= 1)
				{
					UnitStatBarsInstanceVisible = false;
				}
				if (interpolationValue >= 1)
				{
					TimeIconVisible = true;
				}
				if (interpolationValue >= 1)
				{
					EnergyCostIconVisible = true;
				}
			break;
		}
		if (interpolationValue < 1)
		{
			this.mCurrentState = (int)firstState;
		}
		else
		{
			this.mCurrentState = (int)secondState;
		}
	}
	/// <summary>
	/// Neither state has content to preload; only the static content manager name is reset.
	/// </summary>
	public static void PreloadStateContent (VariableState state, string contentManagerName)
	{
		ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
		switch(state)
		{
			case  VariableState.CreepBars:
			break;
			case  VariableState.AbilityStats:
			break;
		}
	}
	[System.Obsolete("Use GetFile instead")]
	public static object GetStaticMember(string memberName)
	{
		switch(memberName)
		{
			case  "masterUI":
				return masterUI;
		}
		return null;
	}
	/// <summary>
	/// Resolves a file by member name; "masterUI" is the only name recognised, and any other name,
	/// null included, returns null.
	/// </summary>
	public static object GetFile(string memberName)
	{
		switch(memberName)
		{
			case  "masterUI":
				return masterUI;
		}
		return null;
	}
	object GetMember(string memberName)
	{
		switch(memberName)
		{
			case  "masterUI":
				return masterUI;
		}
		return null;
	}
    /// <summary>
    /// Calls the base pause and also sets mIsPaused; the children are not paused here.
    /// </summary>
    public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
	{
		base.Pause(instructions);
		mIsPaused = true;
	}
	/// <summary>
	/// Marks this object, every child entity and the sprite so that instruction pausing skips them.
	/// </summary>
	public virtual void SetToIgnorePausing()
	{
		FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
		SelectedItemNameText.SetToIgnorePausing();
		UnitStatBarsInstance.SetToIgnorePausing();
		EncyclopediaButtonInstance.SetToIgnorePausing();
		FullPortraitInstance.SetToIgnorePausing();
		FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(DescriptionSprite);
		EnergyCostIcon.SetToIgnorePausing();
		TimeIcon.SetToIgnorePausing();
	}
	/// <summary>
	/// The sprite is removed from the previously recorded layer only when one was recorded, then
	/// added to the new one; LayerProvidedByContainer is updated last because the removal needs the
	/// old layer.
	/// </summary>
	public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
	{
		SelectedItemNameText.MoveToLayer(layerToMoveTo);
		UnitStatBarsInstance.MoveToLayer(layerToMoveTo);
		EncyclopediaButtonInstance.MoveToLayer(layerToMoveTo);
		FullPortraitInstance.MoveToLayer(layerToMoveTo);
        if (LayerProvidedByContainer != null)
        {
            LayerProvidedByContainer.Remove(DescriptionSprite);
        }
        FlatRedBall.SpriteManager.AddToLayer(DescriptionSprite, layerToMoveTo);
		EnergyCostIcon.MoveToLayer(layerToMoveTo);
		TimeIcon.MoveToLayer(layerToMoveTo);
		LayerProvidedByContainer = layerToMoveTo;
	}

    /// <summary>
    /// Raised with the calling window whenever the encyclopedia button is clicked, through
    /// OnButtonClickTunnel.
    /// </summary>
    public event FlatRedBall.Gui.WindowEvent ButtonClick;

    private void OnButtonClickTunnel(FlatRedBall.Gui.IWindow callingWindow)
    {
        if (ButtonClick != null)
        {
            ButtonClick(callingWindow);
        }
    }

    /// <summary>
    /// Guards mRegisteredUnloads; LoadedContentManagers is read and written outside this lock.
    /// </summary>
    private static object mLockObject = new object();
    private static List<string> mRegisteredUnloads = new List<string>();
    private static List<string> LoadedContentManagers = new List<string>();
    private static EnemyInfoDisplay.VariableState mLoadingState = VariableState.Uninitialized;
	/// <summary>
	/// Uninitialized and Unknown have no case in the CurrentState setter or the interpolation
	/// methods, so only CreepBars and AbilityStats change what is visible.
	/// </summary>
	public enum VariableState
	{
		Uninitialized,
		Unknown,
		CreepBars,
		AbilityStats
	}
}
}
