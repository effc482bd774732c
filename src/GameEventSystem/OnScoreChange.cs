/*
 * Event data with the current score; ScoreManager sends it at game start and on each point.
 */
namespace GameEventSystem
{
    public class OnScoreChange
    {
        public int currentScore;

        public OnScoreChange(int currentScore)
        {
            this.currentScore = currentScore;
        }
    }
}
