/*
 * Runs Facebook login from the UI. setInit starts the SDK if needed, then either logs in or goes
 * straight to afterlogin. A successful read-permission login leads to afterlogin. That method
 * gives a one-time gem reward tracked by the flagFB key, sets FBlogout to 0, asks for the 128x128
 * profile picture and hides the loginFb object. The picture callback stores the image as a sprite
 * in FB_Controller.saveAvatar. Sharing and the publish-permission popup do something only while
 * the user is logged in.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using Facebook.MiniJSON;
using System;
using UnityEngine.SocialPlatforms;


public class facebookingame : MonoBehaviour {


    public GameObject Panellogin;
    private string permissions;

    public void setInit()
    {
        // FB.Init finishes later, and initCallback then makes the same choice between login and
        // afterlogin.
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(initCallback, OnHideUnity);

        }
        else if (!FB.IsLoggedIn)
        {
            Facebooklogin();
        }
        else
        {
            afterlogin();
        }
    }

    void initCallback()
    {
        
            if (FB.IsInitialized)
            {
                FB.ActivateApp();

                if (!FB.IsLoggedIn)
                {
                    Facebooklogin();
                }
                else
                {

                    afterlogin();
                }
            }
            else
            {
                Debug.Log("Failed to Initialize the Facebook SDK");
            }
        
    }

    /// <summary>
    /// The SDK calls this when the game is hidden or shown; On is true when it is shown again, and
    /// timeScale 0 stops game time while it is hidden.
    /// </summary>
    void OnHideUnity(bool On)
    {
        if (On == true)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0;
        }
    }



    public void Facebooklogin()
    {
        List<string> permissionget = new List<string>();
        permissionget.Add("user_friends");
        // Only the read-permission request has a callback; the publish request that follows
        // reports to nothing here.
        FB.LogInWithReadPermissions(permissionget, LoginCallback);
        permissionget = new List<string>();
        permissionget.Add("publish_actions");
        FB.LogInWithPublishPermissions(permissionget);
    }
    void LoginCallback(ILoginResult result)
    {


        if (result.Error == null)
        {
            if (FB.IsLoggedIn)
            {
                afterlogin();
            }
        }
        else
        {
            Debug.Log("Connecting failed");
        }
    }
    void afterlogin()
    {
        // flagFB stays 0 until the first successful login, so the 40 gems are added once for each
        // set of saved data.
        if (PlayerPrefs.GetInt("flagFB") == 0)
        {
            PlayerPrefs.SetInt("Gems", PlayerPrefs.GetInt("Gems") + 40);
            PlayerPrefs.Save();
            if (game_controller.current.sound)
            {

                SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.Purchasecomplete);
            }


            PlayerPrefs.SetInt("flagFB", 1);
        }
           
        

        PlayerPrefs.SetInt("FBlogout", 0);

        GetUserInfo();
        // Only the object named loginFb hides itself; other objects that use this script stay
        // active.
        if(gameObject.name== "loginFb")
        gameObject.SetActive( false);
    }
    void GetUserInfo()
    {
        FB.API(Util.GetPictureURL("me", 128, 128, null), HttpMethod.GET, ProfilePicCallback);
      



    }

    void ProfilePicCallback(IGraphResult result)
    {
        if (result.Error == null)
        {
            // A pivot of (0,0) is the bottom-left corner of the texture.
            FB_Controller.saveAvatar = Sprite.Create(result.Texture, new Rect(0, 0, result.Texture.width, result.Texture.height), new Vector2(0, 0));
            
        }
    }

    public void shareGame()
    {

        if (FB.IsLoggedIn)
        {
            FB.ShareLink(new Uri("https://play.google.com/store/apps/details?id=" +
                            Application.identifier),
                            "Panda Bubble", "A Great Puzzle Game By Sample Studio For Free on Mobile!",
                            new Uri("http://games.example/more_game/images/panda_share.jpg"), null);
        }


    }
    public void Showpopuplogin()
    {
        if (FB.IsLoggedIn)
        {
            // Joins the granted permissions into one space-separated string, which is then
            // searched for publish_actions.
            foreach (string permission in AccessToken.CurrentAccessToken.Permissions)
            {
                permissions = permissions + " " + permission;
            }
            if (!permissions.Contains("publish_actions"))
            {
                Debug.Log("Login Facebook");
                Panellogin.SetActive(true);
               
            }
        }
    }
    public void LoginPublish()
    {
        List<string> permissions = new List<string>();
        permissions.Add("publish_actions");
        FB.LogInWithPublishPermissions(permissions);
    }
 

}
