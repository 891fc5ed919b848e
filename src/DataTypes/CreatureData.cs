using NewBaron.Entities.GameScreen;

namespace NewBaron.DataTypes
{
}
