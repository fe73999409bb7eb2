/*
 * Holds two public GameObject references and has no behaviour of its own.
 */
using UnityEngine;

public class EntranceTenkey : MonoBehaviour
{
	public GameObject entranceTenkeyOpen;
	public GameObject entranceTenkeyClose;
}
