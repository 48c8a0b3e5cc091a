/*
 * Plays a one-second effect and then destroys the object: a linear ease takes val from 0 to 1,
 * which fades the material out and grows the object to twice its size.
 */
using UnityEngine;

public class UseIconGizmo : MonoBehaviour 
{
	Color curColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);

	EaseFloat EaseFunc;

	float elapsed;
	float duration;

	Material mat;
	float val;

	void Start()
	{
		// Working on a copy of the material keeps the fade from touching other renderers, and
		// OnDestroy frees the copy.
		mat = new Material(renderer.sharedMaterial);
		renderer.sharedMaterial = mat;
		mat.color = curColor;

		EaseFunc = Animate.FloatDelegates[(int)EaseType.Linear];

		elapsed = 0.0f;
		duration = 1.0f;
	}

	void OnDestroy()
	{
		if(mat != null)
			Destroy(mat);
	}

	void SetValue()
	{
		curColor.a = 1.0f - val;
		mat.color = curColor;

		transform.localScale = Vector3.one * (1.0f + 1.0f * val);
	}

	void Update()
	{
		elapsed += Time.deltaTime;

		if(elapsed > duration)
		{
			Destroy(gameObject);
			return;
		}

		val = EaseFunc(elapsed, 0.0f, 1.0f, duration);

		SetValue();
	}
}
