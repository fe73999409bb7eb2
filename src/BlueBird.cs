/*
 * Places a bird on a stage background and, after a delay read from PlayerPrefs, plays a one-off
 * flight animation with a particle effect. Init must run before Update does anything: it picks the
 * stage, parents the object there, hides the renderer and particles, and starts the timer. Update
 * then rolls each frame for AnimationStart, and CompletedDestroy re-runs Init to put the bird back
 * in its waiting state.
 */
using UnityEngine;

public class BlueBird : MonoBehaviour
{
    #region SerializeField
    [SerializeField]
    private Animator anima = null;

    [SerializeField]
    private ParticleSystem kirakira = null;
    #endregion

    #region PrivateField
    private GameObject _cachegameobj = null;
    #endregion

    #region Property
    public GameObject CacheGameObject
    {
        get
        {
            if (_cachegameobj == null)
            {
                _cachegameobj = gameObject;
            }
            return _cachegameobj;
        }
    }

    public int NowStageID { get; private set; }
    #endregion

    #region PublicField
    private string animakey;
    private StageGroup stage;
    private float time;
    private int rate;
    private bool isinit;
    private bool isanima;
    /// <summary>
    /// Stays negative until Init first reads PlayerPrefs, so the delay and the rate are read only
    /// once.
    /// </summary>
    private float update = -1f;
    #endregion

    #region Method

    #region PublicMethod
    public void Init()
    {
        if (stage == null)
        {
            stage = Singleton<StageGroup>.Instance;
        }

        //今のステージのバックグラウンドに配置
        int id = 0;
        // A 60 in 100 chance keeps the bird on the current stage; otherwise it goes to any index
        // of GroupList, which may also be the current one.
        if (Random.Range(0, 100) < 60)
        {
            id = stage.NowStageID();
        }
        else
        {
            id = Random.Range(0, stage.GroupList.Count);
        }
        NowStageID = id;
        Transform t = transform;
         t.parent = stage.GroupList[id].BackGround;
        t.localPosition = Vector3.right * 5f + Vector3.back * 2f;
        // Setting the rotation to identity also clears the 180 degree flip that AnimationStart
        // applies for the left animation.
        t.rotation = Quaternion.identity;
        t.localScale = Vector3.one;

        time = Time.timeSinceLevelLoad;
        if (update < 0f)
        {
            update = PlayerPrefs.GetFloat("birdupdate", 10f);
            rate = PlayerPrefs.GetInt("birdrate", 100);
        }
        CacheGameObject.GetComponent<Renderer>().enabled = false;
        kirakira.gameObject.SetActive(false);

        isinit = true;
    }

    private void AnimationStart()
    {
        if(CacheGameObject.activeInHierarchy)
        {
            AudioController.Play("鳥");
        }

        animakey = (Random.Range(0, 100) < 50)?
             "右方向アニメーション" : "左方向アニメーション";

        if(animakey == "左方向アニメーション")
        {
            CacheGameObject.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
        }

        CacheGameObject.GetComponent<Renderer>().enabled = true;
        anima.Play(animakey);
        kirakira.gameObject.SetActive(true);
    }
    #endregion

    private void Update()
    {
        if (!isinit) return;

        if (!isanima && kirakira.gameObject.activeSelf && !kirakira.isPlaying)
        {
            kirakira.gameObject.SetActive(false);
        }

        float timer = (Time.timeSinceLevelLoad - time);
        // With the defaults of 10 and 100, the first frame 10 seconds after Init starts the
        // animation. A lower rate turns this into a roll on every frame, so the start is delayed
        // further at random.
        if (timer >= update)
        {
            if(Random.Range(0, 100) < rate && !isanima)
            {
                isanima = true;
                AnimationStart();
            }
        }
    }

    public void CompletedDestroy()
    {
        Init();
        time = Time.timeSinceLevelLoad;
        isanima = false;
        anima.Play("待機");
    }
    #endregion

}
