// Stand-in for the NGUI plug-in: the widgets keep what the game sets and reads; the tweens really
// move or scale their transform from `from` to `to` over `duration` once played.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public float fillAmount = 1;
	public Color color;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float value = 1;
}

public abstract class UITweener : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1;
	float factor;
	int direction;

	public void ResetToBeginning ()
	{
		factor = 0;
		Apply (from);
	}

	public void Play (bool forward)
	{
		direction = forward ? 1 : -1;
	}

	protected void Update ()
	{
		if (direction == 0) return;
		factor = Mathf.Clamp (factor + direction * Time.deltaTime / duration, 0, 1);
		Apply (Vector3.Lerp (from, to, factor));
		if (factor == 0 || factor == 1) direction = 0;
	}

	protected abstract void Apply (Vector3 value);
}

public class TweenPosition : UITweener
{
	protected override void Apply (Vector3 value)
	{
		transform.position = value;
	}
}

public class TweenScale : UITweener
{
	protected override void Apply (Vector3 value)
	{
		transform.localScale = value;
	}
}
