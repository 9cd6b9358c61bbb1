using UnityEngine;


public class LockLevel : MonoBehaviour
{

	public static int worlds = 1;
	public static int levels = 39;
    int worldIndex;
    int levelIndex;
    // The lock over each level button that has a key, "Level1:2" to "Level1:39" in order.
    public GameObject[] Locks;

    void Start()
    {
        LockLevels();
    }

    void Update()
    {


    }

    /// <summary>
    /// Sets "Level1:2" to "Level1:39" to 0 only when missing, so unlocks written by GameMenu
    /// survive. Level 1 gets no key. Each level's lock shows while its key is 0.
    /// </summary>
    void LockLevels()
    {

        for (int j = 0; j < worlds; j++)
        {
            for (int i = 1; i < levels; i++)
            {
                worldIndex = j + 1;
                levelIndex = i + 1;

                if (!PlayerPrefs.HasKey("Level" + (worldIndex).ToString() + ":" + (levelIndex).ToString()))
                    PlayerPrefs.SetInt("Level" + (worldIndex).ToString() + ":" + (levelIndex).ToString(), 0);
                Locks[j * (levels - 1) + i - 1].SetActive(PlayerPrefs.GetInt("Level" + (worldIndex).ToString() + ":" + (levelIndex).ToString()) == 0);
            }
        }
    }

    /// <summary>
    /// The level buttons pass their level as "1.N". An open level, and 1.1 always is, becomes
    /// PlayLevel and loads; a locked one does nothing.
    /// </summary>
    public void OnClickLevel(string level)
    {
        if (level == "1.1" || PlayerPrefs.GetInt("Level" + level.Replace('.', ':')) == 1)
        {
            PlayerPrefs.SetString("PlayLevel", level);
            Application.LoadLevel("Level" + level);
        }
    }
}
