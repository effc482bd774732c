using System;
using System.Linq;
using UnityEngine;
using GameEventSystem;

namespace Analytics
{
	/// <summary>
	/// Reports every analytics event, and the last screen when the application is paused. No analytics
	/// service is named, so the report is a log line.
	/// </summary>
	public class AnalyticsManager : MonoBehaviour
	{
		[Serializable]
		public struct References
		{
			public AbstractLastScreenTracker lastScreenTracker;
		}

		public References refs;
		public string lastScreenString = "LastScreen";
		public string lastScreenValueString = "screen";

		void Start() {
			EventManager.Connect<OnAnalyticsEvent>(onAnalyticsEvent);
		}

		void OnApplicationPause(bool pauseStatus) {
			if (pauseStatus) {
				AnalyticsEventBuilder lastScreen = new AnalyticsEventBuilder();
				lastScreen.setTypeString(lastScreenString);
				lastScreen.addData(lastScreenValueString, refs.lastScreenTracker.lastScreen);
				EventManager.Send<OnAnalyticsEvent>(lastScreen.build());
			}
		}

		private void onAnalyticsEvent(OnAnalyticsEvent data) {
			Debug.Log("Analytics: " + data.typeString + string.Concat(data.data.Select(pair => " " + pair.Key + "=" + pair.Value)));
		}
	}
}
