/*
 * Holds the game state; Awake publishes the instance, and showpopupComplete shows the assigned
 * menuComplete.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {
    public static GamePlay Instance;
    public GameState GameStatus;
    public GameObject menuComplete;

    void Awake()
    {
        Instance = this;
    }

    public void showpopupComplete()
    {
        menuComplete.SetActive(true);
    }
}
