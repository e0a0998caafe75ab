/*
 * Empty behaviour whose attribute makes Unity ensure an AudioSource exists.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlayVideo : MonoBehaviour {
}
