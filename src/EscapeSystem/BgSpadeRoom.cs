/*
 * Each public method forwards a fixed tag to the inherited ExecutionEvent, which runs the delegate
 * registered for it or logs a message.
 */
using UnityEngine;

namespace EscapeSystem
{
    public class BgSpadeRoom : BaseBgMethod
    {
        // ジャグリングピンクリック
        public void JugglingPin() => ExecutionEvent("ジャグリングのピン");

        // ピエロ人形クリック
        public void Pierrot() => ExecutionEvent("ピエロ");

        // キャノンクリック
        public void Canon() => ExecutionEvent("キャノン");

        // 一輪車クリック
        public void Unicycle() => ExecutionEvent("一輪車");
    }
} // namespace EscapeSystem
