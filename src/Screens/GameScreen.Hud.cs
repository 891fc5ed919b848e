using System.Collections.Generic;
using FlatRedBall;
using NewBaron.DataTypes;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Factories;
using NewBaron.Screens.ScreenInterfaces;

namespace NewBaron.Screens
{
    public partial class GameScreen
    {
        #region Properties

        /// <summary>
        /// The ids of the dialogs dismissed so far, which the scripts' DismissedDialog decisions
        /// check.
        /// </summary>
        public List<string> DismissedDialogIds { get; private set; }

        /// <summary>
        /// Whether the HUD strip offers the units of the player's buildings; scripts turn it off
        /// and on.
        /// </summary>
        public bool CanBuildUnits
        {
            get { return mCanBuildUnits; }
            set
            {
                mCanBuildUnits = value;
                mShouldUpdateIcons = true;
            }
        }

        /// <summary>
        /// Whether the HUD strip offers the abilities of the player's buildings; scripts turn it
        /// off and on.
        /// </summary>
        public bool CanCastAbilities
        {
            get { return mCanCastAbilities; }
            set
            {
                mCanCastAbilities = value;
                mShouldUpdateIcons = true;
            }
        }

        /// <summary>
        /// A dialog the player dismisses by clicking is up; the build and pause buttons wait for
        /// it. A persistent dialog, which only a script takes down, does not count.
        /// </summary>
        public bool IsDismissableDialogVisible
        {
            get
            {
                return DialogBoxInstance.Visible && !DialogBoxInstance.IsPersistent;
            }
        }

        #endregion

        #region Initialize / Activity / Destroy

        private void InitializeHud()
        {
            DismissedDialogIds = new List<string>();
            DialogBoxInstance.Dismiss += IDialogBoxExtensionMethods.OnDialogDismissed;

            PlayerStatHudInstance.ContainingScreen = this;

            UnitAndAbilityIconStrip.GameScreen = this;
            UnitAndAbilityIconStrip.SetEvents(OnIconButtonClick);

            mCanBuildUnits = true;
            mCanCastAbilities = true;

            InitializeBuildingHud();

            mShouldUpdateIcons = true;
        }

        /// <summary>
        /// Runs every frame, paused or not: refreshes the icon strip when the buildings or the
        /// script's permissions have changed, takes the selected look off ability buttons once no
        /// ability is selected, and keeps the upgrade button in step with the gold.
        /// </summary>
        private void HudActivity()
        {
            if (mShouldUpdateIcons)
            {
                mShouldUpdateIcons = false;
                UpdateCreepIcons();
            }

            if (string.IsNullOrEmpty(mSelectedAbility))
            {
                UnitAndAbilityIconStrip.DeselectAllAbilities();
            }

            var inGameData = GlobalData.InGameData;
            PlayerStatHudInstance.UpgradeLevel = inGameData.UpgradeLevel;
            PlayerStatHudInstance.UpgradeCost = (int)inGameData.NextUpgradeCost;
            PlayerStatHudInstance.UpgradeEnabled = inGameData.Money >= inGameData.NextUpgradeCost &&
                !PlayerStatHudInstance.IsUpgradeInCooldown;
        }

        private void HudDestroy()
        {
            DialogBoxInstance.Dismiss -= IDialogBoxExtensionMethods.OnDialogDismissed;
        }

        #endregion

        #region Icon strip

