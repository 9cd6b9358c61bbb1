using UnityEngine;


public class LockLevel : MonoBehaviour
{

	public static int worlds = 1;
	public static int levels = 39;
    int worldIndex;
    int levelIndex;

    void Start()
    {
        LockLevels();
    }

    void Update()
    {


    }

    /// <summary>
    /// Sets "Level1:2" to "Level1:39" to 0 only when missing, so unlocks written by GameMenu
    /// survive. Level 1 gets no key.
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
            }
        }
    }
}
