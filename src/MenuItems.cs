/*
 * Adds an editor menu command that erases all saved PlayerPrefs.
 */
using UnityEngine;
using UnityEditor;
public class MenuItems
{

    [MenuItem("Edit/Delete All PlayerPrefs")]
    static void NewMenuOption()
    {
        PlayerPrefs.DeleteAll();
    }

}
