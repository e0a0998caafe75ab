/*
 * At scene start, plays the named video through an Android video binding.
 */
using UnityEngine;

public class PlayVideoAndroid : MonoBehaviour {

    void Start () {
		WRPAndroidVideoPlayerBinding.PlayVideo("pollitovenganza", 0f,0f);
    }

	void Update () {
	}
}
