/*
 * Event data that carries the best score; ScoreManager sends it.
 */
namespace GameEventSystem
{
    public class OnBestScoreReached
    {
        public int bestScore;

        public OnBestScoreReached(int bestScore)
        {
            this.bestScore = bestScore;
        }
    }
}
