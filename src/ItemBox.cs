using UnityEngine;

/// <summary>
/// アイテム欄の1枠（1回目のタップで選択、2回目でアイテムのアップ画面）
/// </summary>
public class ItemBox : MonoBehaviour
{
    /// <summary>
    /// 選択解除までのタップ回数
    /// </summary>
    public enum UpCount
    {
        NoLimit,
        Second
    }

    #region SerializeField
    /// <summary>
    /// アイテム画像（スプライト名 = アイテム名）
    /// </summary>
    [SerializeField]
    private UISprite icon;

    /// <summary>
    /// 選択枠
    /// </summary>
    [SerializeField]
    private GameObject frame;

    [SerializeField]
    private UpCount upcount = UpCount.NoLimit;
    #endregion

    #region PrivateField
    private string itemname = string.Empty;
    private GameObject itemobj;
    private GameObject upobj;
    #endregion

    #region Property
    /// <summary>
    /// アイテム名（Sessionの選択フラグのキー）
    /// </summary>
    public string ItemName { get { return itemname; } }

    /// <summary>
    /// アイテムが入っている
    /// </summary>
    public bool IsItem { get { return !string.IsNullOrEmpty(itemname); } }

    /// <summary>
    /// 選択枠の表示
    /// </summary>
    public bool IsActiveFrame
    {
        get { return frame.activeSelf; }
        set { frame.SetActive(value); }
    }

    /// <summary>
    /// タップ回数
    /// </summary>
    public int TapCount { get; private set; }

    /// <summary>
    /// 選択解除までのタップ回数
    /// </summary>
    public UpCount GetUpCount { get { return upcount; } }
    #endregion

    #region Method
    private void Awake()
    {
        Clear();
    }

    /// <summary>
    /// 選択解除
    /// </summary>
    public void Init()
    {
        TapCount = 0;
        IsActiveFrame = false;
        if (IsItem) Session.SetBoolean(itemname, false);
    }

    /// <summary>
    /// アイテムをセット（シーンのオブジェクト、使うとシーンに戻せる）
    /// </summary>
    public void SetItem(GameObject obj, GameObject upobj)
    {
        SetItem(obj.name, upobj, true);
        itemobj = obj;
        obj.SetActive(false);
    }

    /// <summary>
    /// アイテムをセット
    /// </summary>
    public void SetItem(string itemname, GameObject upobj, bool getsound)
    {
        if (getsound) AudioController.Play("ItemGet");
        this.itemname = itemname;
        this.upobj = upobj;
        itemobj = null;
        TapCount = 0;
        IsActiveFrame = false;
        icon.spriteName = itemname;
        icon.SetActive(true);
    }

    /// <summary>
    /// アイテム使用（消える）
    /// </summary>
    public void ItemUsed()
    {
        Singleton<ItemManager>.Instance.ItemInit(this);
        Init();
        Clear();
    }

    /// <summary>
    /// アイテム使用（シーンに現れる）
    /// </summary>
    public void ItemUsedToFrame()
    {
        GameObject obj = itemobj;
        ItemUsed();
        if (obj != null) obj.SetActive(true);
    }

    /// <summary>
    /// タップ（1回目で選択、選択中ならアイテムのアップ画面）
    /// </summary>
    public void OnTap()
    {
        if (!IsItem) return;

        TapCount++;
        BaseGameManager manager = Singleton<BaseGameManager>.Instance;
        if (TapCount >= 2)
        {
            Singleton<UpScreenGroup>.Instance.OnUpScreen(upobj);
            // The base resets the tap counts (ItemCountInit) and stages add the item's text; the
            // box then leaves the selection.
            manager.ItemUpScreen(this);
            Singleton<ItemManager>.Instance.ItemInit(this);
            return;
        }

        // Selecting this box clears every other selection and session flag first.
        Singleton<ItemManager>.Instance.ItemActiveCheck(this);
        IsActiveFrame = true;
        manager.OnItem(this);
        AudioController.Play("アイテム選択");
    }

    private void Clear()
    {
        itemname = string.Empty;
        itemobj = null;
        upobj = null;
        TapCount = 0;
        IsActiveFrame = false;
        icon.spriteName = string.Empty;
        icon.SetActive(false);
    }
    #endregion
}
