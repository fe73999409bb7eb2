// Stand-in for the game's server log (ActTransmission): nothing is sent, the record is only logged.
using System.Collections;
using UnityEngine;

namespace ActTransmission
{
	/// <summary>One log record: a key and its value.</summary>
	public class PostData
	{
		public string key;
		public int value;

		public PostData(string key, int value)
		{
			this.key = key;
			this.value = value;
		}
	}

	public static class DataTransmission
	{
		/// <summary>Coroutine that would send the record; logs it and ends after one frame.</summary>
		public static IEnumerator LogToServer(bool isdebug, PostData postdata)
		{
			Debug.Log("ActTransmission: would send " + postdata.key + "=" + postdata.value);
			yield return null;
		}
	}
}
