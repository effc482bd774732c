using UnityEngine;

namespace Analytics
{
	/// <summary>
	/// Keeps the screen the player saw last, for the analytics report.
	/// </summary>
	public abstract class AbstractLastScreenTracker : MonoBehaviour
	{
		public abstract string lastScreen { get; }
	}
}
