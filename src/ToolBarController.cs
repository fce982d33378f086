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
            foreach (Transform childTrans in toolbarRoot)
            {
                // Dictionary.Add throws ArgumentException if two children share a name.
                mToolbarDict.Add(childTrans.name, childTrans.gameObject);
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
