/*
 * Sends the agent toward the object tagged "Target" on every frame. The target is looked up once
 * at Start, and nothing moves if none exists then.
 */
using UnityEngine.AI;
using UnityEngine;

/// <summary>
/// Guarantees the agent that GetComponent reads in Start.
/// </summary>
[RequireComponent(typeof(NavMeshAgent))]

public class TroupNavigation : MonoBehaviour
{
    private NavMeshAgent navMesh;
    public GameObject target;
    void Start()
    {
        navMesh = GetComponent<NavMeshAgent>();
        target = GameObject.FindWithTag("Target");
    }

    void Update()
    {
        if (target != null)
        {
            navMesh.SetDestination(target.transform.position);
        }
    }
}
