/*
 * A pop-up target that stands up, takes damage through its TargetBody, and falls either when its
 * life time ends or when its hp reaches zero. Only a fall from hp reaching zero awards a coin. A
 * target with isSingle set starts itself after delayTime, using TargetManager's life time; other
 * targets are started by whoever calls Init.
 */
using UnityEngine;

public class TargetObject : MonoBehaviour
{
    public float HP;

    public bool isSingle;
    public float delayTime;

    private bool isFall;
    private float m_hp;

    private Animator animator;
    private TargetBody targetBody;

    private void Awake()
    {
        animator = transform.FindChild("Model").GetComponent<Animator>();
        targetBody = GameTools.GetComponent<TargetBody>(gameObject, "Model/bazi");
    }

    private void Start()
    {
        if (isSingle)
        {
            Invoke("Init_Invoke", delayTime);
        }
    }

    private void Init_Invoke()
    {
        Init(TargetManager.GetInstance().TargetLifeTime);
    }

    public void Init(float targetLifeTime)
    {
        isFall = false;
        // Each Init restores full hp and rebinds the hit callback, so a target can be reused.
        m_hp = HP;

        targetBody.Init(OnHit);
        StandUp();
        Invoke("Fall_Invoke", targetLifeTime);
    }

    private void StandUp()
    {
        animator.SetTrigger("StandUp");
    }

    private void Fall()
    {
        animator.SetTrigger("Fall");
    }

    private void Fall_Invoke()
    {
        // Down on its own, it pays nothing until it rises again.
        isFall = true;
        Fall();
    }

    private void OnHit(float damage)
    {
        m_hp -= damage;

        // The isFall check pays one coin per standing. For example, HP 100 hit twice for 60 drops
        // to -20 and pays, and later hits pay nothing. Cancelling the timed fall stops it from
        // firing afterwards.
        if (m_hp <= 0 && !isFall)
        {
            isFall = true;
            StatisticsManager.AddCoin();
            CancelInvoke("Fall_Invoke");
            Fall();
        }
    }
}
