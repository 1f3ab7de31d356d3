/*
 * Makes a barrel that explodes when shot. Init registers OnBombResult with its BombChecker, and
 * that callback spawns the explosion, damages each reported object that has an AS_BulletHiter, and
 * shakes the camera.
 */
using UnityEngine;
using System.Collections.Generic;

public class OilBarrel : MonoBehaviour {

    private BombChecker bombChecker;

    public GameObject ExplosionEffect;

    void Start()
    {
        bombChecker = GameTools.GetComponent<BombChecker>(gameObject, "BombChecker");
    }

    public void Init()
    {
        bombChecker.Init(false, OnBombResult);
        // The push follows the current velocity, normalised, so a resting barrel with zero
        // velocity gets no push.
        rigidbody.AddForce(rigidbody.velocity.normalized, ForceMode.Force);
    }

    void OnBombResult(List<GameObject> items)
    {
        CreateParticle();

        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] != null)
            {
                AS_BulletHiter bulletHiter = items[i].GetComponent<AS_BulletHiter>();
                if (bulletHiter != null)
                {

                    Ray ray = new Ray(transform.position, bulletHiter.transform.position - transform.position);
                    RaycastHit hit;
                    // Each target is damaged only when a ray from the barrel toward it, up to 100
                    // units, hits something on the enemy layer.
                    if (Physics.Raycast(ray, out hit, 100, 1 << GameConst.LAYER_ENEMY))
                    {
                        bulletHiter.OnHit(ray, hit, GameConst.DAMAGE_OILBARREL, true, true);
                    }
                }
            }
        }

        CameraController.Shake();
    }

    void CreateParticle()
    {
        if (GameConst.mapType == MapType.Sniper)
        {
            // On Sniper maps the explosion and the hiding of the barrel wait 0.6 seconds;
            // elsewhere they happen at once.
            Invoke("CreateParticle_Invoke", 0.6f);
        }
        else
        {
            CreateParticle_Invoke();
        }
    }

    private void CreateParticle_Invoke()
    {
        if (ExplosionEffect != null)
        {
            GameObject particle = (GameObject)Instantiate(ExplosionEffect, transform.position, Quaternion.identity);
            Destroy(particle, 5.0f);
        }
        gameObject.SetActive(false);
    }
}
