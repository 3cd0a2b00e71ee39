namespace Assets.Scripts.Configs
{
    /// <summary>
    /// Stored lock state of a level: Locked cannot be played, LastWin is playable, Opened was
    /// passed.
    /// </summary>
    public class LvlockType
    {
        public const int Locked = 0;
        public const int LastWin = 1;
        public const int Opened = 2;
    }
}
