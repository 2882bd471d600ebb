// Stand-in for iTween, the tweening library the menus use: MoveTo and FadeTo bring a position, or the
// alpha of a GUITexture's color, linearly to the value over time seconds of scaled time.
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool fade;
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Begin(target, false, target.transform.position, position, time);
	}

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		Begin(target, true, new Vector3(target.guiTexture.color.a, 0, 0), new Vector3(alpha, 0, 0), time);
	}

	// A new call of one kind replaces the running one of that kind on the target.
	static void Begin(GameObject target, bool fade, Vector3 from, Vector3 to, float time)
	{
		iTween tween = target.components.OfType<iTween>().FirstOrDefault(t => t.fade == fade) ?? target.AddComponent<iTween>();
		tween.fade = fade;
		tween.from = from;
		tween.to = to;
		tween.time = time;
		tween.elapsed = 0;
		tween.enabled = true;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = elapsed < time ? elapsed / time : 1;
		Vector3 value = from + (to - from) * t;
		if (fade)
			gameObject.guiTexture.color.a = value.x;
		else
			transform.position = value;
		enabled = t < 1;
	}
}
