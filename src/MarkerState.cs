/*
 * Tracks which note markers the player has selected and stamps them onto board tiles. SetMarker
 * toggles one marker button and reports whether any marker is selected. TouchControls stores that
 * result as marker mode, and while it is on, tile taps go to ApplyMarker instead of breaking the
 * tile. ApplyMarker reads the tile's child markers and shows or hides the selected ones.
 */
using UnityEngine;
using System.Linq;

public class MarkerState : MonoBehaviour {
    MarkerController markerController;
    /// <summary>
    /// Indexed by each button's markerNumber, so those numbers must be in the 0–4 range.
    /// </summary>
    bool[] enabledMarker;
    bool markerMode;
    GameObject[] tileChildren;
	// Use this for initialization
	void Start () {
        tileChildren = new GameObject[6];
        enabledMarker = new bool[5];
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public bool SetMarker(RaycastHit2D touchRay)
    {
        markerController = touchRay.collider.gameObject.GetComponent<MarkerController>();
        SpriteRenderer markerSpriteRenderer = touchRay.collider.gameObject.GetComponent<SpriteRenderer>();
        if(markerSpriteRenderer.color == Color.white)
        {
            markerSpriteRenderer.color = Color.black;
        }
        else
        {
            markerSpriteRenderer.color = Color.white;
        }
        if (!markerController.markerSet)
        {
            // markerSet is read before it is flipped below, so this records the state after the
            // tap.
            enabledMarker[markerController.markerNumber] = true;
        }
        else
        {
            enabledMarker[markerController.markerNumber] = false;
        }
        if (enabledMarker.Contains(true))
        {
            markerMode = true;
        }
        else
        {
            markerMode = false;
        }
        markerController.markerSet = !markerController.markerSet;
        return markerMode;
    }

    public void ApplyMarker(RaycastHit2D touchRay)
    {
        for(int i = 0; i < 5; i++)
        {
            // Children tagged Marker among the first five are stored at their child index. The
            // loops below use indices 1–4 only.
            if (touchRay.collider.gameObject.transform.GetChild(i).gameObject.tag == "Marker")
            {
                tileChildren[i] = touchRay.collider.gameObject.transform.GetChild(i).gameObject;
            }
        }
        bool multipleMarkers = false;
        bool[] markerStatus = new bool[5];
        for(int i = 1; i < 5; i++)
        {
            for (int j = 1; j < 5; j++)
            {
                // Each pass fills every markerStatus slot with child i's state; only slot i is
                // compared afterwards.
                MarkerController mark = touchRay.collider.gameObject.transform.GetChild(i).gameObject.GetComponent<MarkerController>();
                if (mark.markerEnabled)
                {
                    markerStatus[j] = true;
                }
                else
                {
                    markerStatus[j] = false;
                }
            }
            // Set when a selected marker is not yet shown on this tile.
            if (enabledMarker[i] != markerStatus[i] && !markerStatus[i])
            {
                multipleMarkers = true;
            }
        }
        for (int i = 1; i < 5; i++)
        {
            if (enabledMarker[i])
            {
                MarkerController marker = tileChildren[i].GetComponent<MarkerController>();
                SpriteRenderer markerRenderer = tileChildren[i].GetComponent<SpriteRenderer>();
                // If any selected marker is missing, all selected markers are shown. If all are
                // already shown, each one is toggled, so a second tap removes them.
                if (multipleMarkers)
                {
                    marker.markerEnabled = true;
                    markerRenderer.enabled = true;
                }
                else
                {
                    markerRenderer.enabled = !markerRenderer.enabled;
                    marker.markerEnabled = !marker.markerEnabled;
                }
            }
        }
    }
}
