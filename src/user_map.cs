using UnityEngine;
using UnityEngine.UI;

public class user_map : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        var current_level = game_controller.current.get_level_active();
        setindex(current_level);
	 }
	

	// Update is called once per frame
	void Update () {
	
	}

    void setindex(int level)
    {
        // The label shows the next level to play, which is the cleared count plus one.
        transform.GetChild(3).GetChild(0).GetComponent<Text>().text = (level+1).ToString();
        // The map moves to sibling position cleared/10, one step for every 10 cleared levels.
        transform.SetSiblingIndex(level / 10);
    }

}
