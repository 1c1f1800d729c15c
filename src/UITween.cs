using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Shows and hides its object by name, scaling it between zero (hidden) and its Awake scale (shown).
/// isShow set before Awake is the starting state.
/// </summary>
public class UITween : MonoBehaviour {

	public string tweenName;
	public bool isShow;
	public float duration = 0.3f;

	private static List<UITween> tweens = new List<UITween>();
	private Vector3 showScale;
	private float progress;
	private bool isTweening;

	void Awake () {
		showScale = transform.localScale;
		tweens.Add(this);
		SetState(isShow);
	}

	void OnDestroy () {
		tweens.Remove(this);
	}

	public static void ShowTween (string name) {
		foreach (UITween tween in Find(name)) {
			tween.Play(true);
		}
	}

	public static void HideTween (string name) {
		foreach (UITween tween in Find(name)) {
			tween.Play(false);
		}
	}

	public static bool GetIsTweening (string name) {
		return Find(name).Exists(tween => tween.isTweening);
	}

	/// <summary>
	/// Shown at once, without a tween.
	/// </summary>
	public static void SetTweenTarget (string name) {
		foreach (UITween tween in Find(name)) {
			tween.SetState(true);
		}
	}

	/// <summary>
	/// Hidden at once, without a tween.
	/// </summary>
	public static void SetTweenHide (string name) {
		foreach (UITween tween in Find(name)) {
			tween.SetState(false);
		}
	}

	private static List<UITween> Find (string name) {
		tweens.RemoveAll(tween => tween == null);
		return tweens.FindAll(tween => tween.tweenName == name);
	}

	private void Play (bool show) {
		DOTween.Kill(this);
		isShow = show;
		isTweening = true;
		if (show) {
			gameObject.SetActive(true);
		}
		// Unscaled time, so panels still move while the game is paused.
		DOTween.To(() => progress, SetProgress, show ? 1f : 0f, duration).SetId(this).SetUpdate(true).OnComplete(() => isTweening = false);
	}

	private void SetState (bool show) {
		DOTween.Kill(this);
		isShow = show;
		isTweening = false;
		if (show) {
			gameObject.SetActive(true);
		}
		SetProgress(show ? 1f : 0f);
	}

	private void SetProgress (float value) {
		progress = value;
		transform.localScale = showScale * value;
	}
}
