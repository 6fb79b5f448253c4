/*
 * Bridges Unity's lifecycle callbacks to the Seed.App object and manages the client log file.
 * Awake empties the log file, publishes Instance, registers logging, creates the app and keeps
 * this object alive across scene loads. Start, Update, FixedUpdate, LateUpdate, OnGUI,
 * OnApplicationPause and OnDestroy then forward to Seed.App.Instance when it exists. Each
 * forwarding call sits in a try/catch, so an exception from the app is logged as a warning and the
 * next frame still runs. BeginPostLog asks the log whether an upload is needed, starts the PostLog
 * coroutine that sends the log XML as a form post, and sets HasCheckLog, which later gates
 * unregistering the log on pause.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections.Generic;

class Main : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and read in Update's catch block; it stays null until Awake has run.
    /// </summary>
    public static Main Instance = null;

    static public List<GameObject> UnDestoryedObjects = new List<GameObject>();

    public bool IsDebug;
    public bool HasCheckLog;

    void Awake()
    {
        try
        {
            // Overwrites any value set in the Inspector, so the debug dialog in Update stays off
            // unless something sets IsDebug after Awake.
            IsDebug = false;

            // Resolves to two folders above the data folder. An existing file is truncated to
            // empty, and a missing one is not created here.
            string filePath = Application.dataPath + "/../../log.txt";
            if (File.Exists(filePath))
            {
                File.WriteAllText(filePath, string.Empty);
            }

            // These steps run in order inside one try. If RegisterLog throws, App.Create and
            // DontDestroyOnLoad are skipped, and every later callback then finds App.Instance null
            // and logs an error each frame.
            Instance = this;
            Seed.Log.Instance.RegisterLog();
            Seed.App.Create();
            DontDestroyOnLoad(this.gameObject);
        }
        catch (Exception e)
        {
            Debug.LogWarning("App awake exception: " + e.Message + " " + e.StackTrace);
        }
    }

    void OnDestroy()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.Shutdown();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception e)
        {
            Debug.LogWarning("App destroy exception: " + e.Message + " " + e.StackTrace);
        }
    }

    void Start()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.Start();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception e)
        {
            Debug.LogWarning("App start exception: " + e.Message + " " + e.StackTrace);
        }
    }

    public bool IsRenderOnGUI = true;

    /// <summary>
    /// This is only the default target; BeginPostLog replaces it before starting PostLog.
    /// </summary>
    private string logUrl = "http://bug.example/LevelUpload.php";

    /// <summary>
    /// Nothing in this class calls BeginPostLog. HasCheckLog becomes true even when the log reports
    /// that no upload is needed.
    /// </summary>
    public void BeginPostLog()
    {
        bool flag = Seed.Log.Instance.CheckNeedPost();
        if (flag)
        {
            // Built from the http scheme, the SysDef server host and port, and the /game/Upload
            // path.
            logUrl = "http://" + SysDef.GAME_SERVER_IP + ":" + SysDef.GAME_SERVER_IP_PORT + "/game/Upload";
            // The coroutine is started by its name as a string, so this text must be changed if
            // PostLog is renamed.
            StartCoroutine("PostLog");
        }
        HasCheckLog = true;
    }

    private IEnumerator PostLog()
    {
        string filePath = Seed.Log.Instance.FilePath;
        // Ends without posting anything when the log file is absent.
        if (File.Exists(filePath) == false)
        {
            yield break;
        }
        XmlDocument xmlDoc = new XmlDocument();
        // The file must be well-formed XML. A parse error throws out of the coroutine, because
        // nothing here catches it.
        xmlDoc.Load(filePath);

        // The loaded document is serialised again and sent as UTF-8 bytes, named with the log's
        // FileName and tagged text/xml.
        byte[] logData = System.Text.Encoding.UTF8.GetBytes(xmlDoc.OuterXml);

        WWWForm form = new WWWForm();
        form.AddField("action", "level upload");
        form.AddField("file", "file");
        form.AddBinaryData("file", logData, Seed.Log.Instance.FileName, "text/xml");
        WWW w = new WWW(logUrl, form);
        // Suspends the coroutine until the request finishes; error and text are read only after
        // this point.
        yield return w;
        if (w.error != null)
        {
            Debug.Log(w.error);
        }
        else
        {
            Debug.Log("PostLog is ok" + w.text);
            if (w.uploadProgress == 1f && w.isDone)
            {
                Debug.Log("PostLog is Done");
            }
        }
    }


    void OnApplicationQuit()
    {
        try
        {
            Debug.Log("OnApplicationQuit");
        }
        catch (Exception e)
        {
            Debug.LogWarning("App quit exception: " + e.Message + " " + e.StackTrace);
        }
    }

    void OnApplicationPause(bool flag)
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.Pause(flag);
        }
        catch (Exception e)
        {
            Debug.LogWarning("App pause exception: " + e.Message + " " + e.StackTrace);
        }

        // Runs on both pause and resume once BeginPostLog has run. It sits outside the try, so an
        // exception here escapes the callback.
        if (HasCheckLog)
        {
            Seed.Log.Instance.UnRegisterLog();
        }

    }

    void Update()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.Update();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception e)
        {
            // When IsDebug is on, the exception text is also shown in an in-game dialog before it
            // is logged.
            if (Instance.IsDebug)
            {
                Seed.CommonDialogFrame.ClientMessage(e.Message + " \n " + e.StackTrace);
            }
            
            Debug.LogWarning("App update exception: " + e.Message + " " + e.StackTrace);
        }
    }

    void FixedUpdate()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.FixedUpdate();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception e)
        {
            Debug.LogWarning("App fixedupdate exception: " + e.Message + " " + e.StackTrace);
        }
    }

    void LateUpdate()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.LateUpdate();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception e)
        {
            Debug.LogWarning("App lateupdate exception: " + e.Message + " " + e.StackTrace);
        }
    }

    void OnGUI()
    {
        try
        {
            if (Seed.App.Instance != null)
                Seed.App.Instance.OnGUI();
            else
                Debug.LogError("App instance is null");
        }
        catch (Exception e)
        {
            Debug.LogWarning("App ongui exception: " + e.Message + " " + e.StackTrace);
        }
    }
}
