/*
 * Three public methods each pass a fixed tag to the inherited ExecutionEvent, which invokes the
 * matching registered delegate.
 */
using UnityEngine;

namespace EscapeSystem
{
    public class BgHeartRoom : BaseBgMethod
    {
        // 窓クリック
        public void HeartRoomWindow() => ExecutionEvent("ハート部屋窓");

        // 窓開け部屋クリック
        public void HeartRoomWindowOpen() => ExecutionEvent("ハート部屋窓開");

        // ノートマーククリック
        public void HeartRoomNote() => ExecutionEvent("ハート部屋ノート");
    }
} // namespace EscapeSystem
