// Stand-in for the bullet-time camera kit that AS_*/AP_* belong to: AS_Bullet, the bullet the action camera watches.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
}
