using UnityEngine;
public class MenuItems
{

    /// <summary>
    /// This erases all saved progress, settings and rewards.
    /// </summary>
    static void NewMenuOption()
    {
        PlayerPrefs.DeleteAll();
    }

}
