/*
 * Cycles the SpriteRenderer through sprites, advancing one step whenever timers seconds have built
 * up.
 */
using UnityEngine;

public class sprite_animation : MonoBehaviour {

    public Sprite[] sprites;
    public float timers;
    float timer;
    int i;
    SpriteRenderer sprite_renderer;

    // Use this for initialization
    void Start()
    {
        sprite_renderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // The timer goes back to 0, dropping any overshoot; i starts at 0, so the first step shows
        // index 1, and sprites must not be empty.
        if (timers <= timer)
        {
            timer = 0;
            i++;
            if (i >= sprites.Length)
            {
                i = 0;
            }
            sprite_renderer.sprite = sprites[i];
        }
    }
}
