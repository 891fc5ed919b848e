/*
 * Lists build-menu item states; NotBuilt aliases Available, so both equal zero.
 */
namespace NewBaron.Entities.GeneralGui.BuildMenu
{
    public enum BuildableState
    {
        Available,
        AvailableForUpgrade,
        FullyUpgraded,
        Locked,
        NotEnoughMoney,
        UnderConstruction,
        NotBuilt = Available
    }
}
