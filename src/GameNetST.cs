using System.Collections;
using UnityEngine;

/// <summary>
/// Persistent singleton that owns the one GameNet and polls every client socket once per frame.
/// </summary>
public class GameNetST : MonoBehaviour
{
    GameNet _gameNet = null;

    private GameNetST()  { }
    private static GameNetST instance = null;

    public static GameNetST I
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("GameNetST");

                instance = obj.AddComponent<GameNetST>();
                // Without DontDestroyOnLoad the object and its sockets would be destroyed on the
                // next scene load.
                DontDestroyOnLoad(obj);
                instance.Init();
            }

            return instance;
        }
    }

    public static GameNet N
    {
        get
        {
            // Recreates the GameNet lazily if Init has not run or the field was cleared, so N is
            // never null.
            if (I._gameNet == null)
                I._gameNet = new GameNet();

            return I._gameNet;
        }
    }

    public void Init()
    {
        _gameNet = new GameNet();
    }

    void Start()
    {
    }

    void Update()
    {
        // Socket polling runs here once per frame, so incoming data is handled only while this
        // object is active.
        ClientSocketManager.Check();
    }

    /// <summary>
    /// Alternative half-second polling loop; it runs only if started with StartCoroutine, which
    /// this class does not do.
    /// </summary>
    IEnumerator Listener()
    {
        while (true)
        {
            ClientSocketManager.Check();
            yield return new WaitForSeconds(0.5f);
        }
    }

    void OnApplicationQuit()
    {
        // Closes every open socket on exit so no connection is left open after the process ends.
        ClientSocketManager.DisconnectAll();
    }
}
