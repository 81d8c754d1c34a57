/*
 * Turns the linked AIFollow's following on while a collider is inside this trigger and off when
 * one leaves, and shows or hides the game's exclamation label to match when that label is set.
 * Stay sets both again every physics step, so if one of several colliders leaves, the next stay
 * turns following back on.
 */
using UnityEngine;

public class AnimalChaseArea : MonoBehaviour {

    public AIFollow FollowingObject;

    void OnTriggerEnter(Collider col)
    {
        this.FollowingObject.FollowEnabled = true;
        if (Game.Instance.ExclamationLabel != null)
        {
            Game.Instance.ExclamationLabel.SetActive(true);
        }

    }

    void OnTriggerExit(Collider other)
    {
        this.FollowingObject.FollowEnabled = false;
        if (Game.Instance.ExclamationLabel != null)
        {
            Game.Instance.ExclamationLabel.SetActive(false);
        }

    }

    /// <summary>
    /// Runs every physics step while any collider remains inside, so the label and following come
    /// back on after another collider's exit turned them off.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        this.FollowingObject.FollowEnabled = true;

        if (Game.Instance.ExclamationLabel != null)
        {
            Game.Instance.ExclamationLabel.SetActive(true);
        }
    }
}
