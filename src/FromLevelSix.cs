using UnityEngine;

public class FromLevelSix : MonoBehaviour
{
    public float upperLimit = 5;
    // Start is called before the first frame update
    void Start()
    {
        // The stored level defaults to 1 when nothing has been saved.
        int currentLevelNumber = PlayerPrefs.GetInt("forestLevelNumber", 1);
        // Active only when the stored level exceeds upperLimit, for example level 6 with the
        // default of 5.
        if(currentLevelNumber > upperLimit)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
