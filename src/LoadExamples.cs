/*
 * Loads the scene given by name or path, replacing the scenes that are currently loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadExamples : MonoBehaviour {

	public void LoadExample(string level)
	{
		SceneManager.LoadScene(level);
	}
	
}
