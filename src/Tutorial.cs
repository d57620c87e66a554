/*
 * Shows a one-step tutorial hint chosen by the current level number. Start moves a pointer child,
 * sets its rotation and scale, writes the hint text and sets the game status to Tutorial, which
 * stops normal play. ClickBtn sets the status back to Playing. It then uses the id saved by Start
 * to run the action the hint pointed at, or to hide the tutorial.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
    public GameObject Canvas;
	public TMPro.TextMeshProUGUI tuto;
	/// <summary>
	/// Links the level's case in Start to the action in ClickBtn; 0 means no tutorial.
	/// </summary>
	private int id;
    void Start()
    {
        switch (game_controller.current.current_level)
        {
            case 1:
                SetTutorial(new Vector3(-140, 170, 250));
                // Only level 1 scales child 1 of the pointer to 100; the other cases reset it to
                // 1.
                transform.GetChild(0).GetChild(1).localScale = new Vector2(100, 100);
                tuto.text = "Tap where you want to throw";
                id = 1;
                break;
            case 2:
                SetTutorial(new Vector3(-186, -400, 90));
                transform.GetChild(0).GetChild(1).localScale = new Vector2(1, 1);
                tuto.text = "Tap here to switch bubbles";
                id = 2;
                break;
            case 3:
                SetTutorial(new Vector3(170, -590, 90));
                transform.GetChild(0).GetChild(1).localScale = new Vector2(1, 1);
                tuto.text = "Tap here to get boost items";
                id = 3;
                break;
            case 4:
                SetTutorial(new Vector3(-360, 140, 230));
                // SetTutorial has just set the rotation to 230 degrees, and this overrides it with
                // -50.
                transform.GetChild(0).localRotation = Quaternion.Euler(0, 0, -50);
                transform.GetChild(0).GetChild(1).localScale = new Vector2(1, 1);
                tuto.text = "Bounce off walls to make skill shots";
                id = 4;
                break;
            case 5:
                // Level 5 aims at the third child of Items rather than at a fixed spot, so it sets
                // the Tutorial status itself instead of calling SetTutorial.
                transform.GetChild(0).position = GameObject.Find("Canvas").transform.Find("Items").GetChild(2).position;
                transform.GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
                GamePlay.Instance.GameStatus = GameState.Tutorial;
                transform.GetChild(0).GetChild(1).localScale = new Vector2(1, 1);
                tuto.text = "Tap here to get boost Items";
                id = 5;
                break;

            case 61:
                SetTutorial(new Vector3(0, 80, 250));
                transform.GetChild(0).GetChild(1).localScale = new Vector2(1, 1);
                tuto.text = "Tap here to break the chain!";
                id = 1;
                break;
            default:
                gameObject.SetActive(false);
                id = 0;
                break;
        }
    }

    public void SetTutorial(Vector3 pos)
    {
        // x and y become the local position and z is used as the rotation angle, e.g. (-186, -400,
        // 90) places it at -186,-400 turned 90 degrees.
        transform.GetChild(0).localPosition = new Vector2(pos.x, pos.y);
        transform.GetChild(0).localRotation = Quaternion.Euler(0,0,pos.z);
        GamePlay.Instance.GameStatus = GameState.Tutorial; 
    }

    public void ClickBtn()
    {
        GamePlay.Instance.GameStatus = GameState.Playing;

        switch (id)
        {

            case 2:
                mainscript.Instance.ChangeBoost();
                break;
            case 3:
                Canvas.GetComponent<AnimationManager>().ThreeBallsBoost();
                break;
            case 5:
                mainscript.Instance.clickItemFree(2);
                // The key is the text name of the RedBallBoost enum value.
                PlayerPrefs.SetInt("" + BoostType.RedBallBoost, 0);
                break;
            // Ids 1 and 4 have no action of their own and only hide the tutorial; level 61 also
            // saves id 1.
            default:
                gameObject.SetActive(false);
                id = 0;
                break;

                
        }

    }

}
