/*
 * On Awake, activates the attached UIRoot's object and fixes its manual height at 1133.
 */
using UnityEngine;

[RequireComponent(typeof(UIRoot))]
public class NGUIResolutionManager : MonoBehaviour 
{
	void Awake()
	{
        UIRoot nguiRoot = GetComponent<UIRoot>();
        nguiRoot.gameObject.SetActive(true);
        nguiRoot.manualHeight = 1133;
	}
}
