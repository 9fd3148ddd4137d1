/*
 * Handles Facebook login through the SPFacebook singleton. Start hooks the init, auth and focus
 * events before calling Init. A successful init or login shows the logged-in objects, gives a
 * one-time 5 gem bonus guarded by the "loginfbkey" key and requests user data, which FixedUpdate
 * then copies into the UI. Invites add gems per recipient and store the recipient ids in
 * PlayerPrefs, and because IsAuthenticated and IsUserInfoLoaded are static they outlive this
 * object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class facebookcontroller : MonoBehaviour {

    static bool IsAuthenticated = false;

    public DefaultPreviewButton connectButton;
    public Text status;
    public Image avatar;

    public Text Location;
    public Text Language;
    public Text Mail;
    public Text Name;
    static bool IsUserInfoLoaded = false;
    public GameObject[] fb_objArray;

    DateTime dayvalue;
    DateTime currentime;
    TimeSpan countdowntime = new TimeSpan(0, -1, 0);

    /// <summary>
    /// Freezes all scaled time, including movement and Invoke timers, while the app is out of
    /// focus.
    /// </summary>
    void OnFocusChanged(bool focus) {

        if(!focus) {
            Time.timeScale = 0f;
         } else {
            Time.timeScale = 1f;
        }
    }


    /// <summary>
    /// Asks for email, publish and friends permissions; once logged in, further calls are ignored.
    /// The result arrives through OnAuth.
    /// </summary>
    public void Connect() {
        if(!IsAuthenticated)  {
            SA_Singleton<SPFacebook>.instance.Login("email,publish_actions,user_friends");
            SA_StatusBar.text = "Log in...";
        }
    }

    /// <summary>
    /// Clears both static flags, so FixedUpdate stops and the next Connect logs in again.
    /// fb_objArray[1] is the logged-out object and [0] the logged-in one, as OnInit sets them.
    /// </summary>
    public void LogOut() {
        IsUserInfoLoaded = false;
        IsAuthenticated = false;
        fb_objArray[1].SetActive(true);
        SA_Singleton<SPFacebook>.instance.Logout();
        fb_objArray[0].SetActive(false);
    }

    /// <summary>
    /// The handler is attached before the request so the reply is not missed, and OnUserDataLoaded
    /// detaches it so repeated loads do not stack handlers.
    /// </summary>
    void LoadUserData() {
        SA_Singleton<SPFacebook>.instance.OnUserDataRequestCompleteAction += OnUserDataLoaded;
        SA_Singleton<SPFacebook>.instance.LoadUserData();
        SA_StatusBar.text = "Loadin user data..";
    }

    /// <summary>
    /// The completion handler is attached after the invite call and removes itself when it runs.
    /// </summary>
    public void SendInv() {
        string title = "Invite Friends";
        string message = "Play with me!";
        SA_Singleton<SPFacebook>.instance.SendInvite(title, message, string.Empty, null);
        SA_Singleton<SPFacebook>.instance.OnAppRequestCompleteAction += OnAppRequestCompleteAction;
    }

    public void AppRequest() {
        SA_Singleton<SPFacebook>.instance.AppRequest("Come play this great game!", null);
    }

    /// <summary>
    /// Recipient ids are appended after the count saved in "listrange". For example, with
    /// "listrange" 4 and two recipients, the outer loop adds one gem per recipient (2 in all), and
    /// each pass stores the ids under "a4" and "a5" and sets "listrange" to 6. "timefb" keeps the
    /// time of the first successful request as a DateTime binary string.
    /// </summary>
    private void OnAppRequestCompleteAction(FBAppRequestResult result) {
        int pagecurrent = 0;
        if (PlayerPrefs.HasKey("listrange"))
        {
            Debug.Log("Getrange!");
            pagecurrent = PlayerPrefs.GetInt("listrange");
        }
        if (result.IsSucceeded) {
            Debug.Log("App request succeeded");
            Debug.Log("ReuqetsId: " + result.ReuqestId);
            foreach (string s in result.Recipients) {
                Debug.Log(s);
                GameController.gamecl.gem += 1;
                gamecentercontroller.gemvalue = result.Recipients.Count;
                gamecentercontroller.calleff = true;
                for (int i = 0; i < result.Recipients.Count; i++) {
                    
                    int range = pagecurrent + result.Recipients.Count;
                    Debug.Log("set temp: " + range);
                    PlayerPrefs.SetInt("listrange", range);
                    for (int j = pagecurrent; j < range; j++) {
                        string keyfb = "a" + j.ToString();
                        Debug.Log(keyfb);
                        PlayerPrefs.SetString(keyfb, result.Recipients[j - pagecurrent]);
                    }
                }
            }
            if (!PlayerPrefs.HasKey("timefb"))
            {
                PlayerPrefs.SetString("timefb", DateTime.Now.ToBinary().ToString());
            }
            Debug.Log("Original Facebook Responce: " + result.Result.Text);
        } else {
            Debug.Log("App request has failed");
        }
        SA_Singleton<SPFacebook>.instance.OnAppRequestCompleteAction -= OnAppRequestCompleteAction;
    }

    /// <summary>
    /// Detaches itself first. On success it marks the data as loaded, grants the login bonus if it
    /// is still unclaimed, and starts loading the square profile image that FixedUpdate waits for.
    /// </summary>
    private void OnUserDataLoaded(FBResult result) {
        SA_Singleton<SPFacebook>.instance.OnUserDataRequestCompleteAction -= OnUserDataLoaded;
        if(result.Error == null) {
            status.text = "User data loaded";
            IsUserInfoLoaded = true;
            if (!PlayerPrefs.HasKey("loginfbkey"))
            {
                PlayerPrefs.SetInt("loginfbkey", 0);
                PlayerPrefs.SetInt("loginfbkey", 0);
                GameController.gamecl.gem += 5;
                gamecentercontroller.gemvalue = 5;
                gamecentercontroller.calleff = true;
            }
            SA_Singleton<SPFacebook>.instance.userInfo.LoadProfileImage(FacebookProfileImageSize.square);              
        }
          else {
            status.text = "Opps, user data load failed, something was wrong";
            Debug.Log("Opps, user data load failed, something was wrong");
        }

    }

    /// <summary>
    /// Runs when Init completes and treats an existing session like a fresh login, so the same
    /// bonus guard applies here as in OnAuth.
    /// </summary>
    private void OnInit() {
        if(SA_Singleton<SPFacebook>.instance.IsLoggedIn) {
            if (!PlayerPrefs.HasKey("loginfbkey"))
            {
                PlayerPrefs.SetInt("loginfbkey", 0);
                PlayerPrefs.SetInt("loginfbkey", 0);
                GameController.gamecl.gem += 5;
                gamecentercontroller.gemvalue = 5;
                gamecentercontroller.calleff = true;
            }
            fb_objArray[0].SetActive(true);
            fb_objArray[1].SetActive(false);
            LoadUserData();
            IsAuthenticated = true;
        } else {
            status.text = "user Login -> false";
        }
    }

    /// <summary>
    /// A failed login only writes to the log; the logged-out objects stay as they are.
    /// </summary>
    private void OnAuth(FBResult result) {
        if(SA_Singleton<SPFacebook>.instance.IsLoggedIn) {
            if (!PlayerPrefs.HasKey("loginfbkey"))
            {
                PlayerPrefs.SetInt("loginfbkey", 0);
                PlayerPrefs.SetInt("loginfbkey", 0);
                GameController.gamecl.gem += 5;
                gamecentercontroller.gemvalue = 5;
                gamecentercontroller.calleff = true;
            }
            fb_objArray[0].SetActive(true);
            fb_objArray[1].SetActive(false);
            IsAuthenticated = true;
            LoadUserData();            
            status.text = "user Login -> true";            
        } else {
            Debug.Log("Failed to log in");
        }
    }


    /// <summary>
    /// Handlers are attached before Init, so an init that completes at once still reaches OnInit.
    /// </summary>
    void Start() {
        SA_Singleton<SPFacebook>.instance.OnInitCompleteAction += OnInit;
        SA_Singleton<SPFacebook>.instance.OnFocusChangedAction += OnFocusChanged;
        SA_Singleton<SPFacebook>.instance.OnAuthCompleteAction += OnAuth;
        SA_Singleton<SPFacebook>.instance.Init();
        status.text = "initializing Facebook";

    }

    /// <summary>
    /// Runs until the profile image exists, then keeps refreshing the text fields from userInfo;
    /// the avatar gets a new sprite only when the image changes.
    /// </summary>
    void FixedUpdate() {
        if(!IsAuthenticated) {
            return;
        }
        // The image is fetched again for every use; the sprite covers the whole texture with its
        // pivot at the bottom-left corner.
        if(IsUserInfoLoaded && SA_Singleton<SPFacebook>.instance.userInfo.GetProfileImage(FacebookProfileImageSize.square) != null) {
            if (avatar.sprite == null || avatar.sprite.texture != SA_Singleton<SPFacebook>.instance.userInfo.GetProfileImage(FacebookProfileImageSize.square))
            avatar.sprite = Sprite.Create(SA_Singleton<SPFacebook>.instance.userInfo.GetProfileImage(FacebookProfileImageSize.square), new Rect(0, 0, SA_Singleton<SPFacebook>.instance.userInfo.GetProfileImage(FacebookProfileImageSize.square).width, 
                SA_Singleton<SPFacebook>.instance.userInfo.GetProfileImage(FacebookProfileImageSize.square).height), new Vector2(0,0));                    
            Name.text = SA_Singleton<SPFacebook>.instance.userInfo.name + "  " + SA_Singleton<SPFacebook>.instance.userInfo.username;
            Location.text = SA_Singleton<SPFacebook>.instance.userInfo.location;
            Mail.text = SA_Singleton<SPFacebook>.instance.userInfo.email;

        }
    }
}
