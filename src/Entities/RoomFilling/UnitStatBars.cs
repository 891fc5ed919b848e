using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using NewBaron.DataTypes;

namespace NewBaron.Entities.RoomFilling
{
	/// <summary>
	/// A unit's health, attack and speed as three bars, one above the other. Each bar is filled in
	/// proportion to the largest value of that stat among the playable units that are not bosses,
	/// so the strongest of them fills its bar. A unit that shoots shows the bow instead of the
	/// sword on its attack bar.
	/// </summary>
	public partial class UnitStatBars : PositionedObject, IDestroyable, IVisible
	{
		#region Fields

		public static string ContentManagerName { get; set; }

		protected bool mVisible = true;
		protected Layer LayerProvidedByContainer;

		private StatBar HealthBar;
		private StatBar AttackBar;
		private StatBar SpeedBar;

		private EnemyInfo mEnemyInfo;

		#endregion

		#region Properties

		/// <summary>
		/// The unit shown; null leaves the bars as they are.
		/// </summary>
		public EnemyInfo EnemyInfo
		{
			get
			{
				return mEnemyInfo;
			}
			set
			{
				mEnemyInfo = value;
				if (mEnemyInfo != null)
				{
					UpdateBarsToEnemyInfo();
				}
			}
		}

		public virtual bool Visible
		{
			get
			{
				return mVisible;
			}
			set
			{
				mVisible = value;
			}
		}

		public bool IgnoresParentVisibility { get; set; }

		public bool AbsoluteVisible
		{
			get
			{
				return Visible && (Parent == null || IgnoresParentVisibility || Parent is IVisible == false || (Parent as IVisible).AbsoluteVisible);
			}
		}

		IVisible IVisible.Parent
		{
			get
			{
				return Parent as IVisible;
			}
		}

		#endregion

		#region Constructors

		public UnitStatBars(string contentManagerName, bool addToManagers)
			: base()
		{
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			HealthBar = new StatBar(ContentManagerName, false);
			HealthBar.Name = "HealthBar";
			AttackBar = new StatBar(ContentManagerName, false);
			AttackBar.Name = "AttackBar";
			SpeedBar = new StatBar(ContentManagerName, false);
			SpeedBar.Name = "SpeedBar";

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		/// <summary>
		/// Unlike AddToManagers, this keeps the bars as they are.
		/// </summary>
		public virtual void ReAddToManagers(Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			HealthBar.ReAddToManagers(LayerProvidedByContainer);
			AttackBar.ReAddToManagers(LayerProvidedByContainer);
			SpeedBar.ReAddToManagers(LayerProvidedByContainer);
		}

		public virtual void AddToManagers(Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			HealthBar.AddToManagers(LayerProvidedByContainer);
			AttackBar.AddToManagers(LayerProvidedByContainer);
			SpeedBar.AddToManagers(LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			HealthBar.Activity();
			AttackBar.Activity();
			SpeedBar.Activity();
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);

			if (HealthBar != null)
			{
				HealthBar.Destroy();
				HealthBar.Detach();
			}
			if (AttackBar != null)
			{
				AttackBar.Destroy();
				AttackBar.Detach();
			}
			if (SpeedBar != null)
			{
				SpeedBar.Destroy();
				SpeedBar.Detach();
			}
		}

		public virtual void PostInitialize()
		{
			if (HealthBar.Parent == null)
			{
				HealthBar.CopyAbsoluteToRelative();
				HealthBar.AttachTo(this, false);
			}
			if (AttackBar.Parent == null)
			{
				AttackBar.CopyAbsoluteToRelative();
				AttackBar.AttachTo(this, false);
			}
			if (SpeedBar.Parent == null)
			{
				SpeedBar.CopyAbsoluteToRelative();
				SpeedBar.AttachTo(this, false);
			}
		}

		public virtual void AddToManagersBottomUp(Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			SpriteManager.ConvertToManuallyUpdated(this);
			HealthBar.RemoveFromManagers();
			AttackBar.RemoveFromManagers();
			SpeedBar.RemoveFromManagers();
		}

		/// <summary>
		/// The bars are 20 units apart: health on top, attack, then speed.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				HealthBar.AssignCustomVariables(true);
				AttackBar.AssignCustomVariables(true);
				SpeedBar.AssignCustomVariables(true);
			}
			HealthBar.CurrentStatTypeState = StatBar.StatType.Health;
			HealthBar.RelativeX = 0f;
			HealthBar.RelativeY = 20f;
			AttackBar.CurrentStatTypeState = StatBar.StatType.Attack;
			AttackBar.RelativeX = 0f;
			AttackBar.RelativeY = 0f;
			SpeedBar.CurrentStatTypeState = StatBar.StatType.Speed;
			SpeedBar.RelativeX = 0f;
			SpeedBar.RelativeY = -20f;
			if (Parent == null)
			{
				X = 0f;
			}
			else
			{
				RelativeX = 0f;
			}
			if (Parent == null)
			{
				Y = 0f;
			}
			else
			{
				RelativeY = 0f;
			}
			Visible = true;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			HealthBar.ConvertToManuallyUpdated();
			AttackBar.ConvertToManuallyUpdated();
			SpeedBar.ConvertToManuallyUpdated();
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			StatBar.LoadStaticContent(contentManagerName);
		}

