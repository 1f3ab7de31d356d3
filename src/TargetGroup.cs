/*
 * Stands up a row of shooting targets one at a time in a randomly chosen order. Awake collects the
 * numbered Point children and creates one target at each. Init stores the timings, builds
 * indexGroup as a permutation of target indices for one of seven patterns, and starts a chain of
 * Invoke calls. The chain stands up the next target in that order every intervalTime seconds, and
 * each target stays up for targetLifeTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetGroup : MonoBehaviour
{
    private const int TYPE_MAX = 7;

    private float intervalTime;
    private float targetLifeTime;

    private List<GameObject> points = new List<GameObject>();
    private List<TargetObject> targets = new List<TargetObject>();
    private int targetIndex;
    /// <summary>
    /// Order in which targets stand up: indexGroup[k] is the target used for the k-th stand-up.
    /// </summary>
    private int[] indexGroup;

    private void Awake()
    {
        InitPoints();
        CreateTargets();
    }

    public void Init(float intervalTime, float targetLifeTime)
    {
        this.intervalTime = intervalTime;
        this.targetLifeTime = targetLifeTime;

        targetIndex = 0;
        // Random.Range with integers excludes the upper bound, so the pattern is 0 to 6 and every
        // case in InitIndex can be chosen.
        InitIndex(Random.Range(0, TYPE_MAX));
        TargetsStandUp();
    }

    private void InitPoints()
    {
        for (int i = 0; i < 999; i++)
        {
            Transform child = transform.FindChild("Point" + i);
            if (child == null)
            {
                break;
            }
            points.Add(child.gameObject);
        }
    }

    private void CreateTargets()
    {
        for (int i = 0; i < points.Count; i++)
        {
            GameObject go = GameTools.Create(TargetManager.GetTargetPrefab(), points[i]);
            targets.Add(go.GetComponent<TargetObject>());
        }
    }

    private void TargetsStandUp()
    {
        // The first target also waits intervalTime before standing up.
        Invoke("TargetsStandUp_Invoke", intervalTime);
    }

    private void TargetsStandUp_Invoke()
    {
        // Each call stands one target and reschedules only while targets remain, so with n targets
        // the chain ends after n calls. At least one point is needed, because the first call
        // indexes the array.
        targets[indexGroup[targetIndex++]].Init(targetLifeTime);
        if (targetIndex < targets.Count)
        {
            TargetsStandUp();
        }
    }

    //0 -> 12
    //1 -> 21
    //2 -> 1324
    private void InitIndex(int type)
    {
        indexGroup = new int[targets.Count];
        int index = 0;
        // With five targets the patterns give: 0 as 0,1,2,3,4; 1 as 4,3,2,1,0; 2 as 0,2,4,1,3; 3
        // as 4,2,0,3,1; 4 as 0,2,4,3,1; 5 as 0,4,1,3,2; and 6 as 2,3,1,4,0.
        switch (type)
        {
            case 0:
                for (int i = 0; i < targets.Count; i++)
                {
                    indexGroup[index++] = i;
                }
                break;
            case 1:
                for (int i = targets.Count - 1; i >= 0; i--)
                {
                    indexGroup[index++] = i;
                }
                break;
            case 2:
                // Even positions come first, then odd ones, both ascending.
                for (int i = 0; i < targets.Count; i++)
                {
                    if (i % 2 == 0)
                    {
                        indexGroup[index++] = i;
                    }
                }
                for (int i = 0; i < targets.Count; i++)
                {
                    if (i % 2 == 1)
                    {
                        indexGroup[index++] = i;
                    }
                }
                break;
            case 3:
                // Same split as case 2, but each half runs from the high end down.
                for (int i = targets.Count - 1; i >= 0; i--)
                {
                    if (i % 2 == 0)
                    {
                        indexGroup[index++] = i;
                    }
                }
                for (int i = targets.Count - 1; i >= 0; i--)
                {
                    if (i % 2 == 1)
                    {
                        indexGroup[index++] = i;
                    }
                }
                break;
            case 4:
                // The even positions rise, then the odd ones come back down, so the order sweeps
                // out and back.
                for (int i = 0; i < targets.Count; i++)
                {
                    if (i % 2 == 0)
                    {
                        indexGroup[index++] = i;
                    }
                }
                for (int i = targets.Count - 1; i >= 0; i--)
                {
                    if (i % 2 == 1)
                    {
                        indexGroup[index++] = i;
                    }
                }
                break;
            case 5:
                for (int i = 0; i < targets.Count; i++)
                {
                    indexGroup[index++] = i;
                }
                // The ascending list is rebuilt by taking the lowest and the highest remaining
                // index in turn, working toward the middle.
                index = 0;
                bool toggle = false;
                List<int> temp = new List<int>(indexGroup);
                while (temp.Count > 0)
                {
                    if (toggle)
                    {
                        indexGroup[index++] = temp[temp.Count - 1];
                        temp.RemoveAt(temp.Count - 1);
                    }
                    else
                    {
                        indexGroup[index++] = temp[0];
                        temp.RemoveAt(0);
                    }
                    toggle = !toggle;
                }
                break;
            case 6:
                for (int i = 0; i < targets.Count; i++)
                {
                    indexGroup[index++] = i;
                }
                index = 0;
                toggle = false;
                temp = new List<int>(indexGroup);
                while (temp.Count > 0)
                {
                    if (toggle)
                    {
                        indexGroup[index++] = temp[temp.Count - 1];
                        temp.RemoveAt(temp.Count - 1);
                    }
                    else
                    {
                        indexGroup[index++] = temp[0];
                        temp.RemoveAt(0);
                    }
                    toggle = !toggle;
                }
                // Case 6 then reverses that zigzag, so it starts in the middle and ends at the
                // outer ends.
                index = 0;
                temp = new List<int>(indexGroup);
                for (int i = temp.Count - 1; i >= 0; i--)
                {
                    indexGroup[index++] = temp[i];
                }
                break;
        }
    }
}
