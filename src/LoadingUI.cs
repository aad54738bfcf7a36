/*
 * Starts loading the GamePlay scene asynchronously and copies its load progress into the loading
 * bar's fill amount every 0.1 seconds until the new scene takes over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingUI : MonoBehaviour {
	//Variables
	public Image LoadingBar;
	public AsyncOperation _scene; 

	// Use this for initialization
	void Start () 
	{
		_scene = SceneManager.LoadSceneAsync ("GamePlay");
		StartCoroutine ("Loading");
	}

	IEnumerator Loading ()
	{
		LoadingBar.fillAmount = _scene.progress;
		yield return new WaitForSeconds (0.1f);
		StartCoroutine ("Loading");
	}
}
