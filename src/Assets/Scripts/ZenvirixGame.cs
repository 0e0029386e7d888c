/*
 * Component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class ZenvirixGame : MonoBehaviour
{
	public ZenvirixGame(){}
	
	void Start ()
	{
	}
	void Update ()
	{
	}
}
