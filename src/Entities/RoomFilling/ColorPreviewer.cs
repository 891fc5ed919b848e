using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using NewBaron.DataTypes;

namespace NewBaron.Entities.RoomFilling
{
	/// <summary>
	/// The colour preview of the room-filling screen: one bar for each of the five creep colours
	/// (black, blue, white, green, red), one above the other, each with its colour's icon. The
	/// room-filling tutorials show and hide it.
	/// </summary>
	public partial class ColorPreviewer : PositionedObject, IDestroyable, IVisible
	{
		#region Fields

		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Distance between two bars.
		/// </summary>
		public float BarSpacing = 16;

		/// <summary>
		/// Half the width of a bar with its icon, for finding the bar under the cursor.
		/// </summary>
		public float BarHalfWidth = 90;

		protected bool mVisible = true;
		protected Layer LayerProvidedByContainer;

		private ColorPreviewBar BlackBar;
		private ColorPreviewBar BlueBar;
		private ColorPreviewBar WhiteBar;
		private ColorPreviewBar GreenBar;
		private ColorPreviewBar RedBar;

		#endregion

		#region Properties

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

		public ColorPreviewer(string contentManagerName, bool addToManagers)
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
			BlackBar = new ColorPreviewBar(ContentManagerName, false);
			BlackBar.Name = "BlackBar";
			BlueBar = new ColorPreviewBar(ContentManagerName, false);
			BlueBar.Name = "BlueBar";
			WhiteBar = new ColorPreviewBar(ContentManagerName, false);
			WhiteBar.Name = "WhiteBar";
			GreenBar = new ColorPreviewBar(ContentManagerName, false);
			GreenBar.Name = "GreenBar";
			RedBar = new ColorPreviewBar(ContentManagerName, false);
			RedBar.Name = "RedBar";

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
			BlackBar.AddToManagers(LayerProvidedByContainer);
			BlueBar.AddToManagers(LayerProvidedByContainer);
			WhiteBar.AddToManagers(LayerProvidedByContainer);
			GreenBar.AddToManagers(LayerProvidedByContainer);
			RedBar.AddToManagers(LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			BlackBar.Activity();
			BlueBar.Activity();
			WhiteBar.Activity();
			GreenBar.Activity();
			RedBar.Activity();
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);

			if (BlackBar != null)
			{
				BlackBar.Destroy();
				BlackBar.Detach();
			}
			if (BlueBar != null)
			{
				BlueBar.Destroy();
				BlueBar.Detach();
			}
			if (WhiteBar != null)
			{
				WhiteBar.Destroy();
				WhiteBar.Detach();
			}
			if (GreenBar != null)
			{
				GreenBar.Destroy();
				GreenBar.Detach();
			}
			if (RedBar != null)
			{
				RedBar.Destroy();
				RedBar.Detach();
			}
		}

		public virtual void PostInitialize()
		{
			AttachBar(BlackBar);
			AttachBar(BlueBar);
			AttachBar(WhiteBar);
			AttachBar(GreenBar);
			AttachBar(RedBar);
		}

		public virtual void AddToManagersBottomUp(Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				BlackBar.AssignCustomVariables(true);
				BlueBar.AssignCustomVariables(true);
				WhiteBar.AssignCustomVariables(true);
				GreenBar.AssignCustomVariables(true);
				RedBar.AssignCustomVariables(true);
			}
			SetBar(BlackBar, ColorPreviewBar.ColorCategory.Black, 0);
			SetBar(BlueBar, ColorPreviewBar.ColorCategory.Blue, 1);
			SetBar(WhiteBar, ColorPreviewBar.ColorCategory.White, 2);
			SetBar(GreenBar, ColorPreviewBar.ColorCategory.Green, 3);
			SetBar(RedBar, ColorPreviewBar.ColorCategory.Red, 4);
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

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			ColorPreviewBar.LoadStaticContent(contentManagerName);
		}

		#endregion

		/// <summary>
		/// Fills each bar to its colour's share of the given units: with two black units and one
		/// red, the black bar fills to two thirds and the red to one third. No units empties them.
		/// </summary>
		public void ShowColorsOf(IList<EnemyInfo> units)
		{
			foreach (ColorPreviewBar bar in new[] { BlackBar, BlueBar, WhiteBar, GreenBar, RedBar })
			{
				int count = 0;
				foreach (EnemyInfo unit in units)
				{
					if (unit.Color == bar.CurrentColorCategoryState.ToString())
					{
						count++;
					}
				}
				bar.Ratio = units.Count == 0 ? 0 : (float)count / units.Count;
			}
		}

		/// <summary>
		/// The colour of the bar the cursor is over, or Unknown when it is over none or the
		/// preview is hidden.
		/// </summary>
		public ColorPreviewBar.ColorCategory GetColorOver(Cursor cursor)
		{
			if (AbsoluteVisible && cursor.IsOn(LayerProvidedByContainer))
			{
				float cursorX = cursor.WorldXAt(0, LayerProvidedByContainer);
				float cursorY = cursor.WorldYAt(0, LayerProvidedByContainer);
				foreach (ColorPreviewBar bar in new[] { BlackBar, BlueBar, WhiteBar, GreenBar, RedBar })
				{
					if (Math.Abs(cursorX - bar.X) <= BarHalfWidth && Math.Abs(cursorY - bar.Y) <= BarSpacing / 2)
					{
						return bar.CurrentColorCategoryState;
					}
				}
			}
			return ColorPreviewBar.ColorCategory.Unknown;
		}

		private void AttachBar(ColorPreviewBar bar)
		{
			if (bar.Parent == null)
			{
				bar.CopyAbsoluteToRelative();
				bar.AttachTo(this, false);
			}
		}

		/// <summary>
		/// The bar at the given place from the top, with its colour and the colour-preview look.
		/// </summary>
		private void SetBar(ColorPreviewBar bar, ColorPreviewBar.ColorCategory color, int place)
		{
			bar.CurrentUsageCategoryState = ColorPreviewBar.UsageCategory.ColorPreview;
			bar.CurrentColorCategoryState = color;
			bar.RelativeX = 0f;
			bar.RelativeY = -place * BarSpacing;
		}
	}
}
