/*
 * Plays a texture sequence on a RawImage at fps frames per second while scene index 1 loads in the
 * background with activation held back. At stopAtFrame it shows the loading screen and waits until
 * loading is nearly done. It then plays the remaining frames and lets the scene activate.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayMovie : MonoBehaviour
{
	public Texture[] textures;

	int currentFrame;

	public int fps = 24;
	float delta;
	float currentTime;

	public int stopAtFrame = 80;

	bool hasStopped;
	RawImage img;

	public GameObject loadingScreen;

	AsyncOperation async;


	void Start()
	{
		img = GetComponent<RawImage>();
		img.texture = textures[0];
		delta = 1.0f / fps;

		async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);
		async.allowSceneActivation = false;
	}

	void Update()
	{
		// With allowSceneActivation false, progress stops at 0.9, so reaching it means the scene
		// is loaded and waiting.
		if (hasStopped && async.progress < 0.9f)
			return;

		currentTime += Time.deltaTime;
		if (currentTime >= delta)
		{
			currentTime = 0;
		
			currentFrame++;

			if (currentFrame == stopAtFrame && !hasStopped)
			{
				// The negative time adds a pause before the next frame: at 24 fps the next advance
				// comes after 3 + 1/24 s.
				currentTime = -3;
				hasStopped = true;
				loadingScreen.SetActive(true);
			}	
			else if(currentFrame >= textures.Length)
			{
				enabled = false;
				async.allowSceneActivation = true;
				return;
			}

			// currentFrame stays below textures.Length here, because the branch above returns
			// first.
			img.texture = textures[currentFrame];
		}
	}

	//Ordena los nombres 
	public void OrderTextures()
	{
		Texture[] newT = new Texture[textures.Length];

		for (int i = 0; i < textures.Length; i++)
		{
			Texture t = textures[i];

			// The last four characters of each name set its slot: a name ending in 0042 goes to
			// index 42. The ids must be unique and below the array length.
			int len = t.name.Length;
			string id = t.name.Substring(len - 4, 4);
			int val = int.Parse(id);

			newT[val] = t;
		}

		textures = newT;
	}
}
