using UnityEngine;
using UnityEngine.UI;

public class ImageAnchor : MonoBehaviour{
    /// <summary>
    /// Nothing in this class reads fade.
    /// </summary>
    public GameObject fade;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
