/*
 * Plays the game end to end as a player would. Each test starts it with Player.Start and moves it
 * on with clicks, taps, waits and frames. It then checks the active scene, which objects Find
 * returns, label texts, PlayerPrefs keys and the Output log. Keys such as datekey, keyback,
 * keyHeroines, key_re_question and answer_00 to answer_08 steer what a scene does when it starts,
 * so tests write them before Player.Start or Load.
 */
using System;
using System.IO;
using System.Linq;
using GodTouches;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game, driven through the example's scenes as a player would.
public class GameTests : World
{
	private static string Scene { get { return SceneManager.GetActiveScene().name; } }
	private static bool Shown(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Throws NullReferenceException if the object or its Text is missing, so a wrong name fails
	/// here.
	/// </summary>
	private static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	private static void Click(string name)
	{
		// Null means the click went through; any other value is the reason, shown as the failure
		// message.
		string why = Player.Click(name);
		Assert.True(why == null, why);
	}

	private static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		StandIn.Frame();
		StandIn.Frame();
	}

	private static void StoreAnswers(string answer)
	{
		// Writes keys answer_00 to answer_08; for example i = 3 writes answer_03.
		for (int i = 0; i < 9; i++) PlayerPrefs.SetString("answer_" + i.ToString("00"), answer);
	}

	private static string[] Profile()
	{
		// Order, as the result test checks it: name, birthday, height, job, hobby, personality.
		return Enumerable.Range(1, 6).Select(i => TextOf("textProfile" + i)).ToArray();
	}

	// A new boyfriend drawn on the result screen, revealed.
	private static void Reveal(int reQuestion = 0)
	{
		// Here 0 draws a new boyfriend and 1 shows the stored one. The 1.6 s wait is the 1.5 s
		// fade after the imageFade click plus 0.1 s until the capture and buttons.
		PlayerPrefs.SetInt("key_re_question", reQuestion);
		Load("Result");
		Click("imageFade");
		Player.Wait(1.6f);
	}

	[Fact]
	public void TitleIntroEndHidesTheArtAndRequestsTheBanner()
	{
		Player.Start();
		Assert.True(Shown("titleImageBack"));
		// The intro ends between 1.9 s and 2.1 s: only after it is the art gone and the banner
		// request logged.
		Player.Wait(1.9f);
		Assert.DoesNotContain("banner", Output);
		Player.Wait(0.2f);
		Assert.False(Shown("titleImageBack") || Shown("titleImageLogo"));
		Assert.Contains("[Ad stand-in] banner at the bottom", Output);
		Assert.False(Shown("buttonBookmark"));
	}

	[Fact]
	public void KeybackSkipsTheIntroOnceAndIsResetAtLaunch()
	{
		PlayerPrefs.SetString("keyback", "1");
		PlayerPrefs.Save();
		// A keyback of "1" saved before launch is cleared at launch and the intro still plays; set
		// after launch, it makes the next Title load skip the intro.
		Player.Start();
		Assert.Equal("0", PlayerPrefs.GetString("keyback"));
		Assert.True(Shown("titleImageLogo"));

		PlayerPrefs.SetString("keyback", "1");
		PlayerPrefs.SetInt("keyHeroines", 1);
		Load("Title");
		Assert.False(Shown("titleImageLogo"));
		Assert.Equal("0", PlayerPrefs.GetString("keyback"));
		Assert.True(Shown("buttonBookmark"));
	}

	[Fact]
	public void StartWithNoDateGoesToTheQuestionsAfterHalfASecond()
	{
		Player.Start();
		Click("titleButtonAdv");
		// The switch lands between 0.45 s and 0.55 s after the click, with the screen capture
		// already written.
		Player.Wait(0.45f);
		Assert.Equal("Title", Scene);
		Player.Wait(0.1f);
		Assert.Equal("Qestion", Scene);
		Assert.True(File.Exists(SNS.TwitterView.GetScreenCaptureUrl()));
	}

	[Fact]
	public void StartOnTheSameDayAsksAndNoShowsTheLastResult()
	{
		Player.Start();
		// Reveal leaves today in datekey, so the next start counts as the same day and asks first.
		Reveal();
		string[] drawn = Profile();
		Load("Title");
		Click("titleButtonAdv");
		Assert.True(Shown("imageWindow3") && Shown("imageWhite"));
		StandIn.Frame();
		// No shows the stored result again after 0.5 s with key_re_question 1, so the profile is
		// unchanged.
		Click("buttonNo");
		Assert.False(Shown("imageWindow3"));
		Player.Wait(0.5f);
		Assert.Equal("Result", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("key_re_question"));
		Assert.Equal(drawn, Profile());
	}

