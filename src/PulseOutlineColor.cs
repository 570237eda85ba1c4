/*
 * Pulses an outline's transparency: each cycle blends from the last target color to a new one that
 * keeps the RGB read at Start but has a random alpha between alphaMin and alphaMax. The blend step
 * changes with time, so the pulse speed varies.
 */
using UnityEngine;

public class PulseOutlineColor : MonoBehaviour {

	public ModifiedShadow outline;

	/// <summary>
	/// Current color;
	/// </summary>
	private Color color;
	[Range(0f, 1f)]
	public float alphaMin;
	[Range(0f, 1f)]
	public float alphaMax;
	private float a = 0;
	
	/// <summary>
	/// Start color
	/// </summary>
	private Color startColor;

	/// <summary>
	/// Targent color
	/// </summary>
	private Color targetColor;

	/// <summary>
	/// Starts at 1 so that the first Update picks a target at once instead of blending.
	/// </summary>
	private float t = 1f;
	public float power = 1f;

	void Start () {
		color = outline.effectColor;
		a = color.a;
		startColor = color;
		targetColor = color;
	}
	
	void Update () {
		if (t < 1f) {
			outline.effectColor = Color.Lerp(startColor, targetColor, t);
			// The step is |sin(Time.time)| / power, so a larger power slows the pulse. For
			// example, with power 2 and a sine of 0.5 the step is 0.25, so a cycle takes four
			// frames.
			t += Mathf.Abs(Mathf.Sin(Time.time)) / power;
		}
		else {
			NewTargetColor();
			t = 0f;
		}
	}

	void NewTargetColor() {
		a = Random.Range(alphaMin, alphaMax);
		startColor = targetColor;
		targetColor = new Color(startColor.r, startColor.g, startColor.b, a);
	}
}
