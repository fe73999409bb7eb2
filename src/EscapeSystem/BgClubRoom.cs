/*
 * Exposes one parameterless public method per tag, each calling the inherited ExecutionEvent with
 * its fixed tag string. The action taken therefore depends entirely on the delegate registered for
 * that tag, and an unregistered tag only produces a log message.
 */
using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// Every tag here is distinct, so each method maps to its own delegate. Changing a tag string
    /// requires the same change in the eventtags list and in the tag passed to SetEvent, or
    /// CommonMethod will not route it here.
    /// </summary>
    public class BgClubRoom : BaseBgMethod
    {
        // 窓クリック
        public void ClubRoomWindow() => ExecutionEvent("クローバー部屋窓");

        // 窓準備OKクリック
        public void ClubRoomWindowOpen() => ExecutionEvent("クローバー部屋窓開");

        // 左棚クリック
        public void ClubRoomShelfLeft() => ExecutionEvent("クローバー部屋棚左");

        // 右棚クリック
        public void ClubRoomShelfRight() => ExecutionEvent("クローバー部屋棚右");

        // 棚左上閉クリック
        public void ClubRoomShelfCloseTopLeft() => ExecutionEvent("クローバー部屋棚上左");

        // 棚左下閉クリック
        public void ClubRoomShelfCloseUnderLeft() => ExecutionEvent("クローバー部屋棚下左");

        // 棚左上開クリック
        public void ClubRoomShelfOpenTopLeft() => ExecutionEvent("クローバー部屋棚上左開");

        // 棚左下開クリック
        public void ClubRoomShelfOpenUnderLeft() => ExecutionEvent("クローバー部屋棚下左開");

        // 棚右上閉クリック
        public void ClubRoomShelfCloseTopRight() => ExecutionEvent("クローバー部屋棚上右");

        // 棚右下閉クリック
        public void ClubRoomShelfClsoeUnderRight() => ExecutionEvent("クローバー部屋棚下右");

        // 棚右上開クリック
        public void ClubRoomShelfOpenTopRight() => ExecutionEvent("クローバー部屋棚上右開");

        // 棚右下開クリック
        public void ClubRoomShelfOpenUnderRight() => ExecutionEvent("クローバー部屋棚下右開");

        // クッションをどかすイベント
        public void ClubRoomCushionLeft() => ExecutionEvent("クローバー部屋クッション左");

        // クッジョンを動かすイベント
        public void ClubRoomCushionRight() => ExecutionEvent("クローバー部屋クッション右");
    }
} // namespace EscapeSystem
