/*
 * Each public method forwards a fixed tag to the inherited ExecutionEvent. The three fence methods
 * use separate tags, so each needs its own delegate registered through SetEvent.
 */
using UnityEngine;

namespace EscapeSystem
{
    public class BgUnderGrandCorridorMethod : BaseBgMethod
    {
        // 柵左クリック
        public void FenceCorridorLeft() => ExecutionEvent("柵左(地下廊下)");

        //　柵中クリック
        public void FenceCorridorCenter() => ExecutionEvent("柵中(地下廊下)");

        // 柵右クリック
        public void FenceCorridorRight() => ExecutionEvent("柵右(地下廊下)");

        // テンキークリック
        public void CorridorTenKey() => ExecutionEvent("テンキー(地下廊下)");

        // 絨毯クリック
        public void CorridorCarpet() => ExecutionEvent("絨毯(地下廊下)");
    }
} // namespace EscapeSystem
