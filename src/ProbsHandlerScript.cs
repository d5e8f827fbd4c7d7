/*
 * On Awake, enables one randomly chosen object from allProbs and disables the rest; the int
 * overload of Random.Range excludes its upper bound, so each index can be picked.
 */
using UnityEngine;

public class ProbsHandlerScript : MonoBehaviour {

    public GameObject[] allProbs;

    void Awake()
    {
        int random = Random.Range(0, allProbs.Length);

        for(int i = 0; i < allProbs.Length; i++)
        {
            if (i == random)
            {
                allProbs[i].SetActive(true);
            }
            else
            {
                allProbs[i].SetActive(false);
            }
        }
    }
}
