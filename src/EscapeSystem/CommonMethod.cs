/*
 * Routes event tags to the background components on the same GameObject. Init collects every
 * BaseBgMethod there, gives each the manager and files it under its class name without the
 * namespace. SetEvent and ExecutionEvent then find the component whose serialized tag list
 * contains the tag and forward to it, logging a message when none does. Init must run first, or
 * the lookup finds nothing and every tag is only logged. EditorInit rebuilds a separate list of
 * components and their class names.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EscapeSystem
{
	/// <summary>
	/// Pairs a tag with its delegate so that several can be registered at once through
	/// SetEvent(List&lt;Option&gt;).
	/// </summary>
	public struct Option
	{
		public string eventtag;
		public MethodEvent methodevent;

		public Option(string tag, MethodEvent m_event)
		{
			eventtag = tag;
			methodevent = m_event;
		}
	} // public struct Option

	public class CommonMethod : MonoBehaviour
	{
		#region Editor
		[System.Serializable]
		public class EditorOption
		{
			public BaseBgMethod basebgmethod;
			public string ClassName { get; private set; }

			public EditorOption(BaseBgMethod _basebgmethod)
			{
				this.basebgmethod = _basebgmethod;
				// For a component of type EscapeSystem.BgDiaRoom, the name becomes BgDiaRoom.
				ClassName = basebgmethod.GetType().ToString().Replace("EscapeSystem.", string.Empty);
			}
		} // public class EditorOption
		[HideInInspector] [SerializeField] public List<EditorOption> editoroptions = new List<EditorOption>();
		/// <summary>
		/// エディタ用初期化
		/// </summary>
		public void EditorInit()
		{
			editoroptions.Clear();
			transform.GetComponents<BaseBgMethod>().ToList()
			.ForEach(ibgcommon =>
			{
				var eteditoroption = new EditorOption(ibgcommon);
				if(!editoroptions.Contains(eteditoroption))
				{
					editoroptions.Add(eteditoroption);
				}
			});
		}
		#endregion Editor

		private Dictionary<string, BaseBgMethod> commonmethods = new Dictionary<string, BaseBgMethod>();

		/// <summary>
		/// 背景キャンバスの初期化
		/// </summary>
		public void Init(BaseGameManager manager)
		{
			transform.GetComponents<BaseBgMethod>().ToList()
			.ForEach(ibgcommon =>
			{
				ibgcommon.Init(manager);
				string stringname = ibgcommon.GetType().ToString().Replace("EscapeSystem.", string.Empty);
				// When two components have the same type, both get the manager because Init runs
				// before this check, but only the first is registered and reachable.
				if(!commonmethods.ContainsKey(stringname))
				{
					commonmethods.Add(stringname, ibgcommon);
				}
			});
		}

		public void SetEvent(string eventtag, MethodEvent methodevent)
		{
			var commonmethod = GetBgMethod(eventtag);
			if(commonmethod != null)
			{
				commonmethod.SetEvent(eventtag, methodevent);
			}else {
				Debug.Log($"[{eventtag}]が定義されてるクラスがないよ！！");
			}
		}
		public void SetEvent(Option option) => SetEvent(eventtag: option.eventtag, methodevent: option.methodevent);

		/// <summary>
		/// オブジェクト名によって、各イベントを振り分ける
		/// </summary>
		/// <param name="options">各イベント振り分け用clickタグ</param>
		public void SetEvent(List<Option> options)
		{
			for(int i = 0; i < options.Count; ++i)
			{
				SetEvent(eventtag: options[i].eventtag, methodevent: options[i].methodevent);
			}
		}

		/// <summary>
		/// イベント実行
		/// </summary>
		/// <param name="eventtag">クリックされたオブジェクトタグ</param>
		public void ExecutionEvent(string eventtag)
		{
			var commonmethod = GetBgMethod(eventtag);
			if(commonmethod != null)
			{
				commonmethod.ExecutionEvent(eventtag);
			}else {
				Debug.Log($"[{eventtag}]が定義されてるクラスがないよ！！");
			}
		}
		public void ExecutionEvent(Option option) => ExecutionEvent(option.eventtag);

		private BaseBgMethod GetBgMethod(string eventtag)
		{
			// Dictionary enumeration order is not specified, so a tag listed by two components may
			// resolve to either one. Tags need to be unique across components.
			foreach(var tag in commonmethods.Keys)
			{
				var eventoption = commonmethods[tag].GetEventTags.Where(option => option.tag == eventtag).FirstOrDefault();
				if(eventoption != null) { return commonmethods[tag]; }
			}
			return null;
		}
	} // public class CommonMethod : MonoBehaviour 
} // namespace EscapeSystem
