/*
 * A test screen for quality levels. Awake forces level 0, and OnGUI shows one button per level,
 * each a tenth of the screen tall, that switches level and logs the texture limit, plus a button
 * that reloads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestQuality : MonoBehaviour {
	void Awake()
	{
		QualitySettings.SetQualityLevel(0, true);
	}

	void OnGUI () {
		string[] names = QualitySettings.names;
		GUILayout.BeginVertical();
		for (int i = 0; i < names.Length; i++) {
			if (GUILayout.Button(names[i], GUILayout.Height(Screen.height/10)))
			{
				QualitySettings.SetQualityLevel(i, true);
				print("MTL: " + QualitySettings.masterTextureLimit);
			}
		}
		if (GUILayout.Button("Reload Scene", GUILayout.Height(Screen.height/10)))
		{
			SceneManager.LoadScene(0);
		}
		GUILayout.EndVertical();
	}
}
