// Unity's part: builds each scene's objects in code as its scene file would (objects, components,
// the values the inspector would hold, each Button's click and each Animator's clip with its
// events). Objects are named after the field that holds them; a button that no field holds is named
// after the method its click calls.
using GodTouches;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		StandIn.RegisterScene("Title", BuildTitle);
		StandIn.RegisterScene("Qestion", BuildQuestion);
		StandIn.RegisterScene("Result", BuildResult);
		StandIn.RegisterScene("Bookmark", () => Camera());
	}

	internal static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	internal static Text Label(string name, Transform parent, string text = "")
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	internal static GameObject Picture(string name, Transform parent, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<Image>();
		return go;
	}

	internal static Button Press(string name, Transform parent, UnityAction onClick, bool active = true)
	{
		GameObject go = Picture(name, parent, active);
		Button button = go.AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	private static Animator Clip(GameObject go, float length, params string[] events)
	{
		Animator animator = go.AddComponent<Animator>();
		var marks = new AnimationEvent[events.Length];
		for (int i = 0; i < events.Length; i++)
		{
			marks[i] = new AnimationEvent { time = length * (i + 1) / events.Length, functionName = events[i] };
		}
		StandIn.AddState(animator, go.name, length, marks);
		return animator;
	}

	internal static void Camera()
	{
		GameObject camera = Obj("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
	}

	// Music plays on awake and the controller keeps it across scenes, so only the Title scene has it.
	private static void Music()
	{
		GameObject music = Obj("SoundController");
		music.AddComponent<AudioSource>().Play();
		music.AddComponent<SoundController>();
	}

	private static AdMobRewardController RewardWindow(GameObject window, System.Action<AdMobRewardController> yes, UnityAction no)
	{
		window.AddComponent<AudioSource>();
		var reward = window.AddComponent<AdMobRewardController>();
		reward.textMessage = Label("textMessage", window.transform);
		reward.textMessage2 = Label("textMessage2", window.transform, "動画広告を見ますか？");
		reward.buttonYes = Press("buttonYes", window.transform, () => yes(reward));
		reward.buttonNo = Press("buttonNo", window.transform, no);
		return reward;
	}

	private static void BuildTitle()
	{
		Camera();
		GameObject root = Obj("TitleController");
		Clip(root, 2f, "OnTitleAnimeEnd");
		root.AddComponent<AudioSource>();
		var title = root.AddComponent<TitleController>();
		title.titleImageBack = Picture("titleImageBack", root.transform);
		title.titleImageLogo = Picture("titleImageLogo", root.transform);
		title.titleButtonAdv = Press("titleButtonAdv", root.transform, title.OnClickStartAdventure).gameObject;
		title.titleButtonText = Label("titleButtonText", title.titleButtonAdv.transform, "彼氏をつくる").gameObject;
		title.buttonBookmark = Press("buttonBookmark", root.transform, title.OnClickStartBookmark, false).gameObject;
		Press("Link", root.transform, title.Link);
		title.imageWhite = Picture("imageWhite", root.transform, false);
		title.imageWindow3 = Picture("imageWindow3", root.transform, false);
		AdMobRewardController reward = RewardWindow(title.imageWindow3, r => r.OnClick(), title.OnClickNo);
		reward.imageWindow1 = title.imageWindow3;
		reward.imageWhite = title.imageWhite;
		Music();
		GameObject panel = Obj("NendAdCtrl");
		var nend = panel.AddComponent<NendAdCtrl>();
		nend.prText = Obj("prText", panel.transform).AddComponent<TextMesh>();
		nend.shortText = Obj("shortText", panel.transform).AddComponent<TextMesh>();
		nend.adImage = Obj("adImage", panel.transform).AddComponent<SpriteRenderer>();
	}

	private static void BuildQuestion()
	{
		Camera();
		GameObject prologueCanvas = Obj("PrologueCanvas");
		var prologue = prologueCanvas.AddComponent<PrologueController>();
		prologueCanvas.AddComponent<GodTouches.AnimationController>();
		Clip(prologueCanvas, 1f, "OnPrologueAnimeEnd");
		prologue.prologueCanvas = prologueCanvas;
		prologue.textPrologueWindow = Label("textPrologueWindow", prologueCanvas.transform);
		prologue.changeAnimeCanvas = Obj("changeAnimeCanvas", null, false);
		prologue.changeAnimeCanvas.AddComponent<GodTouches.AnimationController>();
		Clip(prologue.changeAnimeCanvas, 2f, "OnPrologueAnimeNow", "OnPrologueEnd");

		GameObject main = Obj("QuestionCanvas", null, false);
		prologue.mainCanvas = main;
		main.AddComponent<AudioSource>();
		var adventure = main.AddComponent<AdventureController>();
		Transform t = main.transform;
		adventure.imageBackGround = Picture("imageBackGround", t);
		adventure.textMainWindow = Label("textMainWindow", t);
		adventure.textDayCount = Label("textDayCount", t, "5");
		adventure.imageDayCount_00 = Picture("imageDayCount_00", t);
		adventure.imageDayCount_01 = Picture("imageDayCount_01", t);
		adventure.imageDayCount_10 = Picture("imageDayCount_10", t);
		adventure.imageDayCount_11 = Picture("imageDayCount_11", t);
		adventure.imageDayCount_12 = Picture("imageDayCount_12", t);
		UnityAction[] answers = { adventure.OnClickAnswerA, adventure.OnClickAnswerB, adventure.OnClickAnswerC, adventure.OnClickAnswerD };
		var labels = new Text[4];
		for (int i = 0; i < 4; i++)
		{
			Button button = Press("OnClickAnswer" + (char)('A' + i), t, answers[i]);
			button.tag = "no0000" + i;
			button.transform.localScale = new Vector3(0, 1, 1);
			labels[i] = Label("textButton" + (i + 1), button.transform);
		}
		adventure.textButton1 = labels[0];
		adventure.textButton2 = labels[1];
		adventure.textButton3 = labels[2];
		adventure.textButton4 = labels[3];
		adventure.changeAnimeCanvas = Obj("changeAnimeCanvas", t, false);
		adventure.changeAnimeCanvas.AddComponent<GodTouches.AnimationController>();
		Clip(adventure.changeAnimeCanvas, 1f, "OnNextQuestionAnimeNow", "OnDayChangeAnimeEnd");
		adventure.dayChangeAnimeCanvas = Obj("dayChangeAnimeCanvas", t, false);
		adventure.dayChangeAnimeCanvas.AddComponent<GodTouches.AnimationController>();
		Clip(adventure.dayChangeAnimeCanvas, 1.5f, "OnDayChangeAnimeNow", "OnDayChangeAnimeNow2", "OnDayChangeAnimeEnd");
	}

	private static void BuildResult()
	{
		Camera();
		GameObject root = Obj("ResultController");
		root.AddComponent<AudioSource>();
		var result = root.AddComponent<ResultController>();
		Transform t = root.transform;
		result.textProfile1 = Label("textProfile1", t);
		result.textProfile2 = Label("textProfile2", t);
		result.textProfile3 = Label("textProfile3", t);
		result.textProfile4 = Label("textProfile4", t);
		result.textProfile5 = Label("textProfile5", t);
		result.textProfile6 = Label("textProfile6", t);
		result.imageResultText = Picture("imageResultText", t);
		result.imageResultName = Picture("imageResultName", t);
		result.imageChara1 = Picture("imageChara1", t);
		result.imageChara2 = Picture("imageChara2", t);
		result.imageChara3 = Picture("imageChara3", t);
		result.imageChara4 = Picture("imageChara4", t);
		result.imageChara5 = Picture("imageChara5", t);
		result.imageChara6 = Picture("imageChara6", t);
		result.imageChara7 = Picture("imageChara7", t);
		result.imageChara8 = Picture("imageChara8", t);
		result.fade = Picture("fade", t).AddComponent<Fade>();
		result.imageFade = Press("imageFade", t, result.doStartFade).gameObject;
		result.btnRetry = Press("btnRetry", t, result.OnRetryClick, false);
		result.btnTwitter = Press("btnTwitter", t, result.OnTwitterClick, false);
		result.btnBack = Press("btnBack", t, result.OnBackClick, false);
		result.btnFavorite = Press("btnFavorite", t, result.OnLikeClick, false);
		result.imageWhite = Picture("imageWhite", t, false);
		result.imageWindow1 = Picture("imageWindow1", t, false);
		result.imageWindow2 = Picture("imageWindow2", t, false);
		result.imageWindow3 = Picture("imageWindow3", t, false);
		result.textWindow = Label("textWindow", result.imageWindow3.transform);
		Press("OnClickClose2", result.imageWindow3.transform, result.OnClickClose2);
		AdMobRewardController[] rewards =
		{
			RewardWindow(result.imageWindow1, r => r.OnClick(), result.OnClickClose),
			RewardWindow(result.imageWindow2, r => r.OnClick2(), result.OnClickClose3),
		};
		foreach (AdMobRewardController reward in rewards)
		{
			reward.imageWindow1 = result.imageWindow1;
			reward.imageWindow2 = result.imageWindow2;
			reward.imageWindow3 = result.imageWindow3;
			reward.textWindow = result.textWindow;
			reward.imageWhite = result.imageWhite;
			reward.btnFavorite = result.btnFavorite;
		}
	}
}
