using NewBaron.DataTypes.ContentTypes;
using NewBaron.Entities.GameScreen;

namespace NewBaron.DataTypes
{
}
