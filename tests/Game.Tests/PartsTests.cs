/*
 * Exercises the game's reusable parts one at a time (tweens, fades, the tweet URL, animation step
 * lists, swipe, dialogs, timers and helper types) on objects built by hand with new GameObject and
 * AddComponent. Time moves only through StandIn.Frame, so timings are counted in frames, and the
 * counts below fit 1/60 s per frame: 30 frames cover a 0.5 s wait. Listeners made by Note append
 * to _calls, whose order the animation tests compare.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GodTouches;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

// The reusable parts, called as their callers would, on what a scene or prefab would hold.
public class PartsTests : World
{
	/// <summary>
	/// xUnit builds a new instance per test, so each test starts with an empty list.
	/// </summary>
	private readonly List<string> _calls = new List<string>();

	private UnityEvent Note(string what)
	{
		var e = new UnityEvent();
		e.AddListener(() => _calls.Add(what));
		return e;
	}

	private static void Frames(int count)
	{
		for (int i = 0; i < count; i++) StandIn.Frame();
	}

	private static void AssertVector(Vector3 expected, Vector3 actual)
	{
		// Compares to four decimals, since tweened values come from float arithmetic.
		Assert.Equal(expected.x, actual.x, 4);
		Assert.Equal(expected.y, actual.y, 4);
		Assert.Equal(expected.z, actual.z, 4);
	}

	[Fact]
	public void ATweenIsHalfWayAtHalfItsTimeAndEndsExactlyOnItsEnd()
	{
		var target = new GameObject("target");
		CAction.Action scale = CAction.Scale.Create(target, 1f, Vector3.zero, new Vector3(2f, 4f, 6f));
		// Apply returns a negative value while the tween runs and a non-negative one once done. At
		// 0.5 s of 1 s the scale is halfway, (1, 2, 3); going past the end gives exactly the end
		// value.
		Assert.True(scale.Apply(0.5f) < 0f);
		AssertVector(new Vector3(1f, 2f, 3f), target.transform.localScale);
		Assert.True(scale.Apply(0.7f) >= 0f);
		Assert.Equal(new[] { 2f, 4f, 6f }, new[] { target.transform.localScale.x, target.transform.localScale.y, target.transform.localScale.z });
		// Worked: CubicIn(0, 8, 0.5) is 8 × 0.5³ = 1, and CubicOut(0, 8, 0.5) is 8 − 1 = 7.
		Assert.Equal(new[] { 0f, 1f, 7f, 8f }, new[] { Easing.CubicIn(0f, 8f, 0f), Easing.CubicIn(0f, 8f, 0.5f), Easing.CubicOut(0f, 8f, 0.5f), Easing.CubicOut(0f, 8f, 1f) });
	}

	[Fact]
	public void AlphaFadesTheCanvasGroupBeforeTheImageBeforeTheText()
	{
		var grouped = new GameObject("grouped");
		grouped.AddComponent<CanvasGroup>();
		Image behindGroup = grouped.AddComponent<Image>();
		var imaged = new GameObject("imaged");
		Image image = imaged.AddComponent<Image>();
		Text behindImage = imaged.AddComponent<Text>();
		var labelled = new GameObject("labelled");
		Text label = labelled.AddComponent<Text>();
		// A 0.5 s fade applied for 0.5 s sets 0.25 on one target per object: the CanvasGroup if
		// there is one, else the Image, else the Text; the others stay at 1.
		foreach (GameObject go in new[] { grouped, imaged, labelled }) CAction.AlphaTo.Create(go, 0.5f, 0.25f).Apply(0.5f);
		Assert.Equal(0.25f, grouped.GetComponent<CanvasGroup>().alpha);
		Assert.Equal(1f, behindGroup.color.a);
		Assert.Equal(0.25f, image.color.a);
		Assert.Equal(1f, behindImage.color.a);
		Assert.Equal(0.25f, label.color.a);
	}

	[Fact]
	public void MoveRotateAndSliderTweensReachTheirEnds()
	{
		var parent = new GameObject("parent");
		parent.transform.position = new Vector3(10f, 0f, 0f);
		var child = new GameObject("child");
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(1f, 1f, 0f);
		CAction.Move move = CAction.MoveLocalTo.Create(child, 1f, new Vector3(3f, 1f, 0f));
		move.Apply(0.5f);
		// From (1, 1, 0) to (3, 1, 0), halfway is (2, 1, 0); at the end the world position adds
		// the parent's (10, 0, 0), giving (13, 1, 0).
		AssertVector(new Vector3(2f, 1f, 0f), child.transform.localPosition);
		move.Apply(0.5f);
		AssertVector(new Vector3(13f, 1f, 0f), child.transform.position);

		// At speed 2 over the distance 5 from (0, 0, 0) to (3, 4, 0), the move takes 2.5 s, so
		// 1.25 s is halfway at (1.5, 2, 0).
		CAction.Move bySpeed = CAction.Move.CreateWithSpeed(parent, 2f, Vector3.zero, new Vector3(3f, 4f, 0f));
		Assert.True(bySpeed.Apply(1.25f) < 0f);
		AssertVector(new Vector3(1.5f, 2f, 0f), parent.transform.position);
		Assert.True(bySpeed.Apply(1.25f) >= 0f);

		Image bar = new GameObject("bar").AddComponent<Image>();
		CAction.MoveAnchorPos.Create(bar.gameObject, 1f, Vector3.zero, new Vector3(5f, 6f, 7f)).Apply(1f);
		Assert.Equal(5f, bar.rectTransform.anchoredPosition.x);
		Assert.Equal(6f, bar.rectTransform.anchoredPosition.y);
		// A plain object's transform is not a RectTransform, so the anchored move throws
		// InvalidCastException.
		Assert.Throws<InvalidCastException>(() => CAction.MoveAnchorPos.Create(parent, 1f, Vector3.zero, Vector3.one).Apply(1f));

		child.transform.localRotation = Quaternion.Euler(0f, 0f, -30f);
		CAction.Action rotate = CAction.RotateTo.Create(child, 1f, new Vector3(0f, 0f, 350f));
		rotate.Apply(0.5f);
		// −30° reads as 330°, so the turn to 350° goes +20° and halfway is 340°.
		Assert.Equal(340f, child.transform.localEulerAngles.z, 3);
		rotate.Apply(0.5f);
		Assert.Equal(350f, child.transform.localEulerAngles.z, 3);

		bar.fillAmount = 0.5f;
		CAction.Action slider = CAction.SliderTo.Create(bar.gameObject, 1f, 0f);
		// SliderTo drives an Image's fillAmount or a Slider's value: 0.5 to 0 is 0.25 halfway, and
		// 0.5 to 1 is 0.75.
		slider.Apply(0.5f);
		Assert.Equal(0.25f, bar.fillAmount, 4);
		slider.Apply(0.5f);
		Assert.Equal(0f, bar.fillAmount);
		UnityEngine.UI.Slider gauge = new GameObject("gauge").AddComponent<UnityEngine.UI.Slider>();
		gauge.value = 0.5f;
		CAction.SliderTo.Create(gauge.gameObject, 1f, 1f).Apply(0.5f);
		Assert.Equal(0.75f, gauge.value, 4);
	}

	[Fact]
	public void FadeOutReachesZeroAfterItsTimeAndCallsItsActionOnce()
	{
		var cover = new GameObject("fade");
		Image image = cover.AddComponent<Image>();
		Fade fade = cover.AddComponent<Fade>();
		fade.Range = 1f;
		int called = 0;
		fade.FadeOut(0.5f, () => called++);
		// 15 frames are 0.25 s, half the fade, so Range is near 0.5 and the action has not run;
		// after 35 frames Range and alpha are 0 and it has run once.
		Frames(15);
		Assert.InRange(fade.Range, 0.45f, 0.55f);
		Assert.Equal(0, called);
		Frames(20);
		Assert.Equal(0f, fade.Range);
		Assert.Equal(0f, image.color.a);
		Assert.Equal(1, called);
	}

	[Fact]
	public void ShareOpensTheTweetComposerWithTheEscapedTextAndUrl()
	{
		SNS.TwitterView.Share("a b&c", "https://x.example/?q=1", null);
		SNS.TwitterView.Share("only text", null, SNS.TwitterView.GetScreenCaptureUrl());
		// Text and URL are percent-escaped; a null URL leaves out the url part, the capture path
		// never appears, and the NewLine shows nothing follows the text.
		Assert.Contains("[OpenURL] https://twitter.com/intent/tweet?text=a%20b%26c&url=https%3A%2F%2Fx.example%2F%3Fq%3D1", Output);
		Assert.Contains("[OpenURL] https://twitter.com/intent/tweet?text=only%20text" + Environment.NewLine, Output);
	}

	private AnimationController Sequence(Animator animator, bool loop, bool noDestroy)
	{
		// Step one waits 0.5 s, then plays "Run" on the animator; step two has no animator and
		// waits 0.2 s.
		var steps = new List<AnimationController.kAnimationTiming>
		{
			new AnimationController.kAnimationTiming { StartWait = 0.5f, NextAnimator = animator, StartStateName = "Run", EndAnimName = "", CallBack = Note("callback 1"), FirstCallBack = Note("first 1") },
			new AnimationController.kAnimationTiming { StartWait = 0.2f, CallBack = Note("callback 2"), FirstCallBack = Note("first 2") },
		};
		AnimationController sequence = Parts.Sequence(steps, loop, noDestroy);
		sequence.OnDestroyCallBack = () => _calls.Add("destroyed");
		return sequence;
	}

	private static Animator Clip()
	{
		Animator animator = new GameObject("animated").AddComponent<Animator>();
		// Two 1 s states and one parameter of each type, defaulting to Speed 1, Count 3 and On
		// true.
		StandIn.AddState(animator, "Idle", 1f);
		StandIn.AddState(animator, "Run", 1f);
		StandIn.AddParameter(animator, new AnimatorControllerParameter { name = "Speed", type = AnimatorControllerParameterType.Float, defaultFloat = 1f });
		StandIn.AddParameter(animator, new AnimatorControllerParameter { name = "Count", type = AnimatorControllerParameterType.Int, defaultInt = 3 });
		StandIn.AddParameter(animator, new AnimatorControllerParameter { name = "On", type = AnimatorControllerParameterType.Bool, defaultBool = true });
		StandIn.AddParameter(animator, new AnimatorControllerParameter { name = "Go", type = AnimatorControllerParameterType.Trigger });
		return animator;
	}

	[Fact]
	public void AnimationStepsPlayInOrderThenTheControllerIsDestroyed()
	{
		Animator animator = Clip();
		AnimationController sequence = Sequence(animator, false, false);
		// Step one's 0.5 s wait is 30 frames, so the animator is off at 29 frames and on at 31,
		// playing "Run".
		Frames(29);
		Assert.False(animator.enabled);
		Frames(2);
		Assert.True(animator.enabled);
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Run"));
		// Once the 1 s clip ends, step one's callback runs, step two's first callback follows and
		// the animator is off again.
		Frames(60);
		Assert.Equal(new[] { "callback 1", "first 2" }, _calls);
		Assert.False(animator.enabled);
		// Step two's 0.2 s is 12 frames, after which its callback runs and the controller is
		// destroyed; the == null check relies on Unity's == for destroyed objects.
		Frames(13);
		Assert.Equal(new[] { "callback 1", "first 2", "callback 2", "destroyed" }, _calls);
		Assert.True(sequence == null);
	}

	[Fact]
	public void AnimationStepsLoopOrEndDisabled()
	{
		AnimationController looping = Sequence(Clip(), true, false);
		// 220 frames cover two rounds of the loop, with the callbacks repeating in order.
		Frames(220);
		Assert.Equal(new[] { "callback 1", "first 2", "callback 2", "callback 1", "first 2", "callback 2" }, _calls.GetRange(0, 6));
		Assert.True(looping != null && looping.enabled);
		UnityEngine.Object.Destroy(looping);
		_calls.Clear();
		AnimationController kept = Sequence(Clip(), false, true);
		Frames(120);
		Assert.Equal(new[] { "callback 1", "first 2", "callback 2" }, _calls);
		// With noDestroy, the controller stays after its last step, only disabled.
		Assert.True(kept != null && !kept.enabled);

		_calls.Clear();
		var steps = new List<AnimationController.kAnimationTiming>();
		foreach (string step in new[] { "1", "2", "3" }) steps.Add(new AnimationController.kAnimationTiming { StartWait = 0.1f, CallBack = Note(step) });
		AnimationController renamed = Parts.Sequence(steps, true, false);
		// Capped at 60 frames so a callback that never comes cannot hang the test.
		for (int i = 0; i < 60 && _calls.Count == 0; i++) StandIn.Frame();
		renamed.SetStartAnimationName("Run", 1);
		Frames(60);
		// Renaming the start animation mid-loop leaves the order 1, 2, 3 unchanged.
		Assert.Equal(new[] { "1", "2", "3", "1", "2", "3" }, _calls.GetRange(0, 6));
	}

	[Fact]
	public void AnimationWaitPausesSpeedAndParametersReachTheAnimator()
	{
		Animator animator = Clip();
		AnimationController sequence = Sequence(animator, false, false);
		Frames(40);
		// At 40 frames step one has started; Wait(true) turns the animator off, and 120 frames
		// pass with no callback.
		sequence.Wait(true);
		Assert.False(animator.enabled);
		Frames(120);
		Assert.Empty(_calls);
		sequence.Wait(false);
		sequence.SetSpeed(2f);
		Assert.Equal(2f, animator.speed);
		Assert.Equal(2f, animator.GetFloat("Speed"));

		sequence.SetParameter("Count", 7);
		sequence.SetParameter("On", false);
		sequence.SetParameter("Speed", 0.5);
		sequence.SetParameter("Go", null);
		Assert.Equal(7, animator.GetInteger("Count"));
		Assert.False(animator.GetBool("On"));
		// A double does not reach the float parameter, so Speed stays 2; a null value fires the
		// trigger Go.
		Assert.Equal(2f, animator.GetFloat("Speed"));
		Assert.True(animator.GetBool("Go"));
		int count = 0;
		bool on = false;
		double speed = 0;
		Assert.True(sequence.GetParameter("Count", ref count) && sequence.GetParameter("On", ref on));
		// GetParameter reports the defaults from Clip, Count 3 and On true, not the values set
		// above, and returns false for a double and for an unknown name.
		Assert.Equal(3, count);
		Assert.True(on);
		Assert.False(sequence.GetParameter("Speed", ref speed) || sequence.GetParameter("Missing", ref count));
		Frames(35);
		Assert.Equal(new[] { "callback 1", "first 2" }, _calls);
	}

	[Fact]
	public void ASwipePastHalfAUnitReportsItsSideAndAShortOneSnapsBack()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		var view = new GameObject("view");
		CharaSwipeView swipe = new GameObject("swipe").AddComponent<CharaSwipeView>();
		var reported = new List<bool>();
		swipe.SetCharaChangeCallBack(reported.Add);
		swipe.OnDragBegin();
		swipe.OnDragEnd();
		Assert.Empty(reported);
		swipe.SetCharaView(view);
		foreach (float to in new[] { 100f, 300f, 230f })
		{
			view.transform.position = Vector3.zero;
			Parts.Drag(swipe, 200f, to);
		}
		// From 200, drags of 100 either way report true (to 100) and false (to 300); the short
		// drag to 230 reports nothing, and the view is back at x 0.
		Assert.Equal(new[] { true, false }, reported);
		Assert.Equal(0f, view.transform.position.x);
		swipe.SetStopDrag(true);
		Parts.Drag(swipe, 200f, 100f);
		// After SetStopDrag(true), a drag gives no report and no move.
		Assert.Equal(2, reported.Count);
		Assert.Equal(0f, view.transform.position.x);
	}

	[Fact]
	public void ADialogOpensAndYesRunsItsCallbackThenClosesAndDestroysIt()
	{
		// Registers a dialog prefab under this Resources path for Open to load.
		Parts.DialogPrefab<UIDialog_Yes>("Common/UIDialog_Yes");
		UIDialog_Yes dialog = UIDialog_Yes.Open("Notice", "Hello");
		Assert.Equal("<color=#000000>Notice</color>", GameObject.Find("title").GetComponent<Text>().text);
		Assert.Equal("<color=#000000>Hello</color>", GameObject.Find("message").GetComponent<Text>().text);
		Button yes = GameObject.Find("yes").GetComponent<Button>();
		Assert.False(yes.interactable);
		// Yes stays off while the dialog opens: still off after 6 frames, on by 14, at full scale.
		Frames(6);
		Assert.False(yes.interactable);
		Frames(8);
		Assert.True(yes.interactable);
		Assert.Equal(1f, dialog.transform.localScale.x);
		// The prefab's own Text stays empty, so Open fills only the clone.
		Assert.Equal("", ((GameObject)Resources.Load("Common/UIDialog_Yes")).GetComponentInChildren<Text>().text);

		int yesCalls = 0, closeCalls = 0;
		dialog.OnYesCallBack = () => yesCalls++;
		dialog.OnYesCloseCallBack = () => closeCalls++;
		yes.onClick.Invoke();
		yes.onClick.Invoke();
		// The second click is ignored: the first turns Yes off, and 14 frames later the close
		// callback runs once and the dialog is destroyed.
		Assert.Equal(1, yesCalls);
		Assert.False(yes.interactable);
		Frames(14);
		Assert.Equal(1, closeCalls);
		Assert.True(dialog == null);
	}

	[Fact]
	public void AYesNoDialogRunsNoOnceAndSwapsLabelsForSprites()
	{
		Parts.DialogPrefab<UIDialog_YesNo>("Common/UIDialog_YesNo");
		UIDialog_YesNo dialog = UIDialog_YesNo.Open("Question", "Sure?").SetTextYesNo("OK", "");
		Assert.Equal("OK", GameObject.Find("yesLabel").GetComponent<Text>().text);
		// A non-empty label replaces the sprite; an empty one removes the label and keeps the
		// sprite.
		Assert.True(GameObject.Find("yesSprite") == null && GameObject.Find("noLabel") == null && GameObject.Find("noSprite") != null);
		Frames(14);
		int noCalls = 0, closeCalls = 0;
		dialog.OnNoCallBack = () => noCalls++;
		dialog.OnNoCloseCallBack = () => closeCalls++;
		GameObject.Find("no").GetComponent<Button>().onClick.Invoke();
		GameObject.Find("no").GetComponent<Button>().onClick.Invoke();
		Frames(14);
		Assert.Equal(1, noCalls);
		Assert.Equal(1, closeCalls);
		Assert.True(dialog == null);
	}

	[Fact]
	public void TimersExpireAfterTheirTimeAndHoldWhileWaiting()
	{
		var timer = new Timer(0.5f);
		var fast = new Timer(0.5f);
		var real = new CoroutineTimer();
		real.Set(0.5f);
		int expired = 0, fastExpired = 0, realExpired = 0;
		for (int i = 0; i < 40; i++)
		{
			StandIn.Frame();
			if (i == 10) timer.Wait(true);
			if (i == 20) timer.Wait(false);
			if (timer.TimeUpdate()) expired = i;
			if (fast.TimeUpdate(2f)) fastExpired = i;
			if (real.FrameStop()) realExpired = i;
		}
		// Worked: fast runs at 2x, so 15 frames (i = 14) make 0.5 s, and real needs 30 frames (i =
		// 29). timer is held for frames 10 to 19, so its 30 running frames end at i = 39.
		Assert.Equal(14, fastExpired);
		Assert.Equal(29, realExpired);
		Assert.Equal(39, expired);
		Assert.True(timer.isExpire && !timer.isRunning);
		// ReStart after expiry succeeds and clears NowDeltaTime; after Reset it returns false and
		// the timer stays stopped.
		Assert.True(timer.ReStart() && timer.isRunning && timer.NowDeltaTime == 0f);
		timer.Reset();
		Assert.False(timer.ReStart() || timer.isRunning);
	}

	[Fact]
	public void StringExBuildsEditsAndComparesAsText()
	{
		StringEx text = new StringEx("ac");
		text += 'd';
		text += 5;
		// += appends a char or a number as text, and Insert puts "b" at index 1, giving "abcd5".
		text.Insert(1, "b");
		Assert.Equal("abcd5", text.ToString());
		// Replace changes text itself, as the later asserts still see "xbcd5".
		Assert.Equal("xbcd5", text.Replace("a", "x").ToString());
		Assert.Equal("bcd", text.SubString(1, 3));
		// SubString takes a start and a length; 3 + 5 runs past the five characters and gives
		// null.
		Assert.Null(text.SubString(3, 5));
		Assert.True(text == "xbcd5" && text == (object)new StringBuilder("xbcd5") && text == new StringEx("xbcd5"));
		Assert.True(text != "abcd5" && text != (object)new StringBuilder("x"));
		Assert.True(text.Equals("xbcd5") && text.Equals(new StringEx("xbcd5")));
		Assert.Single(new HashSet<StringEx> { text, new StringEx("xbcd5") });
		// & returns a new StringEx and leaves text as it was.
		StringEx copy = text & "!";
		Assert.Equal("xbcd5!", copy.ToString());
		Assert.Equal("xbcd5", text.ToString());
	}

	[Fact]
	public void ListHelpersAnswerLikeLinqAndTreatNullAsEmpty()
	{
		var list = new List<int> { 3, 7, 7, 2, 9 };
		Assert.Equal(9, list.MaxNoLinq(x => x));
		Assert.Equal(2, list.MinNoLinq(x => x));
		Assert.Equal(7, list.FirstOrDefaultNoLinq(x => x > 5));
		Assert.True(list.AnyNoLinq(x => x == 2));
		Assert.Equal(2, list.CountNoLinq(x => x == 7));
		Assert.Equal(new[] { 7, 7, 9 }, list.WhereNoLinq(x => x > 5));
		Assert.Equal(new[] { 2, 3, 7, 7, 9 }, list.OrderByNoLinq(x => x));
		Assert.Equal(new[] { 9, 7, 7, 3, 2 }, list.OrderByDescendingNoLinq(x => x));
		Assert.Equal(new[] { "3", "7" }, list.TakeNoLinq(2).SelectNoLinq(x => x.ToString()));
		// Distinct keeps first occurrences in their order, with or without a comparer.
		Assert.Equal(new[] { 1, 2, 3 }, new List<int> { 1, 2, 1, 3, 2 }.DistinctNoLinq());
		Assert.Equal(new[] { 3, 7, 2, 9 }, list.DistinctNoLinq((a, b) => a == b));
		Assert.Equal(new object[] { 3, 7, 7, 2, 9 }, list.CastNoLinq<int, object>());
		// A boxed int is not a long, so no item survives the cast.
		Assert.Empty(list.CastNoLinq<int, long>());

		List<string> none = null;
		// On a null list the helpers give null, false, 0 or an empty result instead of throwing.
		Assert.Null(none.FirstOrDefaultNoLinq());
		Assert.False(none.AnyNoLinq(s => true));
		Assert.Equal(0, none.CountNoLinq(s => true));
		Assert.Empty(none.WhereNoLinq(s => true));
		Assert.Empty(none.DistinctNoLinq());
		Assert.Null(none.MaxNoLinq(s => s));
		var nullFirst = new List<string> { null, "b" };
		// IsNullOrCountZero answers true here, though the list holds two items, the first null.
		Assert.True(nullFirst.IsNullOrCountZero());
		Assert.Null(nullFirst.FirstOrDefaultNoLinq());
		Assert.Equal(2, nullFirst.CountNoLinq(s => true));

		var shuffled = new List<int>(list);
		shuffled.Shuffle();
		shuffled.Sort();
		Assert.Equal(new[] { 2, 3, 7, 7, 9 }, shuffled);
	}

	[Fact]
	public void CRandomNextIncludesItsMaximum()
	{
		var seen = new HashSet<int>();
		for (int i = 0; i < 200; i++) seen.Add(CRandom.Inst.Next(1, 2));
		// Both 1 and 2 appear, so the upper bound is inclusive, unlike System.Random.Next.
		Assert.Equal(new HashSet<int> { 1, 2 }, seen);
	}

	[Fact]
	public void GodTouchReadsPressHoldAndReleaseOfTheMouse()
	{
		var phases = new List<GodPhase>();
		var deltas = new List<float>();
		foreach ((float x, bool held) in new[] { (10f, true), (25f, true), (40f, true), (40f, false), (40f, false) })
		{
			StandIn.SetMouse(new Vector3(x, 5f, 0f), held);
			StandIn.Frame();
			phases.Add(GodTouch.GetPhase());
			deltas.Add(GodTouch.GetDeltaPosition().x);
		}
		Assert.Equal(new[] { GodPhase.Began, GodPhase.Moved, GodPhase.Moved, GodPhase.Ended, GodPhase.None }, phases);
		// Delta is the move since the last frame: 15 for each held frame after the press, and 0 on
		// the press and release frames.
		Assert.Equal(new[] { 0f, 15f, 15f, 0f, 0f }, deltas);
		Assert.Equal(0f, GodTouch.GetPosition().x);
	}

	[Fact]
	public void NSDebugLogsThroughDebugAndAFalseAssertThrows()
	{
		NSDebug.Log("logged through NSDebug");
		Assert.Contains("logged through NSDebug", Output);
		NSDebug.LogFormat("{0} of {1}", 3, 9);
		NSDebug.LogWarningFormat("low: {0}", 2);
		Assert.Contains("3 of 9", Output);
		Assert.Contains("Warning: low: 2", Output);
		NSDebug.Assert(true, "fine");
		Exception e = Assert.Throws<Exception>(() => NSDebug.Assert(false, "broken"));
		// A false condition throws Exception with "ASSERT!! : " before the message.
		Assert.Equal("ASSERT!! : broken", e.Message);
	}
}
