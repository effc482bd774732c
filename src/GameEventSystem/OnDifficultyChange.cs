/*
 * Data of a difficulty change: the level, the minimum and maximum drop times and maxScore, each
 * set once by the constructor.
 */
namespace GameEventSystem
{
    public class OnDifficultyChange
    {
        public int level;
        public float dropTimeMin;
        public float dropTimeMax;
        public int maxScore;

        public OnDifficultyChange(int level, float dropTimeMin, float dropTimeMax, int maxScore)
        {
            this.level = level;
            this.dropTimeMin = dropTimeMin;
            this.dropTimeMax = dropTimeMax;
            this.maxScore = maxScore;
        }
    }
}
