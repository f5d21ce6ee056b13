namespace GameDataEditor
{
    /// <summary>
    /// A bus: its price and whether it is unlocked.
    /// </summary>
    public class GDECarData
    {
        public int money;
        public bool isunlcok;
    }
}
