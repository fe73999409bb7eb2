/*
 * Each public method calls the inherited ExecutionEvent with a fixed tag. The left and right
 * variants use separate tags, so each side needs its own registered delegate.
 */
using UnityEngine;

namespace EscapeSystem
{
    public class BgNormalCorridor : BaseBgMethod
    {
        // 窓クリック左
        public void RoomWindowLeft() => ExecutionEvent("窓(通常廊下左)");

        // 窓クリック右
        public void RoomWindowRight() => ExecutionEvent("窓(通常廊下右)");

        // 通常廊下柵左クリック
        public void NCorridorFenceLeft() => ExecutionEvent("柵(通常廊下左)");

        // 通常廊下柵右クリック
        public void NCorridorFenceRight() => ExecutionEvent("柵(通常廊下右)");

        // 寝室へ移動矢印クリック
        public void SleepRoomMove() => ExecutionEvent("寝室へ移動");
    }
} // namespace EscapeSystem
