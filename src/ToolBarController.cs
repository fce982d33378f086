/*
 * Indexes the direct children of toolbarRoot by name at Start; OnEnable and Update have empty
 * bodies.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToolBarController : MonoBehaviour
{
    public Transform toolbarRoot;
    Dictionary<string, GameObject> mToolbarDict = new Dictionary<string, GameObject>();

    void Start()
    {
        if(toolbarRoot != null)
        {
            foreach (Transform chartTrans in toolbarRoot)
            {
                // Dictionary.Add throws ArgumentException if two children share a name.
                mToolbarDict.Add(chartTrans.name, chartTrans.gameObject);
            }
            OnEnable();
        }
    }

    void OnEnable()
    {
    }

    void Update()
    {
    }
}
