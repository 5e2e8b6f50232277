/*
 * Connects to the browser game portal and shows a debug panel for it. Awake asks the page to
 * initialise the portal API and to call back into this object. The callback fills in the user
 * fields and sets isKongregate. Every frame, Update raises the shared flag that
 * kongregateAPI_controller checks, so it won't spawn another copy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KongregateAPI : MonoBehaviour
{
    public bool debugmode = true;
    public bool isKongregate;
 
    public int userId;
    /// <summary>
    /// Static so other scripts can read the player name without a reference; it stays "Guest" until
    /// the callback arrives.
    /// </summary>
    public static string username = "Guest";
    public string gameAuthToken = "";
    public string stat = "stat";
    public int statValue = 0;
    public void OnKongregateAPILoaded(object userInfoString)
    {
        isKongregate = true;
 
        Debug.Log ("ON KONG");
        // The callback string holds pipe-separated id, name and token in that order, e.g.
        // "42|sam|abc" gives userId 42, username "sam", gameAuthToken "abc".
        string[] info = userInfoString.ToString().Split('|');
        userId = int.Parse(info[0]);
        username = info[1];
        gameAuthToken = info[2];

    }
 
    public void OnGUI()
    {
        if (debugmode)
        {
            if (isKongregate)
            {
                GUILayout.Label("Connected!");
                GUILayout.Label("UserID: " + userId);
                GUILayout.Label("UserName: " + username);
                GUILayout.Label("gameAuthToken: " + gameAuthToken); 
            }
            else
                GUILayout.Label("Not Connected");
 
            GUILayout.BeginHorizontal();
			stat = GUILayout.TextField(stat, GUILayout.Width(100f));
            if (GUILayout.Button("-"))
                statValue = Mathf.Max(0, statValue -1);
            GUILayout.Label(statValue.ToString());
            if (GUILayout.Button("+"))
                statValue = statValue +1;
            if (GUILayout.Button("sumbit stat!"))
                
                Application.ExternalCall("kongregate.stats.submit",stat,statValue);
            GUILayout.EndHorizontal();
        }
    }
    // Use this for initialization
    public void Awake()
    {               DontDestroyOnLoad(this);         
        // The callback targets the object named 'KongregateAPI(Clone)', the name Unity gives an
        // instantiated copy of a prefab, so this component has to live on such a clone to receive
        // it.
        Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){" + " kongregateUnitySupport.initAPI('KongregateAPI(Clone)', 'OnKongregateAPILoaded');" + "}");
    }
    public void Update()
    {
        // Written every frame so the static flag stays true while this object exists.
        kongregateAPI_controller.api_active = true;
    }
    public IEnumerator Main()
    {
        
        yield return new WaitForSeconds(0.1f);
        

    }
}
