using System.Collections.Generic;
using GameEventSystem;

namespace Analytics
{
	/// <summary>
	/// Builds an analytics event named by a type string, with named values.
	/// </summary>
	public class AnalyticsEventBuilder
	{
		private string mTypeString;
		private Dictionary<string, object> mData = new Dictionary<string, object>();

		public void setTypeString(string typeString) {
			mTypeString = typeString;
		}

		public void addData(string name, object value) {
			mData[name] = value;
		}

		public OnAnalyticsEvent build() {
			OnAnalyticsEvent analyticsEvent = new OnAnalyticsEvent(AnalyticsEventType.Custom, mData);
			analyticsEvent.typeString = mTypeString;
			return analyticsEvent;
		}
	}
}