	[Fact]
	public void StartOnTheSameDayYesWatchesAnAdForANewDraw()
	{
		PlayerPrefs.SetString("datekey", DateTime.Now.ToString("yyyy/MM/dd"));
		PlayerPrefs.Save();
		Player.Start();
		Click("titleButtonAdv");
		StandIn.Frame();
		Click("buttonYes");
		StandIn.Frame();
		Assert.Equal("Qestion", Scene);
		Assert.Equal("0", PlayerPrefs.GetString("datekey"));
		// The default of 1 makes the assert fail if the key was never written.
		Assert.Equal(0, PlayerPrefs.GetInt("key_re_question", 1));
	}

	[Fact]
	public void StartAfterADayClearsTheAdKeys()
	{
		// A date two days back is a new day: no same-day window opens, and both ad keys are reset
		// to "0".
		PlayerPrefs.SetString("datekey", DateTime.Now.AddDays(-2).ToString("yyyy/MM/dd"));
		PlayerPrefs.SetString("returnADKEY", "1");
		PlayerPrefs.SetString("plusADKEY", "1");
		PlayerPrefs.Save();
		Player.Start();
		Click("titleButtonAdv");
		Assert.False(Shown("imageWindow3"));
		Assert.Equal("0", PlayerPrefs.GetString("returnADKEY"));
		Assert.Equal("0", PlayerPrefs.GetString("plusADKEY"));
		Player.Wait(0.5f);
		Assert.Equal("Qestion", Scene);
	}

	[Fact]
	public void BookmarkLoadsBookmarkAndLinkOpensThePrivacyPage()
	{
		PlayerPrefs.SetInt("keyHeroines", 1);
		PlayerPrefs.Save();
		Player.Start();
		Click("Link");
		Assert.Contains("[OpenURL] https://app-maker.example/privacy/pp.html", Output);
		Click("buttonBookmark");
		Player.Wait(0.5f);
		Assert.Equal("Bookmark", Scene);
	}

	[Fact]
	public void PrologueTypesThreeLinesThenSwapsInTheQuestions()
	{
		Player.Start();
		Load("Qestion");
		// At 1.5 s the first line is still being typed; each tap plus wait moves on a line, and
		// the fourth tap swaps the prologue canvas for the questions.
		Player.Wait(1.5f);
		Assert.StartsWith("幼い頃", TextOf("textPrologueWindow"));
		Assert.DoesNotContain("続いていた。", TextOf("textPrologueWindow"));
		Player.Tap();
		Player.Wait(2f);
		Assert.EndsWith("続いていた。", TextOf("textPrologueWindow"));
		Player.Tap();
		Player.Wait(3f);
		Assert.StartsWith("そんな彼が", TextOf("textPrologueWindow"));
		Player.Tap();
		Player.Wait(3f);
		Assert.StartsWith("約束の日は", TextOf("textPrologueWindow"));
		Assert.False(Shown("QuestionCanvas"));
		Player.Tap();
		Player.Wait(2.1f);
		Assert.False(Shown("PrologueCanvas"));
		Assert.True(Shown("QuestionCanvas"));
		Assert.Equal("ポーカーフェイス", TextOf("textButton1"));
	}

