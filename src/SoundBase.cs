/*
 * Holds the sound clips; Awake publishes the instance as Instance.
 */
using UnityEngine;

public class SoundBase : MonoBehaviour {
    public static SoundBase Instance;
    public AudioClip[] popup;
    public AudioClip Purchasecomplete;

    void Awake()
    {
        Instance = this;
    }
}
