/*
 * Each frame, passes the camera's normalized position to two groups of animators, X to one group
 * and Y to the other. At start, it shows a marker for each of the first 14 levels that has a saved
 * time key.
 */
using UnityEngine;

public class KiduInterface : MonoBehaviour
{
    public string paramNameX;
    public string paramNameY;

    public Camera3D cam;

    public Animator[] xAnimated;
    public Animator[] yAnimated;

    public GameObject[] levelIndicators;

    int paramHashX;
    int paramHashY;

    void Start()
    {
        paramHashX = Animator.StringToHash(paramNameX);
        paramHashY = Animator.StringToHash(paramNameY);

        // Needs at least 14 indicators; slot i shows level i+1's "T" key.
        for (int i = 0; i < 14; i++)
        {
            levelIndicators[i].SetActive(GlobalConfig.HasKey("Level" + (i + 1) + "T"));
        }
    }

    void Update()
    {
        
        // Dividing by two-thirds scales by 1.5; for example, a normal x of 0.4 gives 0.6.
        float factor = 2 / 3f;
        float paramX = cam.normalPosition.x / factor;
        float paramY = cam.normalPosition.y / factor;

        foreach(Animator a in xAnimated)
        {
            a.SetFloat(paramHashX, paramX, 0.1f, Time.deltaTime);
        }

        foreach (Animator a in yAnimated)
        {
            a.SetFloat(paramHashY, paramY, 0.1f, Time.deltaTime);
        }
    }
}
