using UnityEngine;

public class mainscript : MonoBehaviour {
    public static mainscript Instance;
    public GameObject ball;
    public GameObject nextBall;
    // One boost ball for each item of the Canvas's "Items" panel.
    public GameObject[] boostBalls;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The ball ready to throw and the next ball change roles and places.
    /// </summary>
    public void ChangeBoost()
    {
        Vector3 pos = ball.transform.localPosition;
        ball.transform.localPosition = nextBall.transform.localPosition;
        nextBall.transform.localPosition = pos;
        GameObject swap = ball;
        ball = nextBall;
        nextBall = swap;
    }

    /// <summary>
    /// The boost ball of item i takes the place of the ball to throw, without spending a stored one.
    /// </summary>
    public void clickItemFree(int i)
    {
        boostBalls[i].transform.localPosition = ball.transform.localPosition;
        boostBalls[i].SetActive(true);
        ball.SetActive(false);
        ball = boostBalls[i];
    }
}
