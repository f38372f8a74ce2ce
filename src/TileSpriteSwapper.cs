using UnityEngine;

/// <summary>
/// Swaps in an alternate sprite about half the time: values at or above the array length keep the
/// default sprite.
/// </summary>
public class TileSpriteSwapper : MonoBehaviour {
    public Sprite[] alternateTiles;

    // Use this for initialization
    void Start () {
        SpriteRenderer tileSprite = this.gameObject.GetComponent<SpriteRenderer>();
        int alternateTileNumber = Random.Range(0, 2 * alternateTiles.Length);
        if(alternateTileNumber < alternateTiles.Length)
        {
            tileSprite.sprite = alternateTiles[alternateTileNumber];
        }
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
