/*
 * Empty component with only a public constructor and no behavior.
 */
using UnityEngine;

public class ZenvirixEventListener : MonoBehaviour
{
	public ZenvirixEventListener(){}
}
