using UnityEngine;

public class gate : MonoBehaviour {
    int gate_id;
	// Use this for initialization
	void Start () {
       
        // This expects names such as "xxxxxx(3)", where removing ")" and the first six characters
        // leaves the number; other names make int.Parse throw.
        string gate_name = transform.name.Replace(")", string.Empty);
        gate_name = gate_name.Substring(6);

        gate_id = int.Parse(gate_name);
        // A stored 1 for this gate plays the opened state (2) of the animator.
        if (PlayerPrefs.GetInt("gate" + gate_id) == 1)
        {
            transform.GetComponent<Animator>().SetInteger("gate_status", 2);
        }
	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
