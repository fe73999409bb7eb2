/*
 * Manages a stage's screens, which are child StageEventGroup components, each with a Location
 * (room) and a Tag. SetLocation picks the room, and ActiveStage shows the screen with the given
 * tag in it and hides the rest, recording the first screen shown as the start. The toolbar arrow
 * moves first give BaseGameManager a chance to handle the move. They then switch screens, refresh
 * the toolbar arrows and notify the manager. The objcoll object doubles as an input blocker that
 * the tap handlers read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// ステージ（部屋の画面）のグループ一覧と移動
/// </summary>
public class StageGroup : Singleton<StageGroup>
{
    #region SerializeField
    /// <summary>
    /// 入力ブロック用のコライダー（全画面）
    /// </summary>
    [SerializeField]
    private GameObject objcoll;

    /// <summary>
    /// 画面下に表示する場所名
    /// </summary>
    [SerializeField]
    private UILabel location_label;
    #endregion

    #region PrivateField
    /// <summary>
    /// Kept in hierarchy order from Awake; RoomGroups, NowStageID and the left/right order inside a
    /// room all rely on it.
    /// </summary>
    private List<StageEventGroup> grouplist = new List<StageEventGroup>();
    private string location = string.Empty;
    /// <summary>
    /// Null until the first successful ActiveStage; Location and the move properties check for
    /// this.
    /// </summary>
    private StageEventGroup nowgroup;
    /// <summary>
    /// The first screen shown in this scene; BackMove returns to it.
    /// </summary>
    private StageEventGroup startgroup;
    #endregion

    #region Property
    /// <summary>
    /// 入力ブロック
    /// </summary>
    public bool IsObjColl
    {
        // Reads the blocker's own active flag, so it counts as on even if a parent is hidden.
        get { return objcoll.activeSelf; }
        set { objcoll.SetActive(value); }
    }

    /// <summary>
    /// 入力ブロック用オブジェクト
    /// </summary>
    public GameObject ObjColl { get { return objcoll; } }

    /// <summary>
    /// ステージグループ一覧
    /// </summary>
    public List<StageEventGroup> GroupList { get { return grouplist; } }

    /// <summary>
    /// 今いる場所（"場所名の画面タグ" ex) "ジョーカー部屋のジョーカー5"）
    /// </summary>
    public string Location
    {
        get
        {
            if (nowgroup == null) return location;
            // Location "Kitchen" with tag "2" gives "Kitchenの2".
            return PublicMethod.StringBuild(location, "の", nowgroup.Tag);
        }
    }

    /// <summary>
    /// 同じ部屋の中に左右移動先がある
    /// </summary>
    public bool IsSideMove
    {
        // True only when the current room has at least two screens.
        get { return nowgroup != null && RoomGroups().Count > 1; }
    }

    /// <summary>
    /// 最初の部屋へ戻れる
    /// </summary>
    public bool IsBackMove
    {
        // Compares rooms, not screens, so being on another screen of the start room does not
        // enable the back arrow.
        get { return nowgroup != null && startgroup != null && nowgroup.Location != startgroup.Location; }
    }
    #endregion

    #region Method
    private void Awake()
    {
        // Hidden groups are collected too, in hierarchy order; the first one is the stage's start
        // room (BaseGameManager places the background effect on it).
        grouplist = GetComponentsInChildren<StageEventGroup>(true).ToList();
        grouplist.ForEach(group => group.Init());
    }

    /// <summary>
    /// 場所名をセット（ActiveStageはこの場所の中からタグを探す）
    /// </summary>
    public void SetLocation(string locationname)
    {
        location = locationname;
        if (location_label != null) location_label.text = locationname;
    }

    /// <summary>
    /// 今の場所のタグのグループを表示し、他を非表示
    /// </summary>
    public void ActiveStage(string stagetag)
    {
        // Matches both the current location and the tag, so the same tag may appear in different
        // rooms.
        StageEventGroup target = grouplist.FirstOrDefault(group => group.Location == location && group.Tag == stagetag);
        if (target == null)
        {
            Debug.LogWarning(PublicMethod.StringBuild(location, "に", stagetag, "がないよ！！"));
            // On a miss, nothing is shown or hidden and nowgroup is left as it was.
            return;
        }

        // Every group other than target is deactivated, including groups that were hidden when
        // Awake collected them.
        grouplist.ForEach(group => group.CacheGameObject.SetActive(group == target));
        nowgroup = target;
        // Only the first successful call sets startgroup; later moves keep it.
        if (startgroup == null) startgroup = target;
    }

    /// <summary>
    /// 今のグループの番号
    /// </summary>
    public int NowStageID()
    {
        int index = grouplist.IndexOf(nowgroup);
        // Returns 0 both for the first group and when no screen has been shown yet.
        return (index < 0) ? 0 : index;
    }

    /// <summary>
    /// ステージグループ内のオブジェクト取得（非アクティブも、無い時はnull）
    /// </summary>
    public static GameObject GetStageObject(string objname)
    {
        // Searches the whole StageGroup hierarchy, inactive objects included, and takes the first
        // name match in hierarchy order, so later objects with the same name are not returned.
        Transform obj = Singleton<StageGroup>.Instance.GetComponentsInChildren<Transform>(true)
            .FirstOrDefault(t => t.name == objname);
        if (obj == null)
        {
            Debug.LogWarning(PublicMethod.StringBuild("ステージグループの中に", objname, "オブジェクトがないよ！！"));
            return null;
        }
        return obj.gameObject;
    }

    /// <summary>
    /// 左移動（ツールバーの左矢印）
    /// </summary>
    public void LeftMove()
    {
        // The manager's handler is passed, not called; SideMove calls it only after checking that
        // a move is possible.
        SideMove(-1, BaseGameManager.Instance.OnLeftMove);
    }

    /// <summary>
    /// 右移動（ツールバーの右矢印）
    /// </summary>
    public void RightMove()
    {
        SideMove(1, BaseGameManager.Instance.OnRightMove);
    }

    /// <summary>
    /// 戻る移動（ツールバーの戻る矢印、最初の部屋へ）
    /// </summary>
    public void BackMove()
    {
        if (!IsBackMove || IsObjColl) return;
        // A true result means the manager took over the back move, so the screen stays as it is.
        if (BaseGameManager.Instance.OnBackMove()) return;
        Move(startgroup);
    }

    /// <summary>
    /// 今の部屋のグループ（GroupList順）
    /// </summary>
    private List<StageEventGroup> RoomGroups()
    {
        // Keeps GroupList order, which sets the left-to-right sequence of screens within a room.
        return grouplist.Where(group => group.Location == nowgroup.Location).ToList();
    }

    /// <summary>
    /// 同じ部屋の隣のグループへ（端からは反対の端へ）。マネージャーが処理したら動かない
    /// </summary>
    private void SideMove(int step, Func<bool> handled)
    {
        if (!IsSideMove || IsObjColl || handled()) return;
        List<StageEventGroup> room = RoomGroups();
        int index = room.IndexOf(nowgroup);
        // Wraps at both ends. With 3 screens, index 0 and step -1 give (0+3-1)%3 = 2; index 2 and
        // step 1 give 0. Adding room.Count keeps the left operand non-negative, since C# % can
        // return a negative.
        Move(room[(index + room.Count + step) % room.Count]);
    }

    private void Move(StageEventGroup group)
    {
        AudioController.Play("移動音");
        SetLocation(group.Location);
        // SetLocation has to come first, because ActiveStage only searches the current location.
        ActiveStage(group.Tag);
        // Refreshes the arrows after nowgroup changes, since IsSideMove and IsBackMove depend on
        // it.
        Singleton<UIManager>.Instance.GetToolBar.Init();
        BaseGameManager.Instance.OnStageMoveed();
    }
    #endregion
}
