/*
 * Tracks which of four screens the player was last on and exposes its enum name through the
 * lastScreen override. The screen starts at BeforeGame, becomes DuringGame on game start and
 * AfterGame on game over. Interstitial ad events switch it to Ad and then back to the screen shown
 * before the ad.
 */
using UnityEngine;
using GameEventSystem;
using System;


namespace Analytics
{
	/// <summary>
	/// These are specific screen tracking methods for this game.
	/// </summary>
	public class JalneVanScreenTracking : AbstractLastScreenTracker
	{
		public enum LastScreen{
			BeforeGame,
			DuringGame,
			AfterGame,
			Ad
		}

		private LastScreen mLastScreen;
		private LastScreen mPreAdScreen;

		public override string lastScreen{
			get{
				// For example, after game over this returns "AfterGame".
				return Enum.GetName(typeof(LastScreen),(mLastScreen));
			}
		}
			
		/// <summary>
		/// Set in the inspector and compared with OnIronSrcEvent.type; other ad event types are
		/// ignored.
		/// </summary>
		public IronSrcEventType interstitialAdStartEvent;
		public IronSrcEventType interstitialAdEndEvent;

		void Start (){
			mLastScreen = LastScreen.BeforeGame;
			EventManager.Connect (SimpleEvent.ON_GAME_START, onGameStart);
			EventManager.Connect (SimpleEvent.GAME_OVER, onGameOver);
			EventManager.Connect<OnIronSrcEvent> (onAdEvent);
		}


		private void onAdEvent(OnIronSrcEvent data){
			if (data.type == interstitialAdStartEvent) {
				// A repeated ad start leaves the saved screen alone, so it is never overwritten
				// with Ad.
				if (mLastScreen != LastScreen.Ad) {
					mPreAdScreen = mLastScreen;
					mLastScreen = LastScreen.Ad;
				}
			}
			else if (data.type == interstitialAdEndEvent) {
				// An ad end with no earlier start restores BeforeGame, the field's default value.
				mLastScreen = mPreAdScreen;
			}
		}

		private void onGameOver() {
			mLastScreen = LastScreen.AfterGame;
		}

		private void onGameStart() {
			mLastScreen = LastScreen.DuringGame;
		}
	}
}
