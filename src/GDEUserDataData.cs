namespace GameDataEditor
{
    /// <summary>
    /// The player's saved state: coins, current level, chosen bus and day or night.
    /// </summary>
    public class GDEUserDataData
    {
        public int money;
        public int nowlevel;
        public string nowcar;
        public bool isDayTime;
    }
}
