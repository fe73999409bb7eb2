/*
 * Exposes a single public GameObject reference and has no behaviour.
 */
using UnityEngine;

public class Lamp : MonoBehaviour
{
	public GameObject lampObj;
}
