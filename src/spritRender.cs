using UnityEngine;
using System.Collections;

public class spritRender : MonoBehaviour {
    public GameObject missions,controls;
	// Use this for initialization
	void Start () {
        StartCoroutine("sprite_display");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Shows the mission panel once at scene start.
    /// </summary>
    IEnumerator sprite_display()
    {
        // The short wait lets other objects' Start run first, so their changes to these objects do
        // not override this.
        yield return new WaitForSeconds(0.1f);
        controls.SetActive(false);
        // Needs a MainCamera-tagged object with a TimeController, otherwise this throws.
        GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = false;
        missions.SetActive(true);

    }
}
