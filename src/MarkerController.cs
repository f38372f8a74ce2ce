using UnityEngine;

/// <summary>
/// Hides this marker for good once its parent chest sprite is disabled, that is, when the tile is
/// opened.
/// </summary>
public class MarkerController : MonoBehaviour {
    [HideInInspector]
    public bool markerSet = false;
    public bool markerEnabled;
    public int markerNumber;
    SpriteRenderer tileSpriteRenderer;
    bool disabled = false;

    // Use this for initialization
    void Start () {
        // Only objects tagged "Marker" look up their parent's chest renderer; Update relies on this
        // being set for them.
        if(this.gameObject.tag == "Marker")
        {
            tileSpriteRenderer = gameObject.transform.parent.Find("Chest").GetComponent<SpriteRenderer>();
        }
	}
	
	// Update is called once per frame
	void Update () {
		if(this.gameObject.tag == "Marker" && !tileSpriteRenderer.enabled && !disabled)
        {
            disabled = true;
            SpriteRenderer markerRenderer = this.gameObject.GetComponent<SpriteRenderer>();
            markerRenderer.enabled = false;
        }
	}
}