		public virtual void SetToIgnorePausing()
		{
			InstructionManager.IgnorePausingFor(this);
			HealthBar.SetToIgnorePausing();
			AttackBar.SetToIgnorePausing();
			SpeedBar.SetToIgnorePausing();
		}

		public virtual void MoveToLayer(Layer layerToMoveTo)
		{
			HealthBar.MoveToLayer(layerToMoveTo);
			AttackBar.MoveToLayer(layerToMoveTo);
			SpeedBar.MoveToLayer(layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}

		#endregion

		/// <summary>
		/// Moves the bars half a unit so that they land on whole pixels on Android screens. Each
		/// call shifts them again; AssignCustomVariables puts them back.
		/// </summary>
		public void AndroidRoomFillingAdjustments()
		{
			HealthBar.RelativeY += 0.5f;
			AttackBar.RelativeY += 0.5f;
			SpeedBar.RelativeY += 0.5f;
		}

		/// <summary>
		/// Each ratio is the unit's value over the largest among the units compared, for example
		/// 50 health against a largest 200 fills a quarter of the health bar.
		/// </summary>
		private void UpdateBarsToEnemyInfo()
		{
			float maxHealth = 0;
			float maxAttack = 0;
			float maxSpeed = 0;
			foreach (EnemyInfo other in GlobalContent.EnemyInfo.Values)
			{
				if (!other.IsNotPlayable && !other.IsBoss)
				{
					maxHealth = Math.Max(maxHealth, other.BaseMaxHP);
					maxAttack = Math.Max(maxAttack, other.BaseAttackDamage);
					maxSpeed = Math.Max(maxSpeed, other.BaseWalkSpeed);
				}
			}

			if (mEnemyInfo.ShootsMissile)
			{
				AttackBar.CurrentStatTypeState = StatBar.StatType.MissileAttack;
			}
			else
			{
				AttackBar.CurrentStatTypeState = StatBar.StatType.Attack;
			}

			HealthBar.Ratio = GetRatio(mEnemyInfo.BaseMaxHP, maxHealth);
			AttackBar.Ratio = GetRatio(mEnemyInfo.BaseAttackDamage, maxAttack);
			SpeedBar.Ratio = GetRatio(mEnemyInfo.BaseWalkSpeed, maxSpeed);
		}

		private static float GetRatio(float value, float maximum)
		{
			if (maximum <= 0)
			{
				return 0;
			}
			return Math.Min(1, value / maximum);
		}
	}
}
