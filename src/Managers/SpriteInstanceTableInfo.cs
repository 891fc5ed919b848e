using NewBaron.Performance;

namespace NewBaron.Managers
{
}
