using UnityEngine;

/// <summary>
/// Level records, one label per level of a page: best time and the 0-3 tiers of time, deaths and
/// items from "Level{n}T", "Level{n}D" and "Level{n}I". Its close button calls CloseStats.
/// </summary>
public class ExtrasStats : MonoBehaviour
{
    public GameObject panel;
    public UILabel[] labels;

    /// <summary>
    /// Par time of each level, indexed by level number minus 1.
    /// </summary>
    public float[] parTimes;
    public int totalItems = 3;

    public void OpenStats(int page)
    {
        panel.SetActive(true);

        for (int i = 0; i < labels.Length; i++)
        {
            int level = page * labels.Length + i + 1;
            float best = GlobalConfig.GetFloat("Level" + level + "T", float.MaxValue);

            // A level without a stored time has no record.
            if (best == float.MaxValue)
            {
                labels[i].text = "-";
                continue;
            }

            int deaths = (int)GlobalConfig.GetFloat("Level" + level + "D", 0);
            int items = (int)GlobalConfig.GetFloat("Level" + level + "I", 0);

            labels[i].text = string.Format("{0:0.0}  {1}/3  {2}/3  {3:0.#}/3", best,
                ScoreCalculator.ProgressTime(best, parTimes[level - 1]),
                ScoreCalculator.ProgressDeaths(deaths),
                ScoreCalculator.ProgressItems(items, totalItems));
        }
    }

    public void CloseStats()
    {
        panel.SetActive(false);
        FindObjectOfType<MMenu>().CloseStats();
    }
}
