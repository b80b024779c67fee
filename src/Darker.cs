/*
 * While isDark is set, each frame lowers the mesh material's red, green and blue by a fixed step
 * toward about one third. Otherwise it raises them back toward the color captured at Start.
 */
using UnityEngine;

public class Darker : MonoBehaviour
{
	public bool isDark;
	private float speed= 0.04f;
	private Color originColor;

	void Start ()
	{
		originColor= gameObject.GetComponent<MeshRenderer> ().material.color;
	}

	void Update ()
	{
		if (isDark) {
			Color dcolor = gameObject.GetComponent<MeshRenderer> ().material.color;
			float r = dcolor.r;
			// A channel only steps while it is above 0.333, so it can stop just under that value.
			// For example, 0.35 becomes 0.31 and then stays there.
			if (r > 0.333f) {
				r -= speed;
			}
			float g = dcolor.g;
			if (g > 0.333f) {
				g -= speed;
			}
			float b = dcolor.b;
			if (b > 0.333f) {
				b -= speed;
			}
			gameObject.GetComponent<MeshRenderer> ().material.color = new Color (r, g, b);
		} else {
			Color dcolor = gameObject.GetComponent<MeshRenderer> ().material.color;
			float r = dcolor.r;
			if (r < originColor.r) {
				r += speed;
			}
			float g = dcolor.g;
			if (g < originColor.g) {
				g += speed;
			}
			float b = dcolor.b;
			if (b < originColor.b) {
				b += speed;
			}
			gameObject.GetComponent<MeshRenderer> ().material.color = new Color (r, g, b); 
		}
	}
}
