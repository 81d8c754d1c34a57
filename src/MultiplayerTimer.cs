/*
 * Runs a shared round timer for a Photon room: one client writes the network time into a room
 * property, and every client counts down from it. StartRoundNow writes the start time; it is
 * reached from joining the room, a master client switch, a delayed check after Start, and from
 * Update while startRoundWhenTimeIsSynced is set. OnPhotonCustomRoomPropertiesChanged copies the
 * stored time into StartTime, and Update turns it into the on-screen countdown. Update also ends
 * the game once per round and, on the master client, starts a new round after the post-round wait.
 */
using System.Collections;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.UI;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class MultiplayerTimer : MonoBehaviour
{
    public Text TimerText;

    public Rect TextPos = new Rect(0, 80, 150, 300);

    /// <summary>
    /// Seconds after the countdown reaches zero before the master client starts the next round.
    /// </summary>
    public static int WaitAfterCompleteTime = 20;

    /// <summary>
    /// Round length in seconds that the countdown starts from.
    /// </summary>
    private static int SecondsPerTurn = 180;

    public double StartTime;
    /// <summary>
    /// StartTime of the round that has already ended, so EndGame runs once for each StartTime
    /// value.
    /// </summary>
    private double endedStartTime;
    private bool startRoundWhenTimeIsSynced;

    private const string StartTimeKey = "st";


    private void Start()
    {
        TimerText = GameObject.Find("TimerText").GetComponent<Text>();
        // Fallback after three seconds, in case no join or master switch callback wrote a start
        // time.
        Invoke("CheckGameStart", 3);
    }

  

    // when the game is about to start
    private void StartRoundNow()
    {
        Debug.Log("StartRoundNow");

        if (PhotonNetwork.playerList.Length < 2) // wait for the 2nd player, ignore execution. RPC will repeat it
        {
            return;
        }

        if (PhotonNetwork.time < 0.0001f)
        {
            this.startRoundWhenTimeIsSynced = true;


            return; // when time is not synced (0) OR when we're creating the game, wait for sync before doing anything
        }

        // Cleared here so Update stops calling this method once the start time has been written.
        this.startRoundWhenTimeIsSynced = false;

        Hashtable startProps = new Hashtable();
            Debug.Log("setting StartTimeKey");
        startProps[StartTimeKey] = PhotonNetwork.time;

        // Other clients, and this one, receive the value through
        // OnPhotonCustomRoomPropertiesChanged. No expected values are passed, so the write does
        // not depend on the key being absent.
        PhotonNetwork.room.SetCustomProperties(startProps, null, false);


       
    }

    public void CheckGameStart()
    {
        // With no room, noOneStarted is false and nothing happens.
        bool noOneStarted = PhotonNetwork.room != null && !PhotonNetwork.room.customProperties.ContainsKey(StartTimeKey);
     
        if (noOneStarted)
        {
            Debug.Log("forcing StartRoundNow as no one has started");
            this.StartRoundNow();
        }
    }

    // called by PUN
    public void OnJoinedRoom()
    {
        Debug.Log("PhotonNetwork.isMasterClient : " + PhotonNetwork.isMasterClient);

        // The master client starts a round on every join; other clients start one only if no start
        // time is stored.
        if (PhotonNetwork.isMasterClient || !PhotonNetwork.room.customProperties.ContainsKey(StartTimeKey))
        {
            
            Debug.Log("calling from CheckStartTimer");
            
            this.StartRoundNow();
            
        }
        else
        {
            Debug.Log("StartTime already set: " + PhotonNetwork.room.customProperties.ContainsKey(StartTimeKey));
           
        }
				
    }


    // called by PUN
    public void OnPhotonCustomRoomPropertiesChanged(Hashtable propertiesThatChanged)
    {
        Debug.Log("OnPhotonCustomRoomPropertiesChanged");
        
        if (propertiesThatChanged.ContainsKey(StartTimeKey))
        {
           
            // Setting a new StartTime also makes it differ from endedStartTime, which lets EndGame
            // fire again for the new round.
            this.StartTime = (double) propertiesThatChanged[StartTimeKey];
            Debug.Log("StartTime : " + StartTime);

        }
    }

    // called by PUN
    public void OnMasterClientSwitched(PhotonPlayer newMasterClient)
    {
        Debug.Log("OnMasterClientSwitched");
        
        if (!PhotonNetwork.room.customProperties.ContainsKey(StartTimeKey))
        {
            Debug.Log("The new master starts a new round, cause we didn't start yet.");
            Debug.Log("calling from OnMasterClientSwitched");
            
            this.StartRoundNow();
            
        }
    }

    void Update()
    {
        if (this.startRoundWhenTimeIsSynced)
        {
            Debug.Log("calling from Update based on startRoundWhenTimeIsSynced");
            
            this.StartRoundNow();
        }


        //Timer
  
        if (StartTime == 0)
        {
           
            return;
        }
      

        double timer = PhotonNetwork.time - this.StartTime;
        double countdown = MultiplayerTimer.SecondsPerTurn - timer;

        // The cast truncates toward zero. For example, StartTime 100 and network time 130.6 give
        // timer 30.6 and countdown 149.4, so the TimeSpan is 149 seconds and shows "2:29".
        System.TimeSpan t = new System.TimeSpan(0 ,0, (int)countdown);


        // Once the countdown goes negative, the last shown text stays in place.
        if (TimerText && countdown >= 0)
            TimerText.text = string.Format("{0}:{1}", t.Minutes, t.Seconds.ToString("D2"));

        // Once per round, on the first frame at or past zero, however long that frame was.
        if (countdown <= 0 && this.endedStartTime != this.StartTime)
        {
            this.endedStartTime = this.StartTime;
            MultiplayerGame.Instance.EndGame();
        }

        //Restart Level
        if(countdown <= -MultiplayerTimer.WaitAfterCompleteTime && PhotonNetwork.isMasterClient)
        {
            print("Restart Level");
            // Update then calls StartRoundNow, which writes a fresh start time and restarts the
            // cycle.
            this.startRoundWhenTimeIsSynced = true;
        }
       
    }
    
}
