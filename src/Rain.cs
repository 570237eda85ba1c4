/*
 * Scrolls a material's main texture offset by dox and doy per second, giving moving rain.
 */
using UnityEngine;

public class Rain : MonoBehaviour {

	public Material material;

	private float ox;
	[Range(0f, 1f)]
	public float dox;
	private float oy;
	[Range(0f, 1f)]
	public float doy;

	// Update is called once per frame
	void Update () {
		material.mainTextureOffset = new Vector2 (ox, oy);
		ox += dox * Time.deltaTime;
		oy += doy * Time.deltaTime;
	}
}