        /// <summary>
        /// Offers in the HUD strip the units and abilities the player has put in the rooms of
        /// his buildings, once the building stands and has as many rooms as the unit or ability
        /// needs.
        /// </summary>
        public void UpdateCreepIcons()
        {
            var inGameData = GlobalData.InGameData;
            var spawnedTypeList = new List<string>();

            foreach (string buildingType in BuildingInfo.BuildingOrder)
            {
                BuildingBase building = GetPlayerOwnedBuildingInstance(buildingType);

                if (building != null && building.ConstructionState != ConstructionState.UnderInitialConstruction &&
                    inGameData.SelectedUnitsAndAbilities.ContainsKey(buildingType))
                {
                    foreach (string dataKey in inGameData.SelectedUnitsAndAbilities[buildingType])
                    {
                        if (!string.IsNullOrEmpty(dataKey) && !spawnedTypeList.Contains(dataKey) &&
                            building.NumberOfRooms >= inGameData.GetNumberOfRoomsRequiredFor(dataKey))
                        {
                            spawnedTypeList.Add(dataKey);
                        }
                    }
                }
            }

            UnitAndAbilityIconStrip.SetCreepAndAbilityButtons(spawnedTypeList);
        }

        /// <summary>
        /// A unit button summons the unit when the player has the gold and its cooldown has run
        /// out. An ability button selects the ability (a tap on the battlefield then casts it) or,
        /// when it is already selected, deselects it.
        /// </summary>
        private void OnIconButtonClick(IconFrame iconFrame)
        {
            var inGameData = GlobalData.InGameData;
            string dataKey = iconFrame.DataKey;

            if (iconFrame.ButtonActionType == ButtonActionType.CreateUnit)
            {
                int cost = GetUnitCost(dataKey);

                if (inGameData.Money >= cost && iconFrame.GetCooldownTimeLeft() <= 0)
                {
                    inGameData.Money -= cost;
                    inGameData.SetCooldown(dataKey, GetUnitCooldown(dataKey));

                    SpawnCreep(dataKey, Direction.Right, ActionSource.PlayerInitiated);

                    if (BuildCreepClickEvent != null)
                    {
                        BuildCreepClickEvent(iconFrame.EnemyInfo, null);
                    }
                }
            }
            else if (iconFrame.ButtonActionType == ButtonActionType.PerformSpecial)
            {
                if (mSelectedAbility == dataKey)
                {
                    mSelectedAbility = null;
                    CurrentState = VariableState.SelectTargetDisplayOff;
                }
                else if (inGameData.Energy >= GetAbilityCost(dataKey) && iconFrame.GetCooldownTimeLeft() <= 0)
                {
                    UnitAndAbilityIconStrip.DeselectAllAbilities();

                    mSelectedAbility = dataKey;
                    iconFrame.CurrentState = IconFrame.VariableState.SelectedOpaque;

                    SelectTargetDisplayInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Select a target");
                    CurrentState = VariableState.SelectTargetDisplayOn;
                }
            }
        }

        /// <summary>
        /// Drops the ability the player has selected and takes the abilities out of the strip.
        /// </summary>
        public void DeslectAnyAbilityAndDisableAbilities()
        {
            mSelectedAbility = null;
            CurrentState = VariableState.SelectTargetDisplayOff;
            UnitAndAbilityIconStrip.DeselectAllAbilities();

            CanCastAbilities = false;
        }

        #endregion

        #region Rising icons

        /// <summary>
        /// Shows an icon (gold, energy, research...) rising from just above the object and fading
        /// away. The icon lives on the HUD layer, in pixels, so it is placed where the object
        /// shows on the screen.
        /// </summary>
        public IconWithNumber ShowRisingIcon(PositionedObject iconSpawnLocation, IconWithNumber.VariableState iconState)
        {
            var icon = IconWithNumberFactory.CreateNew(HudLayer);
            icon.CurrentState = iconState;

            var camera = Camera.Main;
            float pixelsPerUnit = HudLayer.LayerCameraSettings.OrthogonalHeight / camera.OrthogonalHeight;

            icon.AttachTo(camera, false);
            icon.RelativeX = (iconSpawnLocation.X - camera.X) * pixelsPerUnit;
            icon.RelativeY = (iconSpawnLocation.Y - camera.Y) * pixelsPerUnit + IconWithNumber.PixelsAboveUnitToShow;
            icon.RelativeZ = -40;
            icon.RelativeYVelocity = IconWithNumber.YVelocityOnEarn;
            icon.DeleteAfterTime = true;

            return icon;
        }

        #endregion
    }
}
