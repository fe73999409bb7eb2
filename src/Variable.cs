/*
 * Holds the scene references for the shared room: a serialized TweenPosCon nests a ClubRoom with
 * the left and right cushion TweenPositions, which callers reach through
 * GetTweenPosCon.GetClubRoom.
 */
using System;
using UnityEngine;

/// <summary>
/// 共通部屋のシーン側の参照
/// </summary>
public class Variable : MonoBehaviour
{
    #region Class
    /// <summary>
    /// TweenPositionの参照
    /// </summary>
    [Serializable]
    public class TweenPosCon
    {
        /// <summary>
        /// クローバー部屋のTweenPosition
        /// </summary>
        [Serializable]
        public class ClubRoom
        {
            /// <summary>
            /// 左クッション
            /// </summary>
            public TweenPosition leftCusion;
            /// <summary>
            /// 右クッション
            /// </summary>
            public TweenPosition rightCushion;
        }

        /// <summary>
        /// Built by the initializer so GetClubRoom is not null on an instance made in code; Unity
        /// replaces it with the Inspector's values when it deserializes.
        /// </summary>
        [SerializeField]
        private ClubRoom clubroom = new ClubRoom();

        /// <summary>
        /// クローバー部屋
        /// </summary>
        public ClubRoom GetClubRoom { get { return clubroom; } }
    }
    #endregion

    #region SerializeField
    /// <summary>
    /// Initialized for the same reason, so GetTweenPosCon never starts out null.
    /// </summary>
    [SerializeField]
    private TweenPosCon tweenposcon = new TweenPosCon();
    #endregion

    #region Property
    /// <summary>
    /// TweenPosition一覧
    /// </summary>
    public TweenPosCon GetTweenPosCon { get { return tweenposcon; } }
    #endregion
}
