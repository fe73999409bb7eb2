/*
 * Each public method runs the delegate registered under its fixed tag through the inherited
 * ExecutionEvent, which logs a message instead when that tag has none.
 */
using UnityEngine;

namespace EscapeSystem
{
    public class BgBookRoom : BaseBgMethod
    {
        // ゴミ箱クリック
        public void TrashBox() => ExecutionEvent("ゴミ箱(書籍)");

        // 隠す本棚クリック
        public void DeskShelf() => ExecutionEvent("引き出し(書籍)");

        //　レバークリック
        public void Lever() => ExecutionEvent("レバー(書籍)");

        // 地下研究所へ移動矢印クリック
        public void LabMove() => ExecutionEvent("地下研究所へ移動");
    }
} // namespace EscapeSystem
