/*
 * Turns a tap or mouse click into a 2D raycast and routes the hit by collider tag. Tiles break,
 * marker buttons toggle marker mode, and power-up buttons arm or disarm. Marker mode, returned by
 * MarkerState, decides whether a tile tap breaks the tile or applies markers. GameState clears
 * touchControlsEnabled during the win and lose sequences so input is ignored.
 */
using UnityEngine;

public class TouchControls : MonoBehaviour {
    bool markerMode;
    Vector2 touchPoint;
    RaycastHit2D touchRay;
    MarkerState markerState;
    PowerUpState powerUpState;
    RewardState rewardState;

    public bool touchControlsEnabled = true;

    // Use this for initialization
    void Start () {
        markerState = this.gameObject.GetComponent<MarkerState>();
        powerUpState = this.gameObject.GetComponent<PowerUpState>();
        rewardState = this.gameObject.GetComponent<RewardState>();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0) {
             if (Input.GetTouch(0).phase == TouchPhase.Began && touchControlsEnabled) {
                touchPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position); 
                // A zero direction returns the collider under the point itself.
                touchRay = Physics2D.Raycast(touchPoint, Vector2.zero);
                if(touchRay.collider != null)
                {
                    // A tile tap runs only one of the two tile branches, since markerMode changes
                    // only on a Set Marker tap.
                    if (touchRay.collider.tag == "Tile" && !markerMode)
                    {
                        rewardState.TileBreak(touchRay);
                    }
                    if (touchRay.collider.tag == "Set Marker")
                    {
                        markerMode = markerState.SetMarker(touchRay);
                    }
                    if (touchRay.collider.tag == "Tile" && markerMode)
                    {
                        markerState.ApplyMarker(touchRay);
                    }
                    if (touchRay.collider.tag == "Power Up")
                    {
                        powerUpState.PowerUp(touchRay);

                    }
                }
                // Returning here keeps the mouse path below from handling the same press again in
                // this frame when touches are also reported as mouse clicks.
                return;
            }
        }

        // The mouse path works the same way as the touch path.
        if (Input.GetMouseButtonDown(0) && touchControlsEnabled)
        {
            touchPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchRay = Physics2D.Raycast(touchPoint, Vector2.zero);
            if (touchRay.collider != null)
            {
                if (touchRay.collider.tag == "Tile" && !markerMode)
                {
                    rewardState.TileBreak(touchRay);
                    
                }
                if (touchRay.collider.tag == "Set Marker")
                {
                    markerMode = markerState.SetMarker(touchRay);
                }
                if (touchRay.collider.tag == "Tile" && markerMode)
                {
                    markerState.ApplyMarker(touchRay);
                }
                if (touchRay.collider.tag == "Power Up")
                {
                    powerUpState.PowerUp(touchRay);

                }
            }
        }   
    }
}
