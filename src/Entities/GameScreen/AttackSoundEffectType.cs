/*
 * Kinds of sound effect an attack can play.
 */
namespace NewBaron.Entities.GameScreen
{
    public enum AttackSoundEffectType
    {
        Punch,
        Fire,
        Snap,
        Electric,
        Spit,
        Hammer,
        Bark
    }
}
