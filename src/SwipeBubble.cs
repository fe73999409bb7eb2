using UnityEngine;

/// <summary>
/// 泡を擦って剥がす
/// ゲーム11専用
/// </summary>
public class SwipeBubble : MonoBehaviour
{
	// マネージャーオブジェクト
	public GameManager02 manager;

	// マウスポジション
	private Vector3 start_pos;
	/// <summary>
	/// Offset from the press point, measured anew on every drag frame, not per frame delta.
	/// </summary>
	private Vector3 direction_pos;

	/// <summary>
	/// マウスダウン
	/// </summary>
	private void OnMouseDown()
	{
		// マウスポジションを取得
		start_pos = Input.mousePosition;
	} // void OnMouseDown()

	/// <summary>
	/// マウスドラッグ
	/// </summary>
	private void OnMouseDrag()
	{
		// マウスの方向を取得
		direction_pos = Input.mousePosition - start_pos;

		// Runs every drag frame, so fading speed depends on frame rate as well as drag distance.
		ScrubAction();
	} // void OnMouseDrag()

	/// <summary>
	/// 擦る挙動
	/// </summary>
	private void ScrubAction()
	{
		//今の時間を加算し、泡が消えるスピードを決める
		float t = 0f;   // 繰り返すたびに計算
		// t restarts at zero each call and is never read, so it has no effect on the fade.
		t = t + Time.deltaTime;

		SpriteRenderer bobble = GetComponent<SpriteRenderer>();

		// Only one axis applies per frame, x checked first; offsets within 50 pixels on both axes
		// do nothing. Each frame lerps alpha toward zero by offset*0.0005, e.g. 200 px removes 10%
		// of the remaining alpha.
		if(direction_pos.x > 50)
		{
			float trans = Mathf.Lerp(bobble.color.a, 0f, direction_pos.x * 0.0005f);
			bobble.SetColor(trans);
		}else if(direction_pos.x < -50)
		{
			float trans = Mathf.Lerp(bobble.color.a, 0f, direction_pos.x * -0.0005f);
			bobble.SetColor(trans);
		}else if(direction_pos.y > 50)
		{
			float trans = Mathf.Lerp(bobble.color.a, 0f, direction_pos.y * 0.0005f);
			bobble.SetColor(trans);
		}else if(direction_pos.y < -50)
		{
			float trans = Mathf.Lerp(bobble.color.a, 0f, direction_pos.y * -0.0005f);
			bobble.SetColor(trans);
		}

		// 泡が一定の透過度になったら、削除
		if(bobble.color.a < 0.2f)
		{
			// モンテのいる部屋へ戻る
			manager.SendMessage("BubbleAfter", SendMessageOptions.DontRequireReceiver);
		}
	} // void ScrubAction()
} // public class SwipeBubble
