/*
 * Singleton that persists across scene loads and holds the global game state: the current level,
 * win and start flags, and the sound and music settings read from PlayerPrefs. Progress is worked
 * out by counting levels whose Score entry is above zero.
 */
using UnityEngine;

public class game_controller : MonoBehaviour {
    public static game_controller current;
    [HideInInspector]
    public int current_level;
    [HideInInspector]
    public bool startGame;
    [HideInInspector]
    public bool win;
    [HideInInspector]
    public bool sound;
    [HideInInspector]
    public bool music;
    [HideInInspector]
    public int sale;
    [HideInInspector]
    public int proportion;
    [HideInInspector]
    public bool firtstart=true;
    public int maxlevel;
    void Awake()
    {
        // A second copy destroys itself so that current keeps pointing to the first instance; the
        // lines after the if/else still run on that copy.
        if (current)  // check to see if there is an instance of the object already - if so remove the duplicate
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            current = this;
            /* Allows this game object to be persistent between scenes */ 
            DontDestroyOnLoad(this.gameObject);
        }
        startGame = true;
        soundcheck();
    }

	// Use this for initialization
	void Start () {
		
	}

    void soundcheck()
    {
        // A stored 0, which is also what GetInt returns for a missing key, means on.
        if(PlayerPrefs.GetInt("Sound") == 0){
            sound = true;
        }
        else
        {
            sound = false;
        }
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            music = true;
        }
        else
        {
            music = false;
        }
    }
    public int get_level_active()
    {

        return count_level();
       
    }

    public int get_gate_active()
    {
        // Ten levels make one gate: e.g. 23 scored levels give gate 2.
        return count_level() / 10 ;
    
    }

    int count_level()
    {
        int count = 0;
        // Checks the keys Score0 through Score(maxlevel-1).
        for (int i = 0; i < maxlevel; i++)
        {
            if(PlayerPrefs.GetInt("Score" + i) > 0)
            {
                count++;
            }
        }
        return count;
    }

    public void turnoffSound()
    {
        // AudioListener.volume is global, so this mutes all audio at once.
        AudioListener.volume = 0f;
    }
    public void turnonSound()
    {
        AudioListener.volume = 1f;
    }
}
