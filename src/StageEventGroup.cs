/*
 * Gathers a stage's StageObjEvent components and exposes its location, tag and background to other
 * code. Awake only aligns child camera anchors; Init must be called separately to rebuild the
 * event list, which it does by walking children up to three levels deep in name order. The
 * background transform is assigned in the Inspector or found by the BackGroundInit context menu,
 * and its sprite renderer is looked up and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
///	ステージごとにつく、オブジェクト一覧のクラス
/// </summary>
public class StageEventGroup : MonoBehaviour
{
    #region SerializeField
    [SerializeField]
    private string _location;

    [SerializeField]
    private string _tag;

    [SerializeField]
    private Transform background;

    [HideInInspector]
    [SerializeField]
    private List<StageObjEvent> list = new List<StageObjEvent>();
    #endregion

    #region PublicField
    private SpriteRenderer background_sprite;

    private GameObject cachegameobj;
    private Transform cachetransform;

    [HideInInspector]
    public bool check;
    #endregion

    #region Property
    public string Location { get { return _location; } }
    public string Tag { get { return _tag; } }
    public List<StageObjEvent> EventList { get { return list; } }
    public GameObject CacheGameObject
    {
        get
        {
            if (cachegameobj == null)
            {
                cachegameobj = gameObject;
            }
            return cachegameobj;
        }
    }
    public Transform CacheTransform
    {
        get
        {
            if (cachetransform == null)
            {
                cachetransform = transform;
            }
            return cachetransform;
        }
    }
    public string ObjName
    {
        get
        {
            return CacheGameObject.name;
        }
    }
    public Transform BackGround { get { return background; } }
    public SpriteRenderer BackGroundSprite
    {
        get
        {
            if (background_sprite == null)
            {
                // Looked up on first use. A background without a SpriteRenderer returns null, so
                // the lookup repeats on each call.
                background_sprite = background.GetComponent<SpriteRenderer>();
            }
            return background_sprite;
        }
    }

    [ContextMenu("BackGroundInit")]
    private void BackGroundInit()
    {
        if (background == null)
        {
            // Only direct children are searched, in name order, and the first one tagged
            // BackGround is used; an already assigned background is kept.
            var children = from Transform t in CacheTransform
                           orderby t.name
                           select t;

            foreach (var child in children)
            {
                if (child.tag == "BackGround")
                {
                    background = child;
                    break;
                }
            }
        }
    }
    #endregion

    #region Method
    private void Awake()
    {
        AnchorInit();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        Transform parent = transform;

        // Clearing first makes Init repeatable. The list then follows a depth-first, name-sorted
        // order, for example A, A/a, A/a/x, A/b, B.
        list.Clear();

        var children1 = from Transform t in parent
                        orderby t.name
                        select t;

        foreach (var child1 in children1)
        {
            // This object's own StageObjEvent is not collected, and children deeper than three
            // levels are not visited.
            AddList(child1);

            var children2 = from Transform t in child1
                            orderby t.name
                            select t;

            foreach (var child2 in children2)
            {
                AddList(child2);

                var children3 = from Transform t in child2
                                orderby t.name
                                select t;
                foreach (var child3 in children3)
                {
                    AddList(child3);
                }
            }
        }
    }

    /// <summary>
    /// 位置調整の初期化
    /// </summary>
    public void AnchorInit()
    {
        // Only direct children are checked. Each one with a tk2dCameraAnchor is pinned to
        // Camera.main at its middle centre with no pixel offset and updated at once.
        var anchors = from Transform t in CacheTransform
                      orderby t.name
                      select t;

        foreach (var anc in anchors)
        {
            var anchor = anc.GetComponent<tk2dCameraAnchor>();
            if(anchor != null)
            {
                anchor.AnchorCamera = Camera.main;
                anchor.AnchorOffsetPixels = Vector2.zero;
                anchor.AnchorPoint = tk2dBaseSprite.Anchor.MiddleCenter;
                anchor.ForceUpdateTransform();
            }
        }
    }

    /// <summary>
    /// リストに追加
    /// </summary>
    /// <param name="obj"></param>
    private void AddList(Transform obj)
    {
        var e = obj.GetComponent<StageObjEvent>();
        // Contains skips a component that is already listed, so each one gets Init called at most
        // once per rebuild.
        if (e != null && !list.Contains(e))
        {
            e.Init();
            list.Add(e);
        }
    }
    #endregion
}
