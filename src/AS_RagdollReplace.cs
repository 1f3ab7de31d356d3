using UnityEngine;
public class AS_RagdollReplace : MonoBehaviour
{
    public GameObject LootAtObject;

    void Start()
    {
        // When left unset, falls back to the hierarchy root's object.
        if (LootAtObject == null)
            LootAtObject = transform.root.gameObject;
    }
}
