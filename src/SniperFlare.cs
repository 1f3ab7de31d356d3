/*
 * Keeps a target and turns this object to face it when OnEnd runs. Without a target, nothing
 * turns.
 */
using UnityEngine;

public class SniperFlare : MonoBehaviour
{
    private GameObject target;

    public void Init(GameObject target) 
    {
        this.target = target;
    }

    private void LookAtTarget()
    {
        if (target != null)
        {
            transform.LookAt(target.transform);
        }
    }

    private void OnEnd()
    {
        LookAtTarget();
    }
}
