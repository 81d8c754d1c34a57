/*
 * A networked coin pickup. When the local player's object enters it, the coin credits CoinValue
 * and hides its collider and renderer. After ResetTime seconds it sends a buffered Photon RPC that
 * restores its start position, rotation and visibility on every client.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class MultiplayerCoin : MonoBehaviour
{

	public int CoinValue = 25;
	private BoxCollider collider;
	private MeshRenderer renderer;
	public float ResetTime = 20f;
	private Vector3 initialPos;
	private Vector3 initialRot;

	// Use this for initialization
	void Start ()
	{
		initialPos = transform.position;
		initialRot = transform.eulerAngles;
		collider = GetComponent<BoxCollider> ();
		renderer = GetComponentInChildren<MeshRenderer> ();
	}

	void OnTriggerEnter (Collider collision)
	{

		// Only the client that owns the touching player credits coins and hides the coin; on other
		// clients it stays visible until the RPC. The touching object must carry a PhotonView.
		if (collision.gameObject.tag == "Player" && collision.gameObject.GetComponent<PhotonView> ().isMine) {
			StartCoroutine (ResetAfterTime (GetComponent<PhotonView>()));
			print ("Add Coins " + CoinValue);
			MultiplayerGame.Instance.CoinsManager.AddCoins (CoinValue);
			collider.enabled = false;
			renderer.enabled = false;

		}

	}

	IEnumerator ResetAfterTime (PhotonView photonView)
	{
		yield return new WaitForSeconds (ResetTime);
		print(photonView);
		// AllBufferedViaServer routes the call through the server and buffers it, so clients that
		// join later also run SetPosRotNetwork.
		photonView.RPC ("SetPosRotNetwork", PhotonTargets.AllBufferedViaServer);

	}

	[PunRPC]
	public void SetPosRotNetwork(){
		transform.position = initialPos;
		transform.eulerAngles = initialRot;
		collider.enabled = true;
		renderer.enabled = true;
	}

}
