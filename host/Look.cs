// What a player sees, as text: the scene, the GUI drawn in the last frame and the objects that show
// a sprite. Every position is a screen pixel with the origin at the bottom left, as tap takes it.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Look
{
	public static string describe()
	{
		StringBuilder text = new StringBuilder("scene " + UnityPlayer.sceneName + "\n");
		foreach (DrawnElement e in UnityPlayer.lastDrawList) {
			if (e.rect.width <= 0 || e.rect.height <= 0 || e.rect.x >= Screen.width || e.rect.x + e.rect.width <= 0) continue;
			text.AppendLine(e.kind + " " + e.text + " at " + round(e.rect.x + e.rect.width / 2) + " " + round(Screen.height - e.rect.y - e.rect.height / 2)
				+ " size " + round(e.rect.width) + "x" + round(e.rect.height));
		}
		foreach (GameObject go in UnityPlayer.objects) {
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			if (sr == null || sr.sprite == null) continue;
			Vector3 at = Camera.main.WorldToScreenPoint(go.transform.position);
			Component script = go.GetComponents(typeof(MonoBehaviour)).FirstOrDefault(c => c.GetType().Assembly != typeof(MonoBehaviour).Assembly);
			Animator animator = go.GetComponent<Animator>();
			text.AppendLine("sprite " + path(go.transform) + " [" + sr.sprite.name + "] at " + round(at.x) + " " + round(at.y)
				+ (script == null ? "" : " " + script.GetType().Name)
				+ (animator == null || animator.triggers.Count == 0 ? "" : " trigger " + animator.triggers.Last()));
		}
		return text.ToString();
	}

	private static string path(Transform t) { return t.parent == null ? t.gameObject.name : path(t.parent) + "/" + t.gameObject.name; }

	private static int round(float f) { return (int)Math.Round(f); }
}
