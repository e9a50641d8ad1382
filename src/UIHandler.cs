using UnityEngine;
using Firebase;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

public class UIHandler : MonoBehaviour
{

    public static UIHandler instance;
    private Vector2 controlsScrollViewVector = Vector2.zero;

    // The scroll view for logs.
    private Vector2 scrollViewVector = Vector2.zero;

    // Whether the UI is shown.
    private bool UIEnabled = true;

    // The quickstart log text so far.
    private string logText = "";

    // Allow adjusting the size of the log.
    private const int kMaxLogSize = 16382;

    // Allow testing with different dependency states.
    Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // When the dependencies are already available, only InitializeFirebase runs. The login and
        // progress events are logged only after a successful fix.
        dependencyStatus = FirebaseApp.CheckDependencies();
        if (dependencyStatus != DependencyStatus.Available)
        {
            // ContinueWith runs this continuation on a thread-pool thread, not Unity's main
            // thread.
            FirebaseApp.FixDependenciesAsync().ContinueWith(task => {
                dependencyStatus = FirebaseApp.CheckDependencies();
                if (dependencyStatus == DependencyStatus.Available)
                {
                    InitializeFirebase();
                    AnalyticsLogin();
                    AnalyticsProgress();
                }
                else {
                    Debug.LogError(
                      "Could not resolve all Firebase dependencies: " + dependencyStatus);
                }
            });
        }
        else {
            InitializeFirebase();
        }
    }
    void InitializeFirebase()
    {
        DebugLog("Enabling data collection.");
        // Collection is enabled before the user property and ID are set.
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

        DebugLog("Set user properties.");
        // Set the user's sign up method.
        FirebaseAnalytics.SetUserProperty(
          FirebaseAnalytics.UserPropertySignUpMethod,
          "Google");
        // Set the user ID.
        FirebaseAnalytics.SetUserId("uber_user_510");
    }

    private void OnDestroy()
    {
    }

    public void AnalyticsLogin()
    {
        DebugLog("Logging a login event.");
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
    }

    public void AnalyticsProgress()
    {
        DebugLog("Logging a progress event.");
        // Log an event with a float parameter.
        FirebaseAnalytics.LogEvent("progress", "percent", 0.4f);
    }

    public void AnalyticsScore()
    {
        DebugLog("Logging a post-score event.");
        // Log score with multiple parameters, using the FirebaseAnalytics constants for
        // event and parameter names.
        FirebaseAnalytics.LogEvent(
          FirebaseAnalytics.EventPostScore, FirebaseAnalytics.ParameterScore, PlayerPrefs.GetInt("BESTSCORE"));
    }

    public void AnalyticsGroupJoin()
    {
        DebugLog("Logging a group join event.");
        // Log event with a group id, using the constants provided.
        FirebaseAnalytics.LogEvent(
          FirebaseAnalytics.EventJoinGroup,
          FirebaseAnalytics.ParameterGroupId, "spoon_welders");
    }

    public void AnalyticsLevelUp()
    {
        DebugLog("Logging a level up event.");
        // Log score with multiple parameters, using some of the constants provided.
        FirebaseAnalytics.LogEvent(
          FirebaseAnalytics.EventLevelUp,
          new Parameter(FirebaseAnalytics.ParameterLevel, 5),
          new Parameter(FirebaseAnalytics.ParameterCharacter, "mrspoon"),
          new Parameter("hit_accuracy", 3.14f)
        );
    }

    /// <summary>
    /// Prints the message and appends it to the on-screen log. Whole lines are dropped from the
    /// front until the log is at most kMaxLogSize characters. Every entry ends in a newline, so
    /// IndexOf always finds one, and a single entry over the limit empties the log.
    /// </summary>
    public void DebugLog(string s)
    {
        print(s);
        logText += s + "\n";

        while (logText.Length > kMaxLogSize)
        {
            int index = logText.IndexOf("\n");
            logText = logText.Substring(index + 1);
        }
        // An oversized y makes the GUILayout scroll view clamp to its bottom on the next draw.
        scrollViewVector.y = int.MaxValue;
    }
    // Disable the analytics UI elements.
    void DisableUI()
    {
        UIEnabled = false;
    }

    // Enable the analytics UI elements.
    void EnableUI()
    {
        UIEnabled = true;
    }
    void GUIDisplayLog()
    {
        scrollViewVector = GUILayout.BeginScrollView(scrollViewVector);
        GUILayout.Label(logText);
        GUILayout.EndScrollView();
    }

    public void RateUS()
    {
        //Android
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rider");
    }
}
