/*
 * Runs a nine-question, five-day choice adventure. startAdventure puts Update into a typewriter
 * loop that reveals each question's text and then shows the four answer buttons. Each
 * OnClickAnswer handler stores the chosen index in PlayerPrefs, hides the buttons, advances
 * answerCount and activates an animation canvas: an odd count gets a plain question change and an
 * even count gets a day change. Animation callbacks call textReset or dayChange partway through
 * and reloadResult at the end, which loads the next question through doQuestion and clears
 * ANIME_NOW. answerCount indexes the texts, backgrounds, sprites and preference keys, and after
 * the ninth answer dayEnd loads the Result scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdventureController : MonoBehaviour {

	public Text textMainWindow;
	public Text textButton1;
	public Text textButton2;
	public Text textButton3;
	public Text textButton4;
 	public Text textDayCount;
 	public GameObject imageDayCount_00;
 	public GameObject imageDayCount_01;
 	public GameObject imageDayCount_10;
 	public GameObject imageDayCount_11;
 	public GameObject imageDayCount_12;
 	public GameObject imageBackGround;
	public GameObject changeAnimeCanvas;
	public GameObject dayChangeAnimeCanvas;
	public AudioClip sound01;
	AudioSource audioSource;

	string setWindowText;//ウィンドウに表示する文章
	/// <summary>
	/// Frame counter for the typewriter; the shown length is showTextCount/3, so one more character
	/// appears every three frames.
	/// </summary>
	int showTextCount;//文章表示用
	/// <summary>
	/// Also the index into the question, background and preference arrays; it runs from 0 to 9,
	/// where 9 means every question is answered.
	/// </summary>
	int answerCount;//回答した質問の数

	/// <summary>
	/// True from an answer click until doQuestion loads the next question; while it is true, clicks
	/// only save their answer.
	/// </summary>
	bool ANIME_NOW = false;//アニメーション中かどうか

	//0が直前、1がアドベンチャー開始、2は文章表示中
	int mode = 0;

    // Start is called before the first frame update
    void Start(){
        Texture2D texture = (Texture2D)Resources.Load("RawDate/png/BG001");
        Image imageComponent1 = imageBackGround.GetComponent<UnityEngine.UI.Image>();
        imageComponent1.sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), Vector2.zero);
    }

    // Update is called once per frame
    void Update(){
    	// Mode 1 lasts a single frame: it switches to mode 2 and loads the question for the
    	// current answerCount.
    	if(mode == 1){
    		mode = 2;
     		// The AudioSource is fetched only here, so the answer handlers depend on
     		// startAdventure having run first.
     		audioSource = this.gameObject.GetComponent<AudioSource>();
     		audioSource.clip = sound01;
    		doQuestion(answerCount);
    	}else if(mode == 2){
     		// Example: a 20-character text uses counts 0 to 60, which is 61 frames, and adds one
     		// character every third frame.
     		if(showTextCount <= setWindowText.Length * 3){
     			textMainWindow.text = setWindowText.Substring(0,showTextCount/3);
     			showTextCount++;
     		}else if(showTextCount == setWindowText.Length * 3+1){
				GameObject imgButton1 = GameObject.FindWithTag("no00000");
				GameObject imgButton2 = GameObject.FindWithTag("no00001");
				GameObject imgButton3 = GameObject.FindWithTag("no00002");
				GameObject imgButton4 = GameObject.FindWithTag("no00003");
				imgButton1.transform.localScale = new Vector3(1, 1, 1);
				imgButton2.transform.localScale = new Vector3(1, 1, 1);
				imgButton3.transform.localScale = new Vector3(1, 1, 1);
				imgButton4.transform.localScale = new Vector3(1, 1, 1);
				showTextCount++;
			}
		}
	}

	//選択肢Aが選択されたとき
	public void OnClickAnswerA(){
		// Keys run from answer_00 to answer_08, and the value is the choice index from 0 for A to
		// 3 for D. Saving happens before the ANIME_NOW check, so a click during an animation still
		// overwrites the current question's stored answer.
		string ansKey = "answer_" + answerCount.ToString("00");
		PlayerPrefs.SetString(ansKey, "0");
		PlayerPrefs.Save();

		if(ANIME_NOW == false){
			audioSource.Play();
			// Covers answers one to eight. After the increment, an odd count means the next
			// question is on the same day and an even count means a new day.
			if(answerCount < 8){
				doReadyQuestion();
				answerCount++;
				ANIME_NOW = true;

				if(answerCount % 2 == 1){
					changeAnimeCanvas.SetActive(true);
				}else{
					//次の日へ…次の日へ…
			        int dayImageLoadNo = 3 + (answerCount / 2);
					Sprite[] spriteArray = Resources.LoadAll<Sprite>("RawDate/png/UI2");
	    			Sprite nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
					imageDayCount_11.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
					dayImageLoadNo++;
					nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
					imageDayCount_12.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;

					dayChangeAnimeCanvas.SetActive(true);
				}
			}else if(answerCount == 8){
				answerCount++;
				//次の日へ…次の日へ…
		        int dayImageLoadNo = 8;
				Sprite[] spriteArray = Resources.LoadAll<Sprite>("RawDate/png/UI2");
    			Sprite nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
				imageDayCount_11.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
				dayImageLoadNo++;
				nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
				imageDayCount_12.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
				dayChangeAnimeCanvas.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Same flow as OnClickAnswerA, but stores "1".
	/// </summary>
	public void OnClickAnswerB(){
		string ansKey = "answer_" + answerCount.ToString("00");
		PlayerPrefs.SetString(ansKey, "1");
		PlayerPrefs.Save();

		if(ANIME_NOW == false){
			audioSource.Play();
			if(answerCount < 8){
				doReadyQuestion();
				answerCount++;
				ANIME_NOW = true;

				if(answerCount % 2 == 1){
					changeAnimeCanvas.SetActive(true);
				}else{
					//次の日へ…次の日へ…
			        int dayImageLoadNo = 3 + (answerCount / 2);
					Sprite[] spriteArray = Resources.LoadAll<Sprite>("RawDate/png/UI2");
	    			Sprite nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
					imageDayCount_11.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
					dayImageLoadNo++;
					nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
					imageDayCount_12.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;

					dayChangeAnimeCanvas.SetActive(true);
				}
			}else if(answerCount == 8){
				answerCount++;
				//次の日へ…次の日へ…
		        int dayImageLoadNo = 8;
				Sprite[] spriteArray = Resources.LoadAll<Sprite>("RawDate/png/UI2");
    			Sprite nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
				imageDayCount_11.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
				dayImageLoadNo++;
				nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
				imageDayCount_12.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
				dayChangeAnimeCanvas.SetActive(true);
			}
		}

	}
	/// <summary>
	/// Same flow as OnClickAnswerA, but stores "2".
	/// </summary>
	public void OnClickAnswerC(){
		string ansKey = "answer_" + answerCount.ToString("00");
		PlayerPrefs.SetString(ansKey, "2");
		PlayerPrefs.Save();

		if(ANIME_NOW == false){
			audioSource.Play();
			if(answerCount < 8){
				doReadyQuestion();
				answerCount++;
				ANIME_NOW = true;

				if(answerCount % 2 == 1){
					changeAnimeCanvas.SetActive(true);
				}else{
					//次の日へ…次の日へ…
			        int dayImageLoadNo = 3 + (answerCount / 2);
					Sprite[] spriteArray = Resources.LoadAll<Sprite>("RawDate/png/UI2");
	    			Sprite nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
					imageDayCount_11.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
					dayImageLoadNo++;
					nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
					imageDayCount_12.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;

					dayChangeAnimeCanvas.SetActive(true);
				}
			}else if(answerCount == 8){
				answerCount++;
				//次の日へ…次の日へ…
		        int dayImageLoadNo = 8;
				Sprite[] spriteArray = Resources.LoadAll<Sprite>("RawDate/png/UI2");
    			Sprite nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
				imageDayCount_11.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
				dayImageLoadNo++;
				nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
				imageDayCount_12.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
				dayChangeAnimeCanvas.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Same flow as OnClickAnswerA, but stores "3".
	/// </summary>
	public void OnClickAnswerD(){
		string ansKey = "answer_" + answerCount.ToString("00");
		PlayerPrefs.SetString(ansKey, "3");
		PlayerPrefs.Save();

		if(ANIME_NOW == false){
			audioSource.Play();
			if(answerCount < 8){
				doReadyQuestion();
				answerCount++;
				ANIME_NOW = true;

				if(answerCount % 2 == 1){
					changeAnimeCanvas.SetActive(true);
				}else{
					//次の日へ…次の日へ…
			        int dayImageLoadNo = 3 + (answerCount / 2);
					Sprite[] spriteArray = Resources.LoadAll<Sprite>("RawDate/png/UI2");
	    			Sprite nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
					imageDayCount_11.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
					dayImageLoadNo++;
					nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
					imageDayCount_12.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;

					dayChangeAnimeCanvas.SetActive(true);
				}
			}else if(answerCount == 8){
				answerCount++;
				//次の日へ…次の日へ…
		        int dayImageLoadNo = 8;
				Sprite[] spriteArray = Resources.LoadAll<Sprite>("RawDate/png/UI2");
    			Sprite nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
				imageDayCount_11.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
				dayImageLoadNo++;
				nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI2_n" + dayImageLoadNo.ToString()));
				imageDayCount_12.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
				dayChangeAnimeCanvas.SetActive(true);
			}
		}
	}

	//シーンチェンジの共通処理
	private void SceneChange(){
		SceneManager.LoadScene("Result");
	}

	//やってほしい号令係
	//次の質問へ行ってくれ～
	public void reloadResult(){
		// Called when the day-change animation ends. It loads the question for the already
		// incremented answerCount, which also clears ANIME_NOW and hides both animation canvases.
		doQuestion(answerCount);
	}
	public void dayChange(){
		//次の日へ…次の日へ…
        int dayImageLoadNo = 4 + (answerCount / 2);
		Sprite[] spriteArray = Resources.LoadAll<Sprite>("RawDate/png/UI1");
    	Sprite nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI1_n1"));
		imageDayCount_00.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;
    	nextImage = System.Array.Find(spriteArray, (Sprite sprite) => sprite.name.Equals("UI1_n" + dayImageLoadNo.ToString()));
		imageDayCount_01.GetComponent<UnityEngine.UI.Image>().sprite = nextImage;

		textDayCount.text = (5 - (answerCount/2)).ToString();

		// textReset indexes a nine-entry array by answerCount, so it must be skipped at 9; at that
		// point dayEnd moves to the Result scene instead.
		if(answerCount != 9){
		//ここで文章リセット
		textReset();
	}
	}
	public void dayEnd(){
		if(answerCount == 9){
			SceneChange();
		}
	}


	//文章リセット
	public void textReset(){
        // Indexed by answerCount from 0 to 8, which is the question about to be shown.
        string[] dayImageNameList = {"001", "002", "003", "004", "001", "006", "007", "008", "009"};
		Texture2D texture = (Texture2D)Resources.Load("RawDate/png/BG" + dayImageNameList[answerCount]);
		Image imageComponent1 = imageBackGround.GetComponent<UnityEngine.UI.Image>();
		imageComponent1.sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), Vector2.zero);

		// Clears the old question's text so it does not remain visible before the typewriter
		// restarts.
		textMainWindow.text = string.Empty;
	}

	//アドベンチャーの開始スイッチ
	public void startAdventure(){
		// Update picks this up on the next frame and shows the current question.
		mode = 1;
	}

	//直前の演出を死なせないスイッチ
	private void doReadyQuestion(){
		// Squashes the four tagged button images to zero width so no choice can be seen during the
		// transition; Update restores their scale once the next text is fully typed.
		GameObject imgButton1 = GameObject.FindWithTag("no00000");
		GameObject imgButton2 = GameObject.FindWithTag("no00001");
		GameObject imgButton3 = GameObject.FindWithTag("no00002");
		GameObject imgButton4 = GameObject.FindWithTag("no00003");
		imgButton1.transform.localScale= new Vector3(0, 1, 1);
		imgButton2.transform.localScale= new Vector3(0, 1, 1);
		imgButton3.transform.localScale= new Vector3(0, 1, 1);
		imgButton4.transform.localScale= new Vector3(0, 1, 1);

	}

	//質問の設定
	private void doQuestion(int no){
		string[] questionSentence = {
							"ぐぬぬ…この授業退屈なんだよね。\nね、眠気が…",
							"居残りでこんな時間に！\n帰ったらやる事済ませて─",
							"ウチの朝練は朝の６時とかなり早い。\nもちろん私は…",
							"今日の居残りは大分早かった気がする。\n頑張ったご褒美にどこか寄っていこうかな。",
							"まさか抜き打ちテストだなんて。\nマーク式だけど…こうなったら！！",
							"今日の学校は午前で終わり！\nやったね！午後は何しようかな？",
							"友人のカコが彼の事について聞いてきた。\nあまり深い中ってわけでも無いんだけど…",
							"この間の修学旅行の写真が張り出されてる。\n私が写ってる写真は…",
							"いよいよ明日。\nどんな服を着ていこう…。"
					};
		// Resetting showTextCount restarts the typewriter in Update, which stays in mode 2.
		setWindowText = questionSentence[no];
		showTextCount = 0;

		// Rows match the sentences by index, and the column order matches the answer values 0 to 3
		// that OnClickAnswerA to D save.
		string[,] questionList = { {"ポーカーフェイス","潔く寝る","堪える","トイレに行く"},
								{"すぐ寝よ！","アニメ見なくちゃ！！","勉強しよう！","ゲームしよう！"},
								{"遅刻した","ギリギリセーフ","５分前からいた","不参加"},
								{"映画館","バッティングセンター","本屋","ゲームセンター"},
								{"できるだけ頑張る","適当に塗りつぶす","潔く寝る","カンニングしよ！"},
								{"水族館へ行く","友達とカラオケ","図書館へ行く","公園を散歩"},
								{"友達と言う","彼氏と言う","別れたと言う","愛想笑いで返す"},
								{"そこそこにある","かなりある","めっちゃ少ない","見切れている"},
								{"大人っぽい服","動きやすい服","可愛い服","着物"}
					};
		textButton1.text = questionList[no, 0];
		textButton2.text = questionList[no, 1];
		textButton3.text = questionList[no, 2];
		textButton4.text = questionList[no, 3];
		// Clearing the flag lets answer clicks through again, and turning off both canvases ends
		// the transition.
		ANIME_NOW = false;//CROSS FADE のサポート
		changeAnimeCanvas.SetActive(false);
		dayChangeAnimeCanvas.SetActive(false);
	}
}
