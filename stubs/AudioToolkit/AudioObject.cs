// Stand-in for ClockStone Audio Toolkit's AudioObject: a placeholder clip with its ID and length (made with new, on no GameObject).
using UnityEngine;

public class AudioObject : MonoBehaviour
{
	string id;
	float length;

	public AudioObject() { }
	public AudioObject(string audioID, float clipLength)
	{
		id = audioID;
		length = clipLength;
	}

	public string audioID { get { return id; } }
	public float clipLength { get { return length; } }
}
