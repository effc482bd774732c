/*
 * Counts gameplay outcomes for one game and reports them as three analytics events when the game
 * ends. Start subscribes one handler per simple event on EventManager, and each counting handler
 * adds one to a single private counter. ON_GAME_START zeroes every counter. GAME_OVER builds the
 * gems, targets and bomb-collision events with AnalyticsEventBuilder and sends each one as an
 * OnAnalyticsEvent.
 */
using UnityEngine;
using GameEventSystem;

namespace Analytics
{
	/// <summary>
	/// These are specific event tracking methods relevant to this game.
	/// </summary>
	public class JalneVanCustomEventTracking : MonoBehaviour
	{
		/// <summary>
		/// Inspector-editable keys: each *StatisticsString is the type of one sent event, and the
		/// other strings name that event's data fields.
		/// </summary>
		public string gemsStatisticsString = "GemsVsMissedGems";
		public string capturedGemsString = "capturedGems";
		public string missedGemsString = "missedGems";
		public string targetStatisticsString = "TargetsVsMissedTargets";
		public string destroyedTargetsString = "destroyedTargets";
		public string missedTargetsString = "missedTargets";
		/// <summary>
		/// This and the next key share one default, so the bomb event's type and its single data
		/// key match unless one is changed.
		/// </summary>
		public string ballCollisionsStatisticsString = "BombsCollided";
		public string ballCollisionsValueString = "BombsCollided";

		private int bombsCollided = 0;
		private int gemsTouchedGround = 0; 
		private int gemsCaptured = 0; 
		private int targetsDestroyed = 0; 
		private int targetsNotDestroyed = 0;

		void Start() {
			EventManager.Connect(SimpleEvent.ON_GAME_START, onGameStart);
			EventManager.Connect(SimpleEvent.GAME_OVER, onGameOver);
			EventManager.Connect(SimpleEvent.ON_APPLE_EATEN, onGemCaptured);
			EventManager.Connect(SimpleEvent.ON_APPLE_TOUCHES_GROUND, onGemTouchedGround);
			EventManager.Connect(SimpleEvent.ON_TARGET_NOT_DESTROYED, onTargetNotDestroyed);
			// A bomb hitting a bird is counted as a destroyed target.
			EventManager.Connect (SimpleEvent.ON_BOMB_HITS_BIRD, onTargetDestroyed);
			EventManager.Connect (SimpleEvent.TWO_BOMBS_COLLIDED, onTwoBombsCollided);
		}

		private void onGameOver() {
				// Counters are not cleared here, so a second GAME_OVER with no new start sends the
				// same totals again.
				AnalyticsEventBuilder gems = new AnalyticsEventBuilder();	
				gems.setTypeString(gemsStatisticsString);
				gems.addData(capturedGemsString, gemsCaptured);
				gems.addData (missedGemsString, gemsTouchedGround);
				EventManager.Send<OnAnalyticsEvent>(gems.build());

				AnalyticsEventBuilder targets = new AnalyticsEventBuilder();	
				targets.setTypeString(targetStatisticsString);
				targets.addData(destroyedTargetsString, targetsDestroyed);
				targets.addData(missedTargetsString, targetsNotDestroyed);
				EventManager.Send<OnAnalyticsEvent>(targets.build());

				AnalyticsEventBuilder bombsCollidedEventBuilder = new AnalyticsEventBuilder();	
				bombsCollidedEventBuilder.setTypeString(ballCollisionsStatisticsString);
				bombsCollidedEventBuilder.addData(ballCollisionsValueString, bombsCollided);
				EventManager.Send<OnAnalyticsEvent>(bombsCollidedEventBuilder.build());
			}

		private void onGameStart() {
			// Without this reset, totals would carry over from the previous game.
			bombsCollided = gemsTouchedGround = gemsCaptured = targetsDestroyed = targetsNotDestroyed = 0;
		}

		private void onTwoBombsCollided() {
			// For example, three collisions in one game send a BombsCollided value of 3.
			bombsCollided ++;
		}

		private void onTargetNotDestroyed() {
			targetsNotDestroyed ++;
		}

		private void onTargetDestroyed() {
			targetsDestroyed ++;
		}

		private void onGemTouchedGround() {
			gemsTouchedGround ++;
		}

		private void onGemCaptured() {
			gemsCaptured ++;
		}
	}
}
