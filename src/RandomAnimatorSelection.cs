/*
 * Assigns one of two animator controllers in Awake. Random.Range(0, 10) yields 0 to 9, and five of
 * those are even, so each controller is picked half the time.
 */
using UnityEngine;

public class RandomAnimatorSelection : MonoBehaviour {

	public RuntimeAnimatorController animatorNo1, animatorNo2;
	Animator animator;
	// Use this for initialization
	void Awake () 
	{
		animator = gameObject.GetComponent<Animator>();
		if(Random.Range(0, 10) % 2 == 0)
		{
			animator.runtimeAnimatorController = animatorNo1;
		}
		else
		{
			animator.runtimeAnimatorController = animatorNo2;			
		}
	}
}
