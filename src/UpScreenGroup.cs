/*
 * Singleton that manages a stack of close-up ("up") screens. Awake caches the child backgrounds
 * tagged UpScreenBg and the close button. It then instantiates each configured prefab, registers
 * it in screenevent under its name and binds the serialized delegates to its triggers. OnUpScreen
 * looks up "Up" plus the given name and shows the backgrounds, close button and banner. It pushes
 * the screen onto upobj so that only the top entry is visible. OnUpScreenClose goes back one
 * level, and UpScreenClose or UpScreenObjClose resets the whole state.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public partial class UpScreenGroup : Singleton<UpScreenGroup>
{
	[SerializeField, HideInInspector]
	private GameObject upclose_button;

	[SerializeField, HideInInspector]
	private List<GameObject> bgobj = new List<GameObject>();

	[SerializeField, HideInInspector]
	private List<UpObjEvent> upobjevent = new List<UpObjEvent>();

	/// <summary>
	/// アップ画面スクリプトをインスペクターから呼ぶ用
	/// </summary>
	[SerializeField, HideInInspector]
	public List<UpObjEvent> GetUpObjEvent { get { return this.upobjevent; } }

	private GameObject prev_upobj;
	/// <summary>
	/// Ordered stack of open close-ups, with the visible one last.
	/// </summary>
	private List<GameObject> upobj = new List<GameObject>();

	/// <summary>
	/// アップ画面起動
	/// </summary>
	public bool IsUpScreen
	{
		// Visibility is read from the first cached background only, while the setter toggles all
		// of them.
		get { return (this.bgobj[0] != null) ? this.bgobj[0].activeSelf : false; }
		set
		{
			for (int index = 0; index < this.bgobj.Count; ++index )
			{
				if (this.bgobj[index] != null) this.bgobj[index].SetActive(value);
			}
		}
	}

	/// <summary>
	/// Set by OnUpScreen and cleared by the close methods. UpScreenClose does nothing while it is
	/// false.
	/// </summary>
	public bool IsUp { get; private set; }

	public string NowUpScreenName 
	{
		get
		{
			string name = string.Empty;
			if (this.upobj.Count > 0)
			{
				// Returns the GameObject name, which includes the "Up" prefix. For example, after
				// opening St2Box and then St2Box_Open it returns "UpSt2Box_Open".
				name = this.upobj[this.upobj.Count - 1].name;
			}
			return name;
		}
	}

	public int UpObjCount {
		get { return upobj.Count; }
	}

	public bool IsCloseButton {
		get { return this.upclose_button.activeSelf; }
		set { this.upclose_button.SetActive(value); }
	}

	private Dictionary<string, UpScreenEvent> screenevent = new Dictionary<string, UpScreenEvent>();
    private Dictionary<string, ElevatorButton> elevator_button = new Dictionary<string, ElevatorButton>();
	public Dictionary<string, UpScreenEvent> ScreenEvent { get { return this.screenevent; } }

	[ContextMenu("Cache")]
	private void Cache()
	{
		// Children are walked in name order, so the first background by name becomes bgobj[0] when
		// the list starts empty. The Contains check keeps repeated editor runs from adding
		// duplicates.
		foreach (Transform t in transform.Cast<Transform>().OrderBy( t => t.name) )
		{
			if (t.tag == "UpScreenBg")
			{
				Debug.Log(t.gameObject);
				if (!bgobj.Contains(t.gameObject)) bgobj.Add(t.gameObject);

				// Only children of background objects are searched, and the search stops once a
				// button is found.
				if (this.upclose_button == null)
				{
					//キャッシュアップクローズ
					foreach (Transform b in t.Cast<Transform>().OrderBy( _t => _t.name ) )
					{ 
						if (b.gameObject.name == "UpCloseButton")
						{
							upclose_button = b.gameObject;
							break;
						}	
					}
				}
			}
		}
	}

	void Awake()
	{
		Cache();
		// Hides the close button before any screen opens.
		this.IsCloseButton = false;
		Init();
	}

	void Start()
	{
		// Adds the stage's ObjColl object to the backgrounds, so IsUpScreen shows and hides it
		// along with them.
		if(!bgobj.Contains(StageGroup.Instance.ObjColl)) bgobj.Add(StageGroup.Instance.ObjColl);
	}

	public void AddList()
	{
		this.upobjevent.Add(new UpObjEvent());
	}

	public void AddEvent()
	{
		foreach( UpObjEvent uobj in upobjevent )
		{
			if (uobj.addevent)
			{
				uobj.upevent.Add(new UpObjEvent.Event());
				uobj.addevent = false;
			}
		}
	}

	public void DeleteList()
	{
		foreach( UpObjEvent uobj in upobjevent )
		{
			if (uobj.delete)
			{
				// Removing inside foreach would make the next iteration throw, so the loop breaks
				// right after the removal. Only the first flagged entry is removed per call.
				upobjevent.Remove(uobj);
				break;
			}
		}
	}

	public void DeleteEvent()
	{
		foreach( UpObjEvent uobj in upobjevent )
		{
			foreach ( UpObjEvent.Event e in uobj.upevent )
			{
				if (e.delete)
				{
					uobj.upevent.Remove(e);
					break;
				}
			}
		}
	}


	public void DeleteAllList()
	{
		this.upobjevent.Clear();
	}

	private void Init()
	{
		// Prefabs are instantiated before the loop below, so the new instances are deactivated
		// along with the other children.
		UpEventEntry();
		foreach( Transform t in transform.Cast<Transform>().OrderBy(t => t.name))
		{
			if (t.gameObject.activeSelf) t.SetActive(false);
		}

		this.IsUpScreen = false;
	}

	private void UpEventEntry()
	{
		for (int index = 0; index < this.upobjevent.Count; index++)
		{
			if(this.upobjevent[index].prefabs == null)
			{
				Debug.LogWarning("プレハブがありません！");
				continue;
			}

			GameObject newObject = NGUITools.AddChild(this.gameObject, this.upobjevent[index].prefabs);
			UpScreenEvent instance = newObject.AddComponent<UpScreenEvent>();
			// For example, a prefab "UpSt2Box" is instantiated as "UpSt2Box(Clone)" and registered
			// as "UpSt2Box", which matches the "Up" plus name lookup in _GetUpScreenObj.
			string new_name = instance.name.Replace("(Clone)", string.Empty);
			instance.name = new_name;
			instance.Init();
			// A duplicate name still gets an instance, but that instance is neither registered nor
			// bound.
			if(!this.screenevent.ContainsKey(new_name))
			{   
				this.screenevent.Add(new_name, instance);
				//UIEventTriggerすべて登録　
				foreach (KeyValuePair<string, UIEventTrigger> uievent in this.screenevent[new_name].EventTrigger)
				{
					foreach (UpObjEvent uobj in upobjevent)
					{
                        foreach (UpObjEvent.Event e in uobj.upevent)
                        {
                            // Matches Events from every UpObjEvent, not just this prefab's entry.
                            // A later match with the same objname overwrites earlier ones, because
                            // the lists are assigned, not merged.
                            if (uievent.Key == e.objname) {
                                uievent.Value.onPress    = e.addevent;
						        uievent.Value.onRelease  = e.release;
						        uievent.Value.onDrag     = e.drag;
						        uievent.Value.onDragEnd  = e.dragout;
                            }
                        }
                    }
				}
			}
		}
	}
		
    public void ElevatorButtonActive(params string[] keys)
    {
        foreach( KeyValuePair<string, ElevatorButton> button in elevator_button )
        {
            // Every button is reset first, so only the listed keys end up active. Unknown keys are
            // ignored.
            button.Value.IsActive = false;
        }

        for (int index = 0; index < keys.Length; ++index )
        {
            string key = keys[index];
            if (elevator_button.ContainsKey(key))
            {
                elevator_button[key].IsActive = true;
            }
        }
    }

    public bool IsElevatorButton(string key)
    {
        if (elevator_button.ContainsKey(key))
        {
            return elevator_button[key].IsActive;
        }
        return false;
    }

    /// <summary>
    /// アップ画面起動
    /// </summary>
    /// <param name="objname">アップ画面オブジェクト</param>
    public void OnUpScreen(string objname, bool issound = true)
    {
        GameObject obj = _GetUpScreenObj(objname);
        // An unregistered name returns here without changing the banners, toolbar or stack.
        if (obj == null) return;

		//広告表示「アップ画面下段バナー」
		if (AdManager.Instance != null)
		{
			AdManager.Instance.BannerHide("下段バナー");
			AdManager.Instance.BannerShow("アップ画面下段バナー");
		}

		//下部ToolBarOff
		UIManager.Instance.GetToolBar.IsToolBarInActive(ToolBar.Type.Bottom);

        //アップ画面のときのみイベントスタート
        this.IsCloseButton = true;
        this.IsUpScreen = true;
        this.IsUp = true;

        // A new screen hides the current top and is pushed. A screen already in the stack is moved
        // to the top and all others are hidden. For example, [A, B] reopening A gives [B, A] with
        // only A visible.
        if(!upobj.Contains(obj))
        {
            //1つ前を非表示
            if (upobj.Count >= 1)
            {
                upobj[upobj.Count - 1].SetActive(false);
            }
            AddAcitveObj(obj, issound);
        }
        else
        {
            upobj.Remove(obj);
            upobj.ForEach(_upobj => { _upobj.SetActive(false); });
            AddAcitveObj(obj, issound);
        }
    }

    public void OnUpScreen(GameObject obj, bool issound = true)
    {
        if(obj == null)
        {
            Debug.Log("アップ画面がセットされていません！");
            return;
        }
        // Accepts the close-up object itself; the leading "Up" is stripped so _GetUpScreenObj can
        // add it back, e.g. "UpSt2Box" -> "St2Box" -> "UpSt2Box".
        OnUpScreen(obj.name.StartsWith("Up") ? obj.name.Substring(2) : obj.name, issound);
    }

    private void AddAcitveObj(GameObject obj, bool issound)
    {
        //サウンド
        //アイテム取得を優先する
        if (!AudioController.IsPlaying("ItemGet") && issound) AudioController.Play("アイテム選択");

        obj.SetActive(true);
        upobj.Add(obj);
    }

    /// <summary>
    /// アップ画面を閉じる
    /// </summary>
    public void OnUpScreenClose()
    {
        if (this.upobj.Count == 0) return;

        GameObject prevobj = this.upobj[this.upobj.Count - 1];
        prevobj.SetActive(false);

        // With more than one entry, the top is popped, the screen beneath is shown and
        // BaseGameManager receives its name. With a single entry, the whole close-up view is
        // closed.
        if ( this.upobj.Count > 1)
        {
            GameObject nextobj = this.upobj[this.upobj.Count - 2];

			if (BaseGameManager.Instance != null)
			{
				BaseGameManager.Instance.OnUpScreenClose(nextobj.name);
			}

            nextobj.SetActive(true);
            this.upobj.Remove(prevobj);
        }
        else
        {
            UpScreenClose();
        }
    }

    public void SelectUpScreenClose(string upobj_name)
    {
        if (this.upobj.Count == 0) return;

        // For example, "ClearItemSt1" keeps only "UpClearItemSt1" visible. The hidden entries are
        // then removed from the stack, unless the argument is exactly "UpEscapeIcon".
        string name = "Up" + upobj_name;

        for(int index = 0, end = this.upobj.Count; index < end; ++index )
        {
            this.upobj[index].SetActive(this.upobj[index].name == name);
        }

        if (upobj_name != "UpEscapeIcon") 
        {
            this.upobj.RemoveAll(item => { return item.activeSelf == false; } );
        }
    }

    public void AllUpScreenClose()
    {
        this.upobj.ForEach(item => { item.SetActive(false); });
        // UpScreenClose clears the list only while IsUp is true, so the hidden entries stay in
        // upobj otherwise.
        UpScreenClose();
    }

    public static GameObject GetUpScreenObj(string objname)
    {
        return Singleton<UpScreenGroup>.Instance._GetUpScreenObj(objname);
    }

    private GameObject _GetUpScreenObj(string objname)
    {
        string name = "Up" + objname;
        if (!this.screenevent.ContainsKey(name))
        {
            Debug.Log("アップ画面がセットされていません！");
            return null;
        }

        GameObject obj = this.screenevent[name].CacheGameObject;
        if (obj == null)
        {
            Debug.Log("アップ画面がセットされていません！");
            return null;
        } 
        return obj;
    }

    public static GameObject GetUpObject(string objname)
    {
        return Singleton<UpScreenGroup>.Instance._GetUpObject(objname);
    }

    private GameObject _GetUpObject(string objname)
    {
        // Searches every screen's triggers in dictionary order and returns the first object with
        // that name. It returns null with a warning when none matches.
        foreach(string key in this.screenevent.Keys)
        {
            Dictionary<string, UIEventTrigger> dicEvent = this.screenevent[key].EventTrigger;
            if(dicEvent.ContainsKey(objname))
            {
                return dicEvent[objname].gameObject; 
            }
        }

        string txt = "アップ画面の中に" +  objname + "オブジェクトがないよ！！";
        Debug.LogWarning(txt);
        return null;
    }

    public void UpObjectActive(string objname)
    {
        _GetUpObject(objname).SetActive(true);
    }
    
    public void UpObjectInActive(string objname)
    {
        _GetUpObject(objname).SetActive(false);
    }

    public void UpScreenObjClose()
    {
        // Unlike UpScreenClose, this is gated on background visibility, hides the backgrounds
        // directly and leaves the bottom toolbar as it is.
        if (!IsUpScreen) return;

		//広告非表示「アップ画面下段バナー」
		if (AdManager.Instance != null)
		{
			AdManager.Instance.BannerHide("アップ画面下段バナー");
			AdManager.Instance.BannerShow("下段バナー");
		}

        this.IsCloseButton = false;

        this.bgobj.ForEach( obj =>
        {
            if (obj != null) obj.SetActive(false);
        }
                           );

        this.IsUp = false;
        this.upobj.ForEach(obj => { obj.SetActive(false); });
        this.upobj.Clear();

        // Clears the stage collision flag that IFade may have left set.
        if (StageGroup.Instance.IsObjColl) StageGroup.Instance.IsObjColl = false;
    }

    public void UpScreenClose()
    {
        if (!IsUp) return;

        this.IsUpScreen = false;
        this.IsUp = false;
        this.upobj.Clear();

        // Restores the bottom toolbar that OnUpScreen hid.
        UIManager.Instance.GetToolBar.IsToolBarActive(ToolBar.Type.Bottom);

		//広告非表示「アップ画面下段バナー」
		if (AdManager.Instance != null)
		{
			AdManager.Instance.BannerHide("アップ画面下段バナー");
			AdManager.Instance.BannerShow("下段バナー");
		}

        if (StageGroup.Instance.IsObjColl) StageGroup.Instance.IsObjColl = false;
    }
}
