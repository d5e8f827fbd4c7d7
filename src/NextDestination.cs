/*
 * While a Traffic-tagged object with a NavMeshAgent stays in this trigger, sends the agent on to
 * nextPoint, switches nextPoint's BoxCollider off, and a coroutine turns that collider back on one
 * second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class NextDestination : MonoBehaviour
{

    public GameObject nextPoint;


    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag.Equals("Traffic"))
        {
            if (other.gameObject.GetComponent<NavMeshAgent>() != null)
            {
                other.gameObject.GetComponent<NavMeshAgent>().SetDestination(nextPoint.transform.position);

                nextPoint.GetComponent<BoxCollider>().enabled = false;
                StartCoroutine(enableCollider(1));

            }
        }
    }

    IEnumerator enableCollider(float delay)
    {
        yield return new WaitForSeconds(delay);
        nextPoint.GetComponent<BoxCollider>().enabled = true;
    }

}
