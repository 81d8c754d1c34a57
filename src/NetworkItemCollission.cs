/*
 * Makes an item hop when a player's own object hits it, gives that player a score once, and puts
 * the item back across the network after a delay.
 */
using UnityEngine;
using System.Collections;

public class NetworkItemCollission : MonoBehaviour

{
    public bool Collided;


    private Rigidbody rigidbody;
    private Vector3 initialPos;
    private Vector3 initialRot;
    public float UpForce = 5f;
    public float ResetTime = 10;
    public bool DoResetAfterTime = true;
    public int Score = 25;


    void Start()
    {
        this.rigidbody = GetComponent<Rigidbody>();
        this.initialPos = transform.position;
        this.initialRot = transform.eulerAngles;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Only the client that owns the colliding player handles the hit, and Collided blocks
            // repeat scores until the reset clears it.
            if (Collided == false && collision.gameObject.GetComponent<PhotonView>().isMine)
            {
                Collided = true;
                if (this.rigidbody != null)
                {
                    this.rigidbody.isKinematic = false;

                    this.rigidbody.AddForce(Vector3.up*UpForce,ForceMode.Impulse);
                }
                StartCoroutine(ResetAfterTime(GetComponent<PhotonView>()));

                collision.gameObject.GetComponent<MultiplayerGame>().ShowScore(string.Empty, Score);
            }
            
            // The thud plays on every player contact, whether or not a score was given.
            collision.gameObject.GetComponent<MultiplayerGame>().PlayThudSound();
        }
    }

    IEnumerator ResetAfterTime(PhotonView photonView)
    {
        yield return new WaitForSeconds(ResetTime);
        if (DoResetAfterTime)
        {
             // Buffered via the server, so players who join later also apply the reset.
             photonView.RPC("SetPosRotNetwork", PhotonTargets.AllBufferedViaServer);
        }
    }

    [PunRPC]
    public void SetPosRotNetwork()
    {
        // Restores the pose that Start captured.
        transform.position = initialPos;
        transform.eulerAngles = initialRot;
        if (GetComponent<NetworkItemCollission>())
            GetComponent<NetworkItemCollission>().Collided = false;
    }

}
