// Stand-in for the rate-me package: remembers the completed level ids and shows the rate button the first
// time an id is completed.
using System;
using System.Collections.Generic;

namespace WelbeVel.Rateme
{
    public class RatemeLevelHandler
    {
        static readonly RatemeLevelHandler instance = new RatemeLevelHandler();
        readonly HashSet<string> completed = new HashSet<string>();

        public static RatemeLevelHandler GetInstance()
        {
            return instance;
        }

        public void CompleteLevel(string levelId, Action onShowButton)
        {
            if (completed.Add(levelId) && onShowButton != null)
                onShowButton();
        }
    }
}
