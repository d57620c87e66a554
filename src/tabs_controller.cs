/*
 * Switches between tab panels. Button child i goes with the panel named Panel plus i. Choosing a
 * tab shows its panel and its btn_off image, while every other tab shows btn_on and hides its
 * panel.
 */
using UnityEngine;

public class tabs_controller : MonoBehaviour {
    public GameObject btn_group;
    public GameObject PanelGroup;
   
	// Use this for initialization
	void Start () {
	}
    public void changTab(int id)
    {
        // -1 closes all tabs after a one-second wait instead of choosing one.
        if (id == -1)
        {
            // Invoke finds delay by its name, so this string must match the method name.
            Invoke("delay", 1);
        }
        else
        {
            // The number of button children sets how many panels are changed, so each index needs
            // a matching Panel child under PanelGroup.
            for (int i = 0; i < btn_group.transform.childCount; i++)
            {
                if (i == id)
                {
                    PanelGroup.transform.FindChild("Panel" + i).gameObject.SetActive(true);
                    btn_group.transform.GetChild(i).transform.FindChild("btn_off").gameObject.SetActive(true);
                    btn_group.transform.GetChild(i).transform.FindChild("btn_on").gameObject.SetActive(false);
                }
                else
                {
                    PanelGroup.transform.FindChild("Panel" + i).gameObject.SetActive(false);
                    btn_group.transform.GetChild(i).transform.FindChild("btn_off").gameObject.SetActive(false);
                    btn_group.transform.GetChild(i).transform.FindChild("btn_on").gameObject.SetActive(true);
                }


            }
        }

    }

    /// <summary>
    /// Puts every tab into the unchosen state, the same result as changTab with an id that matches
    /// no button.
    /// </summary>
    void delay()
    {
        for (int i = 0; i < btn_group.transform.childCount; i++)
        {
            PanelGroup.transform.FindChild("Panel" + i).gameObject.SetActive(false);
            btn_group.transform.GetChild(i).transform.FindChild("btn_off").gameObject.SetActive(false);
            btn_group.transform.GetChild(i).transform.FindChild("btn_on").gameObject.SetActive(true);
        }
    }
}
