// Stand-in for NGUI's UIEventTrigger: lists of EventDelegates run when the object is pressed, released, clicked or dragged.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	/// <summary>The trigger whose delegates are running.</summary>
	public static UIEventTrigger current;

	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onDrag = new List<EventDelegate>();
	public List<EventDelegate> onDragEnd = new List<EventDelegate>();

	public void OnPress(bool pressed) { Run(pressed ? onPress : onRelease); }
	public void OnClick() { Run(onClick); }
	public void OnDrag(Vector2 delta) { Run(onDrag); }
	public void OnDragEnd() { Run(onDragEnd); }

	void Run(List<EventDelegate> list)
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(list); }
		finally { current = null; }
	}
}
