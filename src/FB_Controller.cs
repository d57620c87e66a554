using UnityEngine;

public class FB_Controller : MonoBehaviour {
    // The profile picture of the logged-in player.
    public static Sprite saveAvatar;
}
