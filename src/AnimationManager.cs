using UnityEngine;

public class AnimationManager : MonoBehaviour {

    /// <summary>
    /// This shows the boost items of the "Items" panel.
    /// </summary>
    public void ThreeBallsBoost()
    {
        transform.Find("Items").gameObject.SetActive(true);
    }
}
