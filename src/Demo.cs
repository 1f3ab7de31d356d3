using UnityEngine;

/// <summary>
/// 仅测试接口功能，打包时需要删除
/// </summary>

public class Demo : MonoBehaviour 
{
    public bool doPay = false;

    void Start ()
    {
	}
}
