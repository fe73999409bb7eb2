/*
 * Maps each parameterless public method to a fixed tag and calls the inherited ExecutionEvent.
 * That call invokes the delegate registered for the tag, or logs a message when none is
 * registered.
 */
using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// Tags are matched by exact string, so any edit must keep each tag identical to the registered
    /// one.
    /// </summary>
    public class BgDiaRoom : BaseBgMethod
    {
        // 窓クリック
        public void DiaRoomWindow() => ExecutionEvent("ダイヤ部屋窓");
        // 窓開け状態クリック
        public void DiaRoomWindowOpen() => ExecutionEvent("ダイヤ部屋窓開");
        
        // 引き出し左クリック
        public void DiaShelfLeft() => ExecutionEvent("ダイヤ部屋引き出し左");

        // 引き出し右クリック
        public void DiaShelfRight() => ExecutionEvent("ダイヤ部屋引き出し右");

        // ピアノクリック
        public void DiaRoomPiano() => ExecutionEvent("ダイヤ部屋ピアノ");

        // 喇叭持ち銅像クリック
        public void DiaTrumpetStatue() => ExecutionEvent("ダイヤ部屋ラッパ持ち銅像");

        // 喇叭なし銅像クリック
        public void DiaStatue() => ExecutionEvent("ダイヤ部屋ラッパなし銅像");

        // 絵画クリック
        public void DiaArt() => ExecutionEvent("ダイヤ部屋絵画");

        // 時計クリック
        public void DiaClock() => ExecutionEvent("ダイヤ部屋時計");
    }
} // namespace EscapeSystem