	[Fact]
	public void NineAnswersAreStoredOverFiveDaysThenTheResult()
	{
		Player.Start();
		Load("Qestion");
		// Starting both controllers directly skips the prologue taps.
		GameObject.Find("PrologueCanvas").GetComponent<PrologueController>().startAdventure();
		GameObject.Find("QuestionCanvas").GetComponent<AdventureController>().startAdventure();
		string[] buttons = { "OnClickAnswerA", "OnClickAnswerB", "OnClickAnswerC", "OnClickAnswerD" };
		var days = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 9; i++)
		{
			Player.Wait(2.5f);
			Assert.Equal("Qestion", Scene);
			// Buttons cycle A to D, so answer i is stored as i % 4; for example i = 5 writes "1"
			// to answer_05.
			Click(buttons[i % 4]);
			Player.Wait(1.6f);
			if (i < 8) days.Add(TextOf("textDayCount"));
		}
		// The ninth answer leads to Result, so eight counts are read; the count drops after every
		// second answer, from 5 after the first to 1 after the eighth.
		Assert.Equal(new[] { "5", "4", "4", "3", "3", "2", "2", "1" }, days);
		for (int i = 0; i < 9; i++) Assert.Equal((i % 4).ToString(), PlayerPrefs.GetString("answer_" + i.ToString("00")));
		Assert.Equal("Result", Scene);
	}

	// Every answer value draws a profile from the data files and finds every picture.
	[Fact]
	public void TheResultIsDrawnFromTheAnswersAndTheDataFiles()
	{
		Player.Start();
		string[] hobbies = Lines("趣味"), personalities = Lines("性格"), jobs = Lines("仕事");
		for (int answer = 0; answer < 4; answer++)
		{
			// Reset each round so the datekey assert shows that this Load wrote today.
			PlayerPrefs.SetString("datekey", "0");
			StoreAnswers(answer.ToString());
			PlayerPrefs.SetInt("key_re_question", 0);
			Load("Result");
			string[] profile = Profile();
			// Expects two space-separated words, a month-day date and a height from 160 to 189 cm.
			Assert.Matches(@"^\S+ \S+$", profile[0]);
			Assert.Matches(@"^\d\d月\d\d日$", profile[1]);
			Assert.Matches(@"^1[678]\dcm$", profile[2]);
			Assert.Contains(profile[3], jobs);
			Assert.Contains(profile[4], hobbies);
			Assert.Contains(profile[5], personalities);
			Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), PlayerPrefs.GetString("datekey"));
			foreach (string part in new[] { "imageResultText", "imageResultName", "imageChara2", "imageChara3", "imageChara4", "imageChara5", "imageChara6", "imageChara7" })
			{
				Assert.NotNull(GameObject.Find(part).GetComponent<Image>().sprite);
			}
		}
	}

	private static string[] Lines(string name)
	{
		// Keeps the first comma-separated field of each row split on '\n'; a row without a comma
		// is kept whole.
		return Resources.Load<TextAsset>("RawDate/csv/" + name).text.Split('\n').Select(l => l.Split(',')[0]).ToArray();
	}

	[Fact]
	public void TheStoredBoyfriendComesBackUnchanged()
	{
		Player.Start();
		StoreAnswers("1");
		Load("Result");
		string[] drawn = Profile();
		Sprite eye = GameObject.Find("imageChara4").GetComponent<Image>().sprite;
		// An old datekey with key_re_question 1 brings back the same profile and eye sprite, and
		// leaves datekey as set.
		PlayerPrefs.SetString("datekey", "2000/01/01");
		PlayerPrefs.SetInt("key_re_question", 1);
		Load("Result");
		Assert.Equal(drawn, Profile());
		Assert.Equal(eye.texture.name, GameObject.Find("imageChara4").GetComponent<Image>().sprite.texture.name);
		Assert.Equal("2000/01/01", PlayerPrefs.GetString("datekey"));
	}

	[Fact]
	public void TheCoverFadesOutThenTheScreenIsCapturedAndTheButtonsShow()
	{
		Player.Start();
		Load("Result");
		Fade fade = GameObject.Find("fade").GetComponent<Fade>();
		// The cover starts opaque; Range and the Image alpha fall together, to about 0.5 at 0.75 s
		// and 0 at 1.5 s, and the buttons show 0.1 s later.
		Assert.Equal(1f, fade.Range);
		Click("imageFade");
		Assert.False(Shown("imageFade"));
		Player.Wait(0.75f);
		Assert.InRange(fade.Range, 0.45f, 0.55f);
		Assert.Equal(fade.Range, GameObject.Find("fade").GetComponent<Image>().color.a);
		Player.Wait(0.75f);
		Assert.Equal(0f, fade.Range);
		Assert.False(Shown("btnBack"));
		Player.Wait(0.1f);
		Assert.True(File.Exists(SNS.TwitterView.GetScreenCaptureUrl()));
		Assert.True(Shown("btnRetry") && Shown("btnTwitter") && Shown("btnBack") && Shown("btnFavorite"));
	}

	[Fact]
	public void FavouritesFillUpThenAnAdBuysOneMoreSlotOnceADay()
	{
		Player.Start();
		Reveal();
		Click("btnFavorite");
		Assert.Equal("彼氏一覧に追加しました", TextOf("textWindow"));
		Click("OnClickClose2");
		Click("btnFavorite");
		Assert.Equal("彼は登録済みです。", TextOf("textWindow"));
		Reveal();
		Click("btnFavorite");
		Assert.Equal(2, PlayerPrefs.GetInt("keyHeroines"));
		// Two slots are full, so the third add opens the ad window; Yes raises key_HeroinesMax to
		// 3 and sets plusADKEY, which the last add shows works once a day.
		Reveal();
		Click("btnFavorite");
		Assert.True(Shown("imageWindow1") && !Shown("imageWindow3"));
		Assert.Equal(2, PlayerPrefs.GetInt("keyHeroines"));
		Click("buttonYes");
		StandIn.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("key_HeroinesMax"));
		Assert.Equal("1", PlayerPrefs.GetString("plusADKEY"));
		Assert.Equal("お気に入り保存枠を増やしました。", TextOf("textWindow"));
		Assert.False(Shown("imageWindow1"));
		Click("btnFavorite");
		Assert.Equal(3, PlayerPrefs.GetInt("keyHeroines"));
		Reveal();
		Click("btnFavorite");
		Assert.Equal("枠を増やせるのは1日に1度のみです。", TextOf("textWindow"));
		Assert.False(Shown("imageWindow1"));
	}

	[Fact]
	public void RetryAfterAWatchedAdDrawsAgain()
	{
		Player.Start();
		Reveal();
		Click("btnRetry");
		Assert.Equal(2, PlayerPrefs.GetInt("key_ad_mode"));
		Click("buttonYes");
		StandIn.Frame();
		Assert.Equal("Qestion", Scene);
		Assert.Equal("0", PlayerPrefs.GetString("datekey"));
	}

	[Fact]
	public void AVideoClosedBeforeItsEndGivesNothingAndClosesTheWindows()
	{
		Player.Start();
		Reveal();
		GoogleMobileAds.Api.RewardBasedVideoAd.CloseBeforeEnd = true;
		Click("btnRetry");
		StandIn.Frame();
		Click("buttonYes");
		StandIn.Frame();
		Assert.Equal("Result", Scene);
		Assert.False(Shown("imageWindow2") || Shown("imageWhite"));
		Assert.NotEqual("0", PlayerPrefs.GetString("datekey"));
		// Split gives one piece more than there are matches, so loads + 1 below means exactly one
		// more video load was logged.
		int loads = Output.Split("rewarded video loaded").Length;
		Click("btnRetry");
		StandIn.Frame();
		Assert.Equal(loads + 1, Output.Split("rewarded video loaded").Length);
		Assert.True(Shown("buttonYes"));
	}

	[Fact]
	public void ShareOpensTheTweetAndBackReturnsToTheTitleWithoutTheIntro()
	{
		Player.Start();
		Reveal();
		Click("btnTwitter");
		// Removing "\r" lets the "\n" after the URL match either newline form.
		Assert.Contains("[OpenURL] https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString("彼氏ができました∑d(´∀`*)") + "\n", Output.Replace("\r", ""));
		Click("btnBack");
		Player.Wait(0.5f);
		Assert.Equal("Title", Scene);
		StandIn.Frame();
		Assert.False(Shown("titleImageBack"));
		Assert.Equal("0", PlayerPrefs.GetString("keyback"));
	}

	[Fact]
	public void TheMusicOutlivesASceneChangeAndANewStartWithKeymusicStopsIt()
	{
		Player.Start();
		SoundController music = SoundController.Instance;
		Load("Title");
		// A single SoundController root survives each load, as the same instance and still
		// playing.
		Assert.Single(StandIn.Roots, r => r.name == "SoundController");
		Load("Qestion");
		Assert.Single(StandIn.Roots, r => r.name == "SoundController");
		Assert.True(music != null && music.GetComponent<AudioSource>().isPlaying);
		Assert.Same(music, SoundController.Instance);
		// With keymusic "1", the Title load adds a second SoundController that is not playing,
		// while the first plays on and keymusic is cleared.
		PlayerPrefs.SetString("keymusic", "1");
		Load("Title");
		AudioSource fresh = StandIn.Roots.Last(r => r.name == "SoundController").GetComponent<AudioSource>();
		Assert.False(fresh.isPlaying);
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("0", PlayerPrefs.GetString("keymusic"));
	}

	[Fact]
	public void TheNativeAdShowsItsLabelTextAndImage()
	{
		Player.Start();
		StandIn.Frame();
		var nend = GameObject.Find("NendAdCtrl").GetComponent<NendAdCtrl>();
		Assert.Equal("広告", nend.prText.text);
		Assert.Contains("Android spot id", nend.shortText.text);
		Assert.NotNull(nend.adImage.sprite);
	}

	[Fact]
	public void AFailedNativeAdLeavesTheTextsAsTheyWere()
	{
		NendUnityPlugin.AD.Native.NativeAdClientFactory.FailLoads = true;
		Player.Start();
		StandIn.Frame();
		var nend = GameObject.Find("NendAdCtrl").GetComponent<NendAdCtrl>();
		Assert.Equal("", nend.prText.text + nend.shortText.text);
		Assert.Null(nend.adImage.sprite);
		Assert.Contains("Failed to load ad. code = 2", Output);
	}
}
