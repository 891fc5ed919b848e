using System;
using NewBaron.Screens;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;

namespace NewBaron.Entities.LevelSelection
{
    public static class DifficultySelectItemExtensionMethods
    {
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.LevelSelection.DifficultySelectItem> list, bool value)
        {
            for (int i = 0; i < list.Count;i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
