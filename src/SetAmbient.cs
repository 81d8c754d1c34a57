/*
 * Multiplies the scene's ambient light by 1.5 once, on start.
 */
using UnityEngine;

[AddComponentMenu("Tests/SetAmbient")]
public class SetAmbient : MonoBehaviour {

	public Color ambient;
	// Use this for initialization
	protected void Start () {
		RenderSettings.ambientLight*=1.5f;
	}
}
