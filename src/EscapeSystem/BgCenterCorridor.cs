/*
 * Each public method forwards a fixed tag to ExecutionEvent, so its behaviour comes only from
 * delegates registered through SetEvent.
 */
using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// A tag reaches this component through CommonMethod only if it is also listed in the inherited
    /// eventtags.
    /// </summary>
    public class BgCenterCorridor : BaseBgMethod
    {
        // 開閉レバー
        public void DoorRoomHundle() => ExecutionEvent("ハンドル(中央廊下)");

        // 通常廊下柵クリック
        public void FenceDoorRoom() => ExecutionEvent("柵(中央廊下)");

        // 立方体パズル用鍵
        public void DoorRoomKeyOnLever() => ExecutionEvent("鍵(中央廊下レバー式)");

        // 赤青黄緑鍵
        public void DoorRoomKeyOnDoor() => ExecutionEvent("鍵(中央廊下ドア)");

        // 設備室へ移動矢印クリック
        public void EquipmentRoomMove() => ExecutionEvent("設備室へ移動");
        
        // リビングへ移動矢印クリック
        public void LivingMove() => ExecutionEvent("リビングへ移動");
    }
} // namespace EscapeSystem
