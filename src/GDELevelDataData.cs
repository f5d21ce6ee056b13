using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// One level: its time, the people at each stop, the seconds left needed for one to three stars,
    /// the coins per star, the best stars so far and whether it is unlocked.
    /// </summary>
    public class GDELevelDataData
    {
        public int Time;
        public List<int> peopleCount;
        public int g1st;
        public int g2st;
        public int g3st;
        public int money;
        public int nowStars;
        public bool isunlcok;
    }
}
