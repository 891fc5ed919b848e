namespace NewBaron.Entities.GameScreen
{
    public partial class CreepBase
    {
        /// <summary>
        /// Damage that no creep dealt.
        /// </summary>
        public void TakeDamage(float damage)
        {
            TakeDamage(damage, null);
        }
    }
}
