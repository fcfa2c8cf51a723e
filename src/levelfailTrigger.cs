/*
 * Fails the level through LevelHandler when a collider tagged "Flesh" enters this trigger.
 */
using UnityEngine;

public class levelfailTrigger : MonoBehaviour {

	void OnTriggerEnter (Collider other) {

		if(other.gameObject.tag == "Flesh")
		{
			Debug.Log("Warr gye level fail o gya ");
			LevelHandler._instance.levelFailedFunction();
		}
	}
}
