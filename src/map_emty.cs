/*
 * Map section that unlocks when its gate number is not above the active gate. It then shows the
 * total stars earned in its ten levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class map_emty : MonoBehaviour {
    int currentGate;
    public Text numbStar;
    int numb;
	void Start () {
	    string gate_name = transform.name.Replace(")", string.Empty);
        // Skips the first 7 characters after stripping ')' to leave the gate number.
        gate_name = gate_name.Substring(7);
        currentGate = int.Parse(gate_name);
        var active_gate = game_controller.current.get_gate_active();
        if (currentGate <= active_gate)
        {
            activemap();
        }

        
	}
	
	// Update is called once per frame
	void Update () {

        
	
	}

    void activemap()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(false);
        for (int i = 1; i < 11; i++)
        {
           // For gate 2 this adds the star counts of Level.021 through Level.030.
           numb+=PlayerPrefs.GetInt(string.Format("Level.{0:000}.StarsCount", (currentGate*10)+i));
        }
        numbStar.text = numb + "/30";
    }
}
