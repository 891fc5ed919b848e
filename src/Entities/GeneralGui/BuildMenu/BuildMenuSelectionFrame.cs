using System;
using FlatRedBall;
using FlatRedBall.Localization;
using NewBaron.DataTypes;

namespace NewBaron.Entities.GeneralGui.BuildMenu
{
	public partial class BuildMenuSelectionFrame
	{
		/// <summary>
		/// A building has at most four rooms, one per slot of InGameData.SelectedUnitsAndAbilities.
		/// </summary>
		public const int MaximumNumberOfRooms = 4;

		private NewBaron.Screens.IGameScreen mGameScreen;
		private bool mShowEmptyRoomSprites;

		/// <summary>
		/// The building shown, set by ShowBuilding.
		/// </summary>
		public BuildingInfo BuildingInfo { get; private set; }

		/// <summary>
		/// Whether rooms left empty in the player's save show the empty-room marker.
		/// </summary>
		public bool ShowEmptyRoomSprites
		{
			get { return mShowEmptyRoomSprites; }
			set
			{
				mShowEmptyRoomSprites = value;
				if (value == false)
				{
					for (int i = 0; i < mEmptyRoomMarkerList.Count; i++)
					{
						mEmptyRoomMarkerList[i].Visible = false;
					}
				}
			}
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
		/// Shows the building of that name: its name and the units and abilities the player has
		/// placed in its rooms.
		/// </summary>
		public void ShowBuilding(string buildingName, NewBaron.Screens.IGameScreen gameScreen)
		{
			mGameScreen = gameScreen;
			BuildingInfo = GlobalContent.BuildingInfo[buildingName];
			BuildingNameDisplayText = LocalizationManager.Translate(BuildingInfo.DisplayName);
			UpdateIconsToPlayerSave();
		}

		/// <summary>
		/// Puts the player's choice for each room of the building into its frame, and marks the
		/// empty rooms if ShowEmptyRoomSprites is set.
		/// </summary>
		public void UpdateIconsToPlayerSave()
		{
			string[] roomContents = GlobalData.ProfileManager.PlayerSave.InGameData.SelectedUnitsAndAbilities[BuildingInfo.Name];
			for (int i = 0; i < mIconFrameList.Count; i++)
			{
				mIconFrameList[i].SetFrameState(i, roomContents);
				mEmptyRoomMarkerList[i].Visible = ShowEmptyRoomSprites && string.IsNullOrEmpty(roomContents[i]);
			}
		}

		/// <summary>
		/// Reads whether the player owns the building (unless a script has disabled the frame)
		/// and shows in the cost frame whether it can be built or given a room now.
		/// </summary>
		public void UpdateBuildableStateAndInfoText()
		{
			if (CurrentBuildMenuCategoryState != BuildMenuCategory.DisabledByScript)
			{
				if (mGameScreen.GetPlayerOwnedBuildingInstance(BuildingInfo.Name) != null)
				{
					CurrentBuildMenuCategoryState = BuildMenuCategory.Built;
				}
				else
				{
					CurrentBuildMenuCategoryState = BuildMenuCategory.NotBuilt;
				}
			}

			BuildableState buildableState;
			GetBuildableState(BuildingInfo.Name, mGameScreen, out buildableState);
			switch (buildableState)
			{
				case BuildableState.Available:
				case BuildableState.AvailableForUpgrade:
					CostFrameInstance.CurrentState = CostFrame.VariableState.Available;
					break;
				case BuildableState.NotEnoughMoney:
					CostFrameInstance.CurrentState = CostFrame.VariableState.CantAfford;
					break;
				case BuildableState.UnderConstruction:
					CostFrameInstance.CurrentState = CostFrame.VariableState.UnderConstruction;
					break;
				case BuildableState.FullyUpgraded:
					CostFrameInstance.CurrentState = CostFrame.VariableState.Completed;
					break;
				case BuildableState.Locked:
					CostFrameInstance.CurrentState = CostFrame.VariableState.Unavailable;
					break;
			}
		}

		/// <summary>
		/// The rooms the building has are shown owned, the others unavailable; with deselect,
		/// or when the rooms change, a selected room keeps its selection only in the matching
		/// selected look. The cost frame shows the price of the next construction or room.
		/// </summary>
		public void UpdateIconsToRoomsAndCost(bool deselect)
		{
			NewBaron.Entities.GameScreen.BuildingBase building = mGameScreen.GetPlayerOwnedBuildingInstance(BuildingInfo.Name);
			int numberOfRooms = 0;
			if (building != null)
			{
				numberOfRooms = building.NumberOfRooms;
			}

			for (int i = 0; i < mIconFrameList.Count; i++)
			{
				IconFrame iconFrame = mIconFrameList[i];
				bool isOwned = i < numberOfRooms;
				bool isSelected = !deselect &&
					(iconFrame.CurrentState == IconFrame.VariableState.SelectedOpaque ||
					iconFrame.CurrentState == IconFrame.VariableState.SelectedTransparent);

				if (isSelected)
				{
					iconFrame.CurrentState = isOwned ? IconFrame.VariableState.SelectedOpaque : IconFrame.VariableState.SelectedTransparent;
				}
				else
				{
					iconFrame.CurrentState = isOwned ? IconFrame.VariableState.Owned : IconFrame.VariableState.Unavailable;
				}
			}

			CostFrameInstance.CostTextDisplayText = GetCostToBuildOrAddRoom(BuildingInfo, building);
		}

		/// <summary>
		/// Takes the selection marker off every room.
		/// </summary>
		public void DeselectAllIcons()
		{
			for (int i = 0; i < mIconFrameList.Count; i++)
			{
				IconFrame iconFrame = mIconFrameList[i];
				if (iconFrame.CurrentState == IconFrame.VariableState.SelectedOpaque)
				{
					iconFrame.CurrentState = IconFrame.VariableState.Owned;
				}
				else if (iconFrame.CurrentState == IconFrame.VariableState.SelectedTransparent)
				{
					iconFrame.CurrentState = IconFrame.VariableState.Unavailable;
				}
			}
		}

		/// <summary>
		/// Quarter-pixel nudges so the frame is drawn on whole pixels on Android.
		/// </summary>
		public void PerformAndroidGameScreenAdjustments()
		{
			BackgroundSprite.RelativeX += .25f;
			BackgroundSprite.RelativeY += .25f;
			BuildingNameText.RelativeX += .25f;
			BottomText.RelativeX += .25f;
			for (int i = 0; i < mIconFrameList.Count; i++)
			{
				mIconFrameList[i].RelativeX += .25f;
				mIconFrameList[i].RelativeY += .25f;
			}
		}

		/// <summary>
		/// Whether the player can build the building, or add a room to it, now:
		/// Locked while a building it depends on is not complete; NotBuilt (Available) when it
		/// can be built; UnderConstruction while it is being built or given a room;
		/// FullyUpgraded at four rooms; AvailableForUpgrade when a room can be added;
		/// NotEnoughMoney when the gold does not reach the price (BaseCost to build, ExpansionCost
		/// for a room). The frame index and the shovel flag do not change the answer: rooms stop
		/// at four either way.
		/// </summary>
		public static void GetBuildableState(string buildingName, NewBaron.Screens.IGameScreen gameScreen, int index, bool allowUpgradesPastFourRooms, out BuildableState buildableState)
		{
			GetBuildableState(buildingName, gameScreen, out buildableState);
		}

		private static void GetBuildableState(string buildingName, NewBaron.Screens.IGameScreen gameScreen, out BuildableState buildableState)
		{
			BuildingInfo buildingInfo = GlobalContent.BuildingInfo[buildingName];
			NewBaron.Entities.GameScreen.BuildingBase building = gameScreen.GetPlayerOwnedBuildingInstance(buildingName);
			double money = GlobalData.ProfileManager.PlayerSave.InGameData.Money;

			if (building == null)
			{
				bool isLocked = false;
				foreach (string requiredBuilding in buildingInfo.DependsOn)
				{
					if (gameScreen.NumberOfPlayerOwnedInstances(requiredBuilding, true) == 0)
					{
						isLocked = true;
					}
				}

				if (isLocked)
				{
					buildableState = BuildableState.Locked;
				}
				else if (money < GetCostToBuildOrAddRoom(buildingInfo, building))
				{
					buildableState = BuildableState.NotEnoughMoney;
				}
				else
				{
					buildableState = BuildableState.NotBuilt;
				}
			}
			else if (building.IsUnderConstruction)
			{
				buildableState = BuildableState.UnderConstruction;
			}
			else if (building.NumberOfRooms >= MaximumNumberOfRooms)
			{
				buildableState = BuildableState.FullyUpgraded;
			}
			else if (money < GetCostToBuildOrAddRoom(buildingInfo, building))
			{
				buildableState = BuildableState.NotEnoughMoney;
			}
			else
			{
				buildableState = BuildableState.AvailableForUpgrade;
			}
		}

		/// <summary>
		/// The building's BaseCost while the player has none, its ExpansionCost for each further
		/// room.
		/// </summary>
		private static int GetCostToBuildOrAddRoom(BuildingInfo buildingInfo, NewBaron.Entities.GameScreen.BuildingBase building)
		{
			if (building == null)
			{
				return buildingInfo.BaseCost;
			}
			else
			{
				return buildingInfo.ExpansionCost;
			}
		}
	}
}
