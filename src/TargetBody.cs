/*
 * Passes each hit's damage to the callback set by Init. Without a callback, hits do nothing.
 */
using UnityEngine;

public class TargetBody : MonoBehaviour 
{
    public delegate void OnHit(float damage);
    private OnHit onHit;

    public void Init(OnHit oh)
    {
        onHit = oh;
    }

    public void Hit(float damage)
    {
        if (onHit != null)
        {
            onHit(damage);
        }
    }
}
