/*
 * Fades this object's sprite while the mouse drags over it. OnMouseDown records the start
 * position, and each drag frame measures the offset and calls ScrubAction. ScrubAction lowers
 * alpha and sends "PencilAfter" to the manager once alpha falls below 0.4.
 */
using UnityEngine;

public class SwipePencil : MonoBehaviour
{
	// マネージャーオブジェクト
	[SerializeField] public GameManager19 manager; // ノートページトレース用

	// マウスポジション
	private Vector3 start_pos;
	private Vector3 direction_pos;

	void Reset()
	{
		manager = GetComponent<GameManager19>();
	}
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

		ScrubAction();
	} // void OnMouseDrag()

	/// <summary>
	/// 擦る挙動
	/// </summary>
	private void ScrubAction()
	{
		//今の時間を加算し、泡が消えるスピードを決める
		float t = 0f;   // 繰り返すたびに計算
		t = t + Time.deltaTime;

		SpriteRenderer pencil = GetComponent<SpriteRenderer>();

		// A horizontal offset takes priority over a vertical one, and offsets within 50 pixels
		// leave alpha unchanged. A 200-pixel drag to the right from alpha 1 gives Lerp(1, 0, 0.04)
		// = 0.96, and the same offset on the next frame gives 0.9216.
		if(direction_pos.x > 50)
		{
			float trans = Mathf.Lerp(pencil.color.a, 0f, direction_pos.x * 0.0002f);
			pencil.SetColor(trans);
		}else if(direction_pos.x < -50)
		{
			float trans = Mathf.Lerp(pencil.color.a, 0f, direction_pos.x * -0.0002f);
			pencil.SetColor(trans);
		}else if(direction_pos.y > 50)
		{
			float trans = Mathf.Lerp(pencil.color.a, 0f, direction_pos.y * 0.0002f);
			pencil.SetColor(trans);
		}else if(direction_pos.y < -50)
		{
			float trans = Mathf.Lerp(pencil.color.a, 0f, direction_pos.y * -0.0002f);
			pencil.SetColor(trans);
		}

		// 鉛筆が一定の透過度になったら、削除
		if(pencil.color.a < 0.4f)
		{
			// モンテのいる部屋へ戻る
			manager.SendMessage("PencilAfter", SendMessageOptions.DontRequireReceiver);
		}
	} // void ScrubAction()
} // public class SwipePencil
