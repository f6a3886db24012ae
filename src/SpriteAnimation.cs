using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimation : MonoBehaviour {

    // Use this for initialization
    public Image image;
    public Sprite[] sprites;
    public float animationSpeed;
    public bool isLoop;
    void Start () {
        // OnEnable has already started one; only one runs.
        StopAllCoroutines();
        StartCoroutine(Animate());
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Shows each sprite for animationSpeed seconds. With isLoop it starts a fresh copy of itself
    /// after the last frame.
    /// </summary>
    public IEnumerator Animate() {
       
        for (int i = 0; i < sprites.Length; i++)
        {
            image.sprite = sprites[i];
            yield return new WaitForSeconds(animationSpeed);
        }
        if (isLoop)
        {
            StartCoroutine(Animate());
        }
    }
    /// <summary>
    /// Runs on each enable. Disabling the object stops its coroutines, so re-enabling starts again
    /// from the first sprite.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(Animate());
    }
}
