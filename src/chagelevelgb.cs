using UnityEngine;

public class chagelevelgb : MonoBehaviour {
	int level;
	public Sprite[ ] bg;
	// Use this for initialization
	void Start () {


		// Ten levels share one background, so levels 1–10 use bg[0] and level 11 uses bg[1]; bg
		// needs at least (last level - 1)/10 + 1 entries.
		transform.GetComponent<SpriteRenderer> ().sprite = bg [(game_controller.current.current_level -1)/ 10];

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
