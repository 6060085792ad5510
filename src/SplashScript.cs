/*
 * Plays the splash as a three-state machine stepped from Update. The sprite fades in from
 * transparent, an Animate trigger fires and a timer runs, then the sprite fades out and the root
 * menu scene loads. Start loads the sprite and animator controller, resets the timer and zeroes
 * the alpha, which FadeIn relies on.
 */
using System;
using UnityEngine;

[Serializable]
public class SplashScript : MonoBehaviour
{
	public Animator anim;

	public int id_anim;

	public float timer;

	public splashTransitionState state = splashTransitionState.FadeIn;

	public virtual void Start()
	{
		(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = AssetLoader.LoadSprite("splash");
		anim = (gameObject.GetComponent(typeof(Animator)) as Animator);
		anim.runtimeAnimatorController = AssetLoader.LoadAnimationController("splash");
		id_anim = Animator.StringToHash("Animate");
		timer = 2.2f;
		Color color = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color;
		color.a = 0;
		(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color = color;
	}

	public virtual void Update()
	{
		if (state == splashTransitionState.FadeIn)
		{
			// At 4.5 alpha per second the fade-in from 0 takes about 0.22 s. The last step is
			// clamped to exactly 1, and the switch to Wait ensures the trigger fires only once.
			float fadeInStep = 4.5f * Time.deltaTime;
			if ((gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color.a + fadeInStep >= 1f)
			{
				Color color = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color;
				color.a = 1;
				(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color = color;
				state = splashTransitionState.Wait;
				anim.SetTrigger(id_anim);
			}
			else
			{
				float newAlpha = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color.a + fadeInStep;
				Color color = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color;
				color.a = newAlpha;
				(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color = color;
			}
		}
		else if (state == splashTransitionState.Wait)
		{
			// timer is set to 2.2 s in Start and counts down only in this state.
			timer -= Time.deltaTime;
			if (timer <= 0f)
			{
				state = splashTransitionState.FadeOut;
			}
		}
		else if (state == splashTransitionState.FadeOut)
		{
			// At 1.2 alpha per second the fade-out from 1 takes about 0.83 s. Alpha is clamped to
			// 0 before menu_root loads.
			float fadeOutStep = 1.2f * Time.deltaTime;
			if ((gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color.a - fadeOutStep <= 0f)
			{
				Color color = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color;
				color.a = 0;
				(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color = color;
				Application.LoadLevel("menu_root");
			}
			else
			{
				float newAlpha = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color.a - fadeOutStep;
				Color color = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color;
				color.a = newAlpha;
				(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material.color = color;
			}
		}
	}

	public virtual void Main()
	{
	}
}
