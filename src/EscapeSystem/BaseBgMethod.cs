/*
 * Base for background components that map event tags to delegates. eventtags is the serialized
 * list that CommonMethod searches to decide which component owns a tag, and events holds the
 * delegates. SetEvent adds or overwrites the entry for a tag. ExecutionEvent invokes that entry,
 * or logs a message when none is registered.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EscapeSystem
{
	public class BaseBgMethod : MonoBehaviour
	{
		[System.Serializable]
		public class Options
		{
			public string tag;
			public bool isdelete;

			public Options(string _tag)
			{
				this.tag = _tag;
			}
		}
		protected BaseGameManager manager;

		[SerializeField] [HideInInspector] List<Options> eventtags = new List<Options>();
		protected Dictionary<string, MethodEvent> events = new Dictionary<string, MethodEvent>();

		public List<Options> GetEventTags => eventtags;

		public void Init(BaseGameManager _manager)
		{
			this.manager = _manager;
		}
		public void SetEvent(string eventtag, MethodEvent methodevent)
		{
			if(!events.ContainsKey(eventtag))
			{
				events.Add(eventtag, methodevent);
			}else{
				events[eventtag] = methodevent;
			}
		}
		public void ExecutionEvent(string eventtag)
		{
			if(events.ContainsKey(eventtag))
			{
				events[eventtag]();
			}else{
				Debug.Log($"{eventtag}------>イベントがないよ！！！");
			}
		}
	} // public class BaseBgMethod : MonoBehaviour 
} // namespace EscapeSystem
