using NewBaron.Entities.GeneralGui.BuildMenu;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using NewBaron.Entities.GameScreen;
namespace NewBaron.Abilities
{
}
