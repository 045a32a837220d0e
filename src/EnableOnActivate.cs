/*
 * Sets every GameObject in gos active or inactive to match enable, and does the same on both
 * activation and restart.
 */
using UnityEngine;

public class EnableOnActivate : MonoBehaviour, IActivable {
	
	public GameObject[] gos;
	public bool enable;

	public void OnActivatorEnter () {
		for(int i = 0; i < gos.Length; ++i)
		{
			gos[i].SetActive(enable);
		}

	}

	public void OnActivatorRestart () {
		for(int i = 0; i < gos.Length; ++i)
		{
			gos[i].SetActive(enable);
		}
	}
}
