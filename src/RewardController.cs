/*
 * Holds each tile's reward data and runs its chest animations. BoardController writes rewardAmount
 * and oneOrSnake, and RewardState sets rewardClaimed and calls RemoveChest. Once a non-snake tile
 * is claimed, Update starts an endless idle loop that pulses the animator from time to time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardController : MonoBehaviour {
    public int rewardAmount;
    public bool rewardClaimed;
    public bool oneOrSnake;
    Animator anim;
    bool calledCoroutine = false;

    int chanceOfAnimation = 5;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        anim = this.gameObject.GetComponent<Animator>();
        // calledCoroutine is set at the start of the coroutine, so the loop starts only once per
        // tile.
        if(rewardClaimed && rewardAmount != 10 && !calledCoroutine)
        {
            StartCoroutine(randomAnimation());
        }
    }

    IEnumerator randomAnimation()
    {
        calledCoroutine = true;
        anim = this.gameObject.GetComponent<Animator>();
        while (true)
        {
            yield return new WaitForSeconds(1);
            // Random.Range with ints excludes the upper bound, so it returns 0–4. Only 4 matches,
            // a 1-in-5 chance each second.
            if (Random.Range(0, chanceOfAnimation) == chanceOfAnimation - 1)
            {
                StartCoroutine(disableAnimation(anim));
            }
        }
        
    }

    IEnumerator CoRemoveChest(Animator chestAnimation, SpriteRenderer tileSprite)
    {
        chestAnimation.SetBool("OpenChest", true);
        yield return new WaitForSeconds(0.4f);
        // The sprite is hidden 0.4 s after the open animation starts.
        tileSprite.enabled = false;
    }

    public void RemoveChest ( Animator chestAnimation, SpriteRenderer tileSprite)
    {
        StartCoroutine(CoRemoveChest(chestAnimation, tileSprite));
    }

    IEnumerator disableAnimation(Animator anim)
    {
        anim.SetBool("Animate", true);
        yield return new WaitForSeconds(0.2f);
        anim.SetBool("Animate", false);
    }


}
