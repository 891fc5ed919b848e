namespace NewBaron.Entities.GameScreen
{
    public partial class CreepBase
    {
        /// <summary>
        /// The layers the story cutscenes name when they animate Baron, Nora, Smartlee or a soldier
        /// (levels 1-5 to 1-7). They stand where AnimateCreep takes its play count, and none is a
        /// count: each leaves the chain looping until the next animation, as the two-argument
        /// AnimateCreep does, so the cutscene goes on at once.
        /// </summary>
        public const int Tools = -1;
        public const int Weapons = -1;
        public const int Kraken = -1;
    }
}
