/*
 * Each public method passes its own fixed tag to the inherited ExecutionEvent. Until a delegate is
 * registered for that tag, the call does nothing beyond a log message.
 */
using UnityEngine;

namespace EscapeSystem
{
    public class BgEntrance : BaseBgMethod
    {
        // ハートの部屋へ移動矢印クリック
        public void HeartMove() => ExecutionEvent("ハート部屋移動");

        // クラブの部屋へ移動矢印クリック
        public void ClubMove() => ExecutionEvent("クラブ部屋移動");

        // ダイヤの部屋へ移動矢印クリック
        public void DiamondMove() => ExecutionEvent("ダイヤ部屋移動");

        // スペードの部屋へ移動矢印クリック
        public void SpadeMove() => ExecutionEvent("スペード部屋移動");

        // ジョーカーの部屋へ移動矢印クリック
        public void JokerMove() => ExecutionEvent("ジョーカー部屋移動");
    }
} // namespace EscapeSystem
