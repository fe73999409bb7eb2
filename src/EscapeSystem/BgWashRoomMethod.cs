/*
 * Each public method forwards a fixed tag to the inherited ExecutionEvent, which runs the delegate
 * registered under that tag or logs a message. The two drain methods use separate tags.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EscapeSystem
{
	public class BgWashRoomMethod : BaseBgMethod
	{
		// パイプクリック
		public void WashRoomPipe() => ExecutionEvent("パイプ(洗面所)");

		// 排水口クリック左
		public void WashRoomDrainOutletLeft() => ExecutionEvent("排水口(洗面所左)");

		// 排水口クリック右
		public void WashRoomDrainOutletRight() => ExecutionEvent("排水口(洗面所右)");

		// 水道クリック
		public void WashRoomWater() => ExecutionEvent("水道(洗面所)");

		// トイレクリック
		public void Toilet() => ExecutionEvent("トイレ");

		// シャワールームクリック
		public void Shower() => ExecutionEvent("シャワー");
    }
} // namespace EscapeSystem
