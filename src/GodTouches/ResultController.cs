/*
 * Builds the result screen for a generated character and manages saving that character into
 * numbered slots. On a fresh result, Start calls doSetResultImage. It reads nine quiz answers from
 * PlayerPrefs, loads four CSV tables, draws random profile text and picks image layers whose
 * candidate ids depend on the answers, writing each choice under a keySaveHeroineNow_* key. When
 * key_re_question is set, doReLoadImage instead rebuilds the same screen from those keys. Liking
 * the result copies the sixteen current keys into the first empty one of thirty suffixed slots,
 * unless an identical slot exists or the slot limit is reached. A fade started by doStartFade
 * hands off through the _isFade flag to a coroutine that captures the screen and then reveals the
 * buttons.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace GodTouches
{
    /// <summary>
    /// Expects an AudioSource on the same GameObject, since Start fetches it with GetComponent and
    /// every click handler plays through it.
    /// </summary>
    public class ResultController : MonoBehaviour
    {
        /// <summary>
        /// Profile lines filled by doSetResultImage in this order: name, birthday, height, job,
        /// hobby, personality; each is mirrored to keySaveHeroineNow_prof1 through prof6.
        /// </summary>
        public Text textProfile1;
        public Text textProfile2;
        public Text textProfile3;
        public Text textProfile4;
        public Text textProfile5;
        public Text textProfile6;

        /// <summary>
        /// Show the comment and name pictures, whose sprites come from the
        /// RawDate/png/Text/comment_NNN and name_NNN resources.
        /// </summary>
        public GameObject imageResultText;
        public GameObject imageResultName;

        /// <summary>
        /// Character layers, each taking a sprite from RawDate/png/Chara: 1 back hair, 2 body, 3
        /// clothes, 4 eyes, 5 brows, 6 mouth, 7 front hair, 8 accessory. Layers 1 and 8 can be
        /// hidden by setting their colour alpha to 0 instead of clearing the sprite.
        /// </summary>
        public GameObject imageChara1;
        public GameObject imageChara2;
        public GameObject imageChara3;
        public GameObject imageChara4;
        public GameObject imageChara5;
        public GameObject imageChara6;
        public GameObject imageChara7;
        public GameObject imageChara8;

        /// <summary>
        /// Hidden by doStartFade just before the fade begins.
        /// </summary>
        public GameObject imageFade;

        /// <summary>
        /// sound01 plays when the fade starts; sound02 plays on every button click.
        /// </summary>
        public AudioClip sound01;
        public AudioClip sound02;
        /// <summary>
        /// Assigned in Start, so the sound-playing handlers rely on Start having run first.
        /// </summary>
        private AudioSource audioSource;

        public Fade fade;
        /// <summary>
        /// Set by the FadeOut completion callback and cleared by Update as it starts
        /// fadeEndCoroutine, so each completed fade starts the coroutine once.
        /// </summary>
        private bool _isFade;

        /// <summary>
        /// These four buttons are activated only by fadeEndCoroutine, after the screen capture.
        /// </summary>
        public Button btnRetry;
        public Button btnTwitter;
        public Button btnBack;
        public Button btnFavorite;

        /// <summary>
        /// imageWindow1 opens from OnLikeClick when the slot limit is reached, imageWindow2 from
        /// OnRetryClick, and imageWindow3 is the message window whose text is textWindow;
        /// imageWhite is shown and hidden together with each of them.
        /// </summary>
        public GameObject imageWindow1;
        public GameObject imageWindow2;
        public GameObject imageWindow3;
        public Text textWindow;
        public GameObject imageWhite;

        void Start()
        {
            // key_re_question is 0, which is also the value when it is unset, for a new result.
            // Any other value means the current character is shown again and must be rebuilt from
            // the saved keys rather than redrawn.
            int resFlag = PlayerPrefs.GetInt("key_re_question", 0);

            if (resFlag == 0)
            {
                doSetResultImage();
                // Records today's date under datekey only when a new character is generated.
                Save();
            }
            else
            {
                doReLoadImage();
            }


            // This runs after doSetResultImage or doReLoadImage, neither of which uses the audio
            // source.
            audioSource = gameObject.GetComponent<AudioSource>();
            audioSource.clip = sound01;

            fade.Range = 1.0f;
        }

        private void Update()
        {
            // Polls the flag every frame and clears it before starting the coroutine, so one fade
            // completion starts exactly one coroutine.
            if (_isFade)
            {
                _isFade = false;
                StartCoroutine(fadeEndCoroutine());
            }
        }

        private IEnumerator fadeEndCoroutine()
        {
            // Waits one frame before capturing and another after, so the capture is taken before
            // the four buttons are activated below.
            yield return null;

            SNS.TwitterView.ScreenCapture();

            yield return null;

            btnTwitter.gameObject.SetActive(true);
            btnBack.gameObject.SetActive(true);
            btnFavorite.gameObject.SetActive(true);
            btnRetry.gameObject.SetActive(true);
        }

        /// <summary>
        /// Called from outside this class: it plays sound01, hides imageFade and starts a
        /// 1.5-second FadeOut whose callback only raises _isFade, leaving the follow-up to Update.
        /// </summary>
        public void doStartFade()
        {
            audioSource.clip = sound01;
            audioSource.Play();
            imageFade.SetActive(false);
            fade.FadeOut(1.5f, () => _isFade = true);
        }

        // png取得
        Sprite doGetImageTexture(string path)
        {
            // The path is relative to a Resources folder and has no extension. The whole texture
            // becomes one sprite with its pivot at the bottom-left (0,0). If nothing loads as a
            // Texture2D, texture is null and reading its width throws.
            Texture2D texture = Resources.Load(path) as Texture2D;
            return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.0f, 0.0f));
        }

        // 複数の画像が入っているファイルからピンポイントで取得（ファイル名、画像名を指定する必要あり）
        Sprite doGetImageSprite(string pathChild, string pathParent)
        {
            // pathChild is the resource path whose sprites are all loaded, and pathParent is the
            // sprite name searched for; Array.Find yields null when no sprite has that name.
            Sprite[] sprites = Resources.LoadAll<Sprite>(pathChild);
            Sprite sprite = Array.Find(sprites, s => s.name.Equals(pathParent));
            return sprite;
        }


        /// <summary>
        /// Each pick is shown at once and written under its keySaveHeroineNow_* key. Image layers
        /// store the full resource path rather than an id, so doReLoadImage and the saved slots
        /// reuse the strings unchanged. One PlayerPrefs.Save at the end flushes them all.
        /// </summary>
        void doSetResultImage()
        {
            // 情報取り出し
            string[] resAns = new string[9];
            // Reads answer_00 to answer_08, each defaulting to "0" when missing. Index 0 picks the
            // body, 1 the eyes, 3 the mouth, 4 the brows, 5 the hair, 7 the clothes and 8 the
            // accessory.
            for (int i = 0; i < 9; i++)
            {
                string key = "answer_" + i.ToString("00");
                resAns[i] = PlayerPrefs.GetString(key, "0");
            }


            // 固定情報の読み込み
            int keyKyoumi = 0;   // 趣味
            int keySeikaku = 0;     // 性格

            // メンズネーム情報
            int keyMenNameMax = 0;
            // keyMenNameMax and keyWorkMax end equal to the line counts of the name and job CSVs
            // and bound the random row drawn from each.
            int keyWorkMax = 0;

            // 趣味
            TextAsset resKyoumi = Resources.Load("RawDate/csv/趣味") as TextAsset;
            // Each CSV is read line by line until Peek returns -1, and each line is split on every
            // comma; no quoting is recognised.
            List<string[]> kyoumiData = new List<string[]>();
            StringReader readKyoumi = new StringReader(resKyoumi.text);
            while (readKyoumi.Peek() > -1)
            {
                string line = readKyoumi.ReadLine();
                kyoumiData.Add(line.Split(','));
                keyKyoumi++;
            }

            // 性格
            TextAsset resSeikaku = Resources.Load("RawDate/csv/性格") as TextAsset;
            List<string[]> seikakuData = new List<string[]>();
            StringReader readSeikaku = new StringReader(resSeikaku.text);
            while (readSeikaku.Peek() > -1)
            {
                string line = readSeikaku.ReadLine();
                seikakuData.Add(line.Split(','));
                keySeikaku++;
            }

            // メンズネーム
            TextAsset resMenName = Resources.Load("RawDate/csv/名前") as TextAsset;
            List<string[]> MenNameData = new List<string[]>();
            StringReader readMenName = new StringReader(resMenName.text);
            while (readMenName.Peek() > -1)
            {
                string line = readMenName.ReadLine();
                MenNameData.Add(line.Split(','));
                keyMenNameMax++;
            }

            // 仕事
            TextAsset resWork = Resources.Load("RawDate/csv/仕事") as TextAsset;
            List<string[]> WorkData = new List<string[]>();
            StringReader readWork = new StringReader(resWork.text);
            while (readWork.Peek() > -1)
            {
                string line = readWork.ReadLine();
                WorkData.Add(line.Split(','));
                keyWorkMax++;
            }


            // ランダム抽出
            int ran = UnityEngine.Random.Range(0, keyMenNameMax);
            // ran is the 0-based row and keyMenName the 1-based row number that selects the
            // matching name image below; for example, row 6 gives keyMenName 7 and name_007.
            int keyMenName = ran + 1;
            // The name shown joins columns 1 and 3 of the row with a space, so each name row needs
            // at least four columns.
            textProfile1.text = MenNameData[ran][1] + " " + MenNameData[ran][3];
            PlayerPrefs.SetString("keySaveHeroineNow_prof1", MenNameData[ran][1] + " " + MenNameData[ran][3]);

            // 誕生日
            DateTime startDt = DateTime.Parse("2000/01/01");
            // Adds 0 to 364 days to 1 January 2000, a leap year, and keeps only the month and day;
            // for example, ran 59 gives 02月29日.
            ran = UnityEngine.Random.Range(0, 365);
            DateTime res = startDt.AddDays(ran);
            textProfile2.text = res.ToString("MM") + "月" + res.ToString("dd") + "日";
            PlayerPrefs.SetString("keySaveHeroineNow_prof2", res.ToString("MM") + "月" + res.ToString("dd") + "日");

            // 身長
            int tall = UnityEngine.Random.Range(160, 181);
            // Range with int bounds excludes the upper bound, so the height is 160 to 180 cm.
            textProfile3.text = tall + "cm";
            PlayerPrefs.SetString("keySaveHeroineNow_prof3", tall + "cm");

            // 職種
            ran = UnityEngine.Random.Range(0, keyWorkMax);
            // Job, hobby and personality each take column 0 of a random row.
            textProfile4.text = WorkData[ran][0];
            PlayerPrefs.SetString("keySaveHeroineNow_prof4", WorkData[ran][0]);

            // 趣味
            ran = UnityEngine.Random.Range(0, 74);
            // The index is 0 to 73 whatever the file's row count, so the hobby CSV must have at
            // least 74 rows.
            textProfile5.text = kyoumiData[ran][0];
            PlayerPrefs.SetString("keySaveHeroineNow_prof5", kyoumiData[ran][0]);

            // 性格
            ran = UnityEngine.Random.Range(0, 36);
            // The index is 0 to 35 here, so the personality CSV must have at least 36 rows.
            textProfile6.text = seikakuData[ran][0];
            PlayerPrefs.SetString("keySaveHeroineNow_prof6", seikakuData[ran][0]);


            // 名前部分画像
            string keyText;
            // Below 100 the row number is padded to three digits (7 gives name_007); from 100 on
            // it is padded to four (123 gives name_0123).
            if (keyMenName < 100)
            {
                keyText = keyMenName.ToString("000");
            }
            else
            {
                keyText = keyMenName.ToString("0000");
            }

            Image imageResultName2 = imageResultName.GetComponent<Image>();
            imageResultName2.sprite = doGetImageTexture("RawDate/png/Text/name_" + keyText);
            // Stores the full resource path, which doReLoadImage passes straight to
            // doGetImageTexture.
            PlayerPrefs.SetString("keySaveHeroineNow_name", "RawDate/png/Text/name_" + keyText);

            // メッセージ部分
            ran = UnityEngine.Random.Range(1, 30);

            // ran is 1 to 29 at this point, selecting comment_001 to comment_029.
            Image imageResultText2 = imageResultText.GetComponent<Image>();
            imageResultText2.sprite = doGetImageTexture("RawDate/png/Text/comment_" + ran.ToString("000"));
            PlayerPrefs.SetString("keySaveHeroineNow_toke", "RawDate/png/Text/comment_" + ran.ToString("000"));


            // 目表示
            if (resAns[1] == "0")
            {
                // Each answer from "0" to "3" has its own list of eye ids, and one entry is drawn
                // uniformly because the Range upper bound equals the list length. For any other
                // answer no branch runs, and ran keeps the comment number drawn above.
                ran = new int[] { 1, 2, 3, 4, 15, 16, 17, 18, 19, 20, 40, 41, 42 }[UnityEngine.Random.Range(0, 13)];
            }
            else if (resAns[1] == "1")
            {
                ran = new int[] { 6, 7, 8, 25, 26, 27, 28, 29, 30, 44, 45, 46, 47, 48 }[UnityEngine.Random.Range(0, 14)];
            }
            else if (resAns[1] == "2")
            {
                ran = new int[] { 5, 9, 10, 11, 22, 23, 24, 37, 38, 39 }[UnityEngine.Random.Range(0, 10)];
            }
            else if (resAns[1] == "3")
            {
                ran = new int[] { 12, 13, 14, 21, 31, 32, 33, 34, 35, 36, 49, 50, 51 }[UnityEngine.Random.Range(0, 13)];
            }
            // Ids are zero-padded to three digits; for example, 6 gives eye_006.
            imageChara4.GetComponent<Image>().sprite = doGetImageTexture("RawDate/png/Chara/eye_" + ran.ToString("000"));
            PlayerPrefs.SetString("keySaveHeroineNow_eye", "RawDate/png/Chara/eye_" + ran.ToString("000"));


            // 髪
            if (resAns[5] == "0")
            {
                // The hair lists overlap between answers: ids 1 to 3 and 19 to 21 appear for both
                // "0" and "1", and 7 to 9 for both "2" and "3".
                ran = new int[] { 1, 2, 3, 13, 14, 15, 19, 20, 21, 29, 30, 31, 44, 45, 46 }[UnityEngine.Random.Range(0, 15)];
            }
            else if (resAns[5] == "1")
            {
                ran = new int[] { 1, 2, 3, 16, 17, 18, 19, 20, 21, 23, 24, 25, 35, 36, 37 }[UnityEngine.Random.Range(0, 15)];
            }
            else if (resAns[5] == "2")
            {
                ran = new int[] { 4, 5, 6, 7, 8, 9, 26, 27, 28, 38, 39, 40, 47, 48, 49 }[UnityEngine.Random.Range(0, 15)];
            }
            else if (resAns[5] == "3")
            {
                ran = new int[] { 7, 8, 9, 10, 11, 12, 22, 32, 33, 34, 41, 42, 43 }[UnityEngine.Random.Range(0, 13)];
            }

            string resHair = string.Empty;
            // The front hair id decides the back hair. These ids use the single back layer
            // b_hair_NNN_001, and the next set picks variant 001 or 002. Every other id has no
            // back layer, so layer 1 is made transparent and "0" is saved as the marker that
            // doReLoadImage checks.
            if (ran == 1 || ran == 2 || ran == 3 || ran == 7 || ran == 8 || ran == 9 || ran == 10 || ran == 11 || ran == 32 || ran == 33 || ran == 34)
            {
                resHair = "RawDate/png/Chara/b_hair_" + ran.ToString("000") + "_001";
                imageChara1.GetComponent<Image>().sprite = doGetImageTexture(resHair);
            }
            else if (ran == 13 || ran == 14 || ran == 15 || ran == 41 || ran == 42 || ran == 43)
            {
                // Range(1, 3) yields 1 or 2; for example, id 14 with variant 2 gives
                // b_hair_014_002.
                resHair = "RawDate/png/Chara/b_hair_" + ran.ToString("000") + "_" + UnityEngine.Random.Range(1, 3).ToString("000");
                imageChara1.GetComponent<Image>().sprite = doGetImageTexture(resHair);
            }
            else
            {
                resHair = "0";
                imageChara1.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }

            // The front hair is always set, from the same id.
            imageChara7.GetComponent<Image>().sprite = doGetImageTexture("RawDate/png/Chara/f_hair_" + ran.ToString("000"));
            PlayerPrefs.SetString("keySaveHeroineNow_hair1", resHair);
            PlayerPrefs.SetString("keySaveHeroineNow_hair2", "RawDate/png/Chara/f_hair_" + ran.ToString("000"));


            // 体型
            if (resAns[0] == "0")
            {
                // Answers map to body images as follows: "0" to 1, "1" to 2, "2" to 4 and "3" to
                // 3.
                ran = 1;
            }
            else if (resAns[0] == "1")
            {
                ran = 2;
            }
            else if (resAns[0] == "2")
            {
                ran = 4;
            }
            else if (resAns[0] == "3")
            {
                ran = 3;
            }
            imageChara2.GetComponent<Image>().sprite = doGetImageTexture("RawDate/png/Chara/body_" + ran.ToString("000"));
            PlayerPrefs.SetString("keySaveHeroineNow_body", "RawDate/png/Chara/body_" + ran.ToString("000"));


            // 服
            if (resAns[7] == "0")
            {
                // The clothes lists do not overlap, so each clothes id belongs to one answer only.
                ran = new int[] { 10, 11, 12, 13, 14, 15, 40, 41, 42, 43, 44, 45 }[UnityEngine.Random.Range(0, 12)];
            }
            else if (resAns[7] == "1")
            {
                ran = new int[] { 4, 5, 6, 16, 17, 18, 28, 29, 30, 37, 38, 39 }[UnityEngine.Random.Range(0, 12)];
            }
            else if (resAns[7] == "2")
            {
                ran = new int[] { 1, 2, 3, 25, 26, 27, 34, 35, 36 }[UnityEngine.Random.Range(0, 9)];
            }
            else if (resAns[7] == "3")
            {
                ran = new int[] { 7, 8, 9, 22, 23, 24, 31, 32, 33, 46, 47, 48 }[UnityEngine.Random.Range(0, 12)];
            }
            imageChara3.GetComponent<Image>().sprite = doGetImageTexture("RawDate/png/Chara/clothes_" + ran.ToString("000"));
            PlayerPrefs.SetString("keySaveHeroineNow_cloth", "RawDate/png/Chara/clothes_" + ran.ToString("000"));


            // 眉
            if (resAns[4] == "0")
            {
                // The brow lists split ids 1 to 14 between the four answers without overlap.
                ran = new int[] { 1, 11, 14 }[UnityEngine.Random.Range(0, 3)];
            }
            else if (resAns[4] == "1")
            {
                ran = new int[] { 2, 3, 6, 12 }[UnityEngine.Random.Range(0, 4)];
            }
            else if (resAns[4] == "2")
            {
                ran = new int[] { 4, 7, 10 }[UnityEngine.Random.Range(0, 3)];
            }
            else if (resAns[4] == "3")
            {
                ran = new int[] { 5, 8, 9, 13 }[UnityEngine.Random.Range(0, 4)];
            }
            imageChara5.GetComponent<Image>().sprite = doGetImageTexture("RawDate/png/Chara/brows_" + ran.ToString("000"));
            PlayerPrefs.SetString("keySaveHeroineNow_brows", "RawDate/png/Chara/brows_" + ran.ToString("000"));


            // 口表示
            if (resAns[3] == "0")
            {
                // The mouth lists split ids 1 to 20 between the four answers, five ids each,
                // without overlap.
                ran = new int[] { 2, 4, 6, 9, 14 }[UnityEngine.Random.Range(0, 5)];
            }
            else if (resAns[3] == "1")
            {
                ran = new int[] { 8, 11, 12, 17, 18 }[UnityEngine.Random.Range(0, 5)];
            }
            else if (resAns[3] == "2")
            {
                ran = new int[] { 1, 3, 5, 13, 20 }[UnityEngine.Random.Range(0, 5)];
            }
            else if (resAns[3] == "3")
            {
                ran = new int[] { 7, 10, 15, 16, 19 }[UnityEngine.Random.Range(0, 5)];
            }
            imageChara6.GetComponent<Image>().sprite = doGetImageTexture("RawDate/png/Chara/mouth_" + ran.ToString("000"));
            PlayerPrefs.SetString("keySaveHeroineNow_mouth", "RawDate/png/Chara/mouth_" + ran.ToString("000"));




            // アクセサリー
            ran = UnityEngine.Random.Range(0, 2);
            // Range(0, 2) gives 0 or 1, so about half of all results get an accessory; id 1
            // appears in every answer's list.
            if (ran == 1)
            {
                if (resAns[8] == "0")
                {
                    ran = new int[] { 1, 15, 9, 12, 14 }[UnityEngine.Random.Range(0, 5)];
                }
                else if (resAns[8] == "1")
                {
                    ran = new int[] { 1, 7, 8 }[UnityEngine.Random.Range(0, 3)];
                }
                else if (resAns[8] == "2")
                {
                    ran = new int[] { 1, 2, 3, 4, 7, 8, 10, 15 }[UnityEngine.Random.Range(0, 8)];
                }
                else if (resAns[8] == "3")
                {
                    ran = new int[] { 1, 5, 6, 9, 11, 13 }[UnityEngine.Random.Range(0, 6)];
                }
                imageChara8.GetComponent<Image>().sprite = doGetImageTexture("RawDate/png/Chara/acce_" + ran.ToString("000"));
                PlayerPrefs.SetString("keySaveHeroineNow_acce", "RawDate/png/Chara/acce_" + ran.ToString("000"));
            }
            else
            {
                // With no accessory, layer 8 is made transparent and "0" is stored as the marker
                // that doReLoadImage checks.
                imageChara8.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                PlayerPrefs.SetString("keySaveHeroineNow_acce", "0");
            }

            PlayerPrefs.Save();
        }

        // 現在作っている彼氏の再ロード
        void doReLoadImage()
        {
            // プロフィールテキスト
            textProfile1.text = PlayerPrefs.GetString("keySaveHeroineNow_prof1", "0");
            // Rebuilds the screen only from the keys written by doSetResultImage, drawing nothing
            // at random, so the same character reappears. Profile texts fall back to "0" when a
            // key is missing.
            textProfile2.text = PlayerPrefs.GetString("keySaveHeroineNow_prof2", "0");
            textProfile3.text = PlayerPrefs.GetString("keySaveHeroineNow_prof3", "0");
            textProfile4.text = PlayerPrefs.GetString("keySaveHeroineNow_prof4", "0");
            textProfile5.text = PlayerPrefs.GetString("keySaveHeroineNow_prof5", "0");
            textProfile6.text = PlayerPrefs.GetString("keySaveHeroineNow_prof6", "0");

            // 名前の画像
            Image imageResultName2 = imageResultName.GetComponent<Image>();
            imageResultName2.sprite = doGetImageTexture(PlayerPrefs.GetString("keySaveHeroineNow_name", "0"));
            // メッセージの画像
            Image imageResultText2 = imageResultText.GetComponent<Image>();
            imageResultText2.sprite = doGetImageTexture(PlayerPrefs.GetString("keySaveHeroineNow_toke", "0"));

            // パーツ画像
            imageChara4.GetComponent<Image>().sprite = doGetImageTexture(PlayerPrefs.GetString("keySaveHeroineNow_eye", "0"));
            string resHair = PlayerPrefs.GetString("keySaveHeroineNow_hair1", "0");
            // "0" marks a character without back hair, so the layer is made transparent instead of
            // loading a sprite.
            if (resHair != "0")
            {
                imageChara1.GetComponent<Image>().sprite = doGetImageTexture(resHair);
            }
            else
            {
                imageChara1.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }
            // These layers have no marker check and load the stored path directly.
            imageChara7.GetComponent<Image>().sprite = doGetImageTexture(PlayerPrefs.GetString("keySaveHeroineNow_hair2", "0"));
            imageChara2.GetComponent<Image>().sprite = doGetImageTexture(PlayerPrefs.GetString("keySaveHeroineNow_body", "0"));
            imageChara3.GetComponent<Image>().sprite = doGetImageTexture(PlayerPrefs.GetString("keySaveHeroineNow_cloth", "0"));
            imageChara5.GetComponent<Image>().sprite = doGetImageTexture(PlayerPrefs.GetString("keySaveHeroineNow_brows", "0"));
            imageChara6.GetComponent<Image>().sprite = doGetImageTexture(PlayerPrefs.GetString("keySaveHeroineNow_mouth", "0"));

            string resKey = PlayerPrefs.GetString("keySaveHeroineNow_acce", "0");
            // The accessory uses the same "0" marker as the back hair.
            if (resKey != "0")
            {
                imageChara8.GetComponent<Image>().sprite = doGetImageTexture(resKey);
            }
            else
            {
                imageChara8.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            }

        }


        // 保存しようとしている彼氏が保存した彼氏であるかチェック
        bool doCheckSaveHeroines()
        {
            // The same sixteen key names, suffixed _00 to _29, form the slot copies that
            // doSaveHeroine writes; the method returns true as soon as one slot holds all sixteen
            // current values.
            string[] tagProfile = new string[] { "keySaveHeroineNow_prof1", "keySaveHeroineNow_prof2", "keySaveHeroineNow_prof3", "keySaveHeroineNow_prof4", "keySaveHeroineNow_prof5", "keySaveHeroineNow_prof6", "keySaveHeroineNow_name", "keySaveHeroineNow_toke", "keySaveHeroineNow_eye", "keySaveHeroineNow_hair1", "keySaveHeroineNow_hair2", "keySaveHeroineNow_body", "keySaveHeroineNow_cloth", "keySaveHeroineNow_brows", "keySaveHeroineNow_mouth", "keySaveHeroineNow_acce" };

            string[] tag = new string[16];
            string[] tag2 = new string[16];

            for (int i = 0; i < 16; i++)
            {
                tag[i] = PlayerPrefs.GetString(tagProfile[i], "0");
            }

            bool match = false;

            // A slot matches only if all sixteen values are equal, and the inner loop stops at the
            // first differing field. An empty slot reads "0" for every field, so it matches only a
            // current character whose keys are all unset.
            for (int i = 0; i < 30; i++)
            {
                bool flag = false;
                for (int j = 0; j < 16; j++)
                {
                    string key = tagProfile[j] + "_" + i.ToString("00");
                    tag2[j] = PlayerPrefs.GetString(key, "0");

                    if (tag[j] != tag2[j])
                    {
                        flag = true;
                        break;
                    }
                    // Logs the index of each field that matched so far.
                    print(j);
                }

                if (flag == false)
                {
                    match = true;
                    break;
                }

            }

            return match;
        }

        // 彼氏一覧保存
        void doSaveHeroine()
        {
            // Fills the first of the thirty slots whose prof1 copy still reads "0"; if every slot
            // is taken, nothing is written.
            for (int i = 0; i < 30; i++)
            {
                string key = "keySaveHeroineNow_prof1_" + i.ToString("00");
                string res = PlayerPrefs.GetString(key, "0");
                if (res == "0")
                {
                    string key1 = "keySaveHeroineNow_prof2_" + i.ToString("00");
                    string key2 = "keySaveHeroineNow_prof3_" + i.ToString("00");
                    string key3 = "keySaveHeroineNow_prof4_" + i.ToString("00");
                    string key4 = "keySaveHeroineNow_prof5_" + i.ToString("00");
                    string key5 = "keySaveHeroineNow_prof6_" + i.ToString("00");

                    // Copies the current character's sixteen values under the same names plus the
                    // _NN suffix, the layout that doCheckSaveHeroines compares against.
                    string res1 = PlayerPrefs.GetString("keySaveHeroineNow_prof1", "0");
                    string res2 = PlayerPrefs.GetString("keySaveHeroineNow_prof2", "0");
                    string res3 = PlayerPrefs.GetString("keySaveHeroineNow_prof3", "0");
                    string res4 = PlayerPrefs.GetString("keySaveHeroineNow_prof4", "0");
                    string res5 = PlayerPrefs.GetString("keySaveHeroineNow_prof5", "0");
                    string res6 = PlayerPrefs.GetString("keySaveHeroineNow_prof6", "0");

                    string key6 = "keySaveHeroineNow_name_" + i.ToString("00");
                    string key7 = "keySaveHeroineNow_toke_" + i.ToString("00");

                    string key8 = "keySaveHeroineNow_eye_" + i.ToString("00");
                    string key9 = "keySaveHeroineNow_hair1_" + i.ToString("00");
                    string key10 = "keySaveHeroineNow_hair2_" + i.ToString("00");
                    string key11 = "keySaveHeroineNow_body_" + i.ToString("00");
                    string key12 = "keySaveHeroineNow_cloth_" + i.ToString("00");
                    string key13 = "keySaveHeroineNow_brows_" + i.ToString("00");
                    string key14 = "keySaveHeroineNow_mouth_" + i.ToString("00");
                    string key15 = "keySaveHeroineNow_acce_" + i.ToString("00");

                    string res7 = PlayerPrefs.GetString("keySaveHeroineNow_name", "0");
                    string res8 = PlayerPrefs.GetString("keySaveHeroineNow_toke", "0");

                    string res9 = PlayerPrefs.GetString("keySaveHeroineNow_eye", "0");
                    string res10 = PlayerPrefs.GetString("keySaveHeroineNow_hair1", "0");
                    string res11 = PlayerPrefs.GetString("keySaveHeroineNow_hair2", "0");
                    string res12 = PlayerPrefs.GetString("keySaveHeroineNow_body", "0");
                    string res13 = PlayerPrefs.GetString("keySaveHeroineNow_cloth", "0");
                    string res14 = PlayerPrefs.GetString("keySaveHeroineNow_brows", "0");
                    string res15 = PlayerPrefs.GetString("keySaveHeroineNow_mouth", "0");
                    string res16 = PlayerPrefs.GetString("keySaveHeroineNow_acce", "0");

                    PlayerPrefs.SetString(key, res1);
                    PlayerPrefs.SetString(key1, res2);
                    PlayerPrefs.SetString(key2, res3);
                    PlayerPrefs.SetString(key3, res4);
                    PlayerPrefs.SetString(key4, res5);
                    PlayerPrefs.SetString(key5, res6);

                    PlayerPrefs.SetString(key6, res7);
                    PlayerPrefs.SetString(key7, res8);

                    PlayerPrefs.SetString(key8, res9);
                    PlayerPrefs.SetString(key9, res10);
                    PlayerPrefs.SetString(key10, res11);
                    PlayerPrefs.SetString(key11, res12);
                    PlayerPrefs.SetString(key12, res13);
                    PlayerPrefs.SetString(key13, res14);
                    PlayerPrefs.SetString(key14, res15);
                    PlayerPrefs.SetString(key15, res16);

                    // Flushes and stops after filling one slot, so each call stores at most one
                    // copy.
                    PlayerPrefs.Save();

                    break;
                }
            }

        }


        void SceneChange()
        {
            // When a SoundController runs Start with keymusic "1", it stops its AudioSource and
            // resets the key to "0".
            PlayerPrefs.SetString("keymusic", "1");
            PlayerPrefs.Save();
            SceneManager.LoadScene("Title");
        }

        public void OnBackClick()
        {
            audioSource.clip = sound02;
            audioSource.Play();
            // Sets keyback to "1" and delays the scene change by 0.5 seconds, which leaves sound02
            // time to play before Title loads.
            PlayerPrefs.SetString("keyback", "1");
            PlayerPrefs.Save();
            Invoke("SceneChange", 0.5f);
        }

        public void OnLikeClick()
        {
            audioSource.clip = sound02;
            audioSource.Play();

            // There are three outcomes: already stored, stored now, or no free slot under the
            // current limit.
            if (doCheckSaveHeroines())
            {
                textWindow.text = "彼は登録済みです。";
                imageWindow3.SetActive(true);
                imageWhite.SetActive(true);
            }

            else
            {
                // keyHeroines counts stored characters, and key_HeroinesMax is the slot limit, 2
                // when unset; for example, with 2 stored and a limit of 2, nothing is saved and
                // the limit branch runs.
                int res = PlayerPrefs.GetInt("keyHeroines", 0);
                int max = PlayerPrefs.GetInt("key_HeroinesMax", 2);

                // 保存できる彼氏
                if (res < max)
                {
                    doSaveHeroine();

                    // The count rises after doSaveHeroine whichever slot it filled.
                    res += 1;
                    PlayerPrefs.SetInt("keyHeroines", res);
                    PlayerPrefs.Save();

                    textWindow.text = "彼氏一覧に追加しました";
                    imageWindow3.SetActive(true);
                    imageWhite.SetActive(true);
                }

                else
                {
                    // The limit branch acts only while max is below 30; at 30, no window opens.
                    // plusADKEY "1" shows the once-per-day message; otherwise key_ad_mode is set
                    // to 1 and imageWindow1 opens.
                    if (max < 30)
                    {

                        string resADKey = PlayerPrefs.GetString("plusADKEY", "0");
                        if (resADKey == "1")
                        {
                            textWindow.text = "枠を増やせるのは1日に1度のみです。";
                            imageWindow3.SetActive(true);
                            imageWhite.SetActive(true);
                        }
                        else
                        {
                            // 広告が流せる
                            PlayerPrefs.SetInt("key_ad_mode", 1);
                            PlayerPrefs.Save();
                            imageWindow1.SetActive(true);
                            imageWhite.SetActive(true);                            
                        }
                    }
                }
            }
        }

        public void OnTwitterClick()
        {
            audioSource.clip = sound02;
            audioSource.Play();
            // Passes the URL returned by GetScreenCaptureUrl. This button is activated only after
            // fadeEndCoroutine has called ScreenCapture.
            SNS.TwitterView.Share("彼氏ができました∑d(´∀`*)", null, SNS.TwitterView.GetScreenCaptureUrl());
           
        }

        public void OnRetryClick()
        {
            audioSource.clip = sound02;
            audioSource.Play();

            // key_ad_mode is 2 here and 1 in OnLikeClick, and each opens a different window.
            PlayerPrefs.SetInt("key_ad_mode", 2);
            PlayerPrefs.Save();
            imageWindow2.SetActive(true);
            imageWhite.SetActive(true);
        }

        // 広告ウィンドウ閉じる
        public void OnClickClose()
        {
            // Each of the three close handlers hides one window together with the shared
            // imageWhite.
            audioSource.clip = sound02;
            audioSource.Play();
            imageWindow1.SetActive(false);
            imageWhite.SetActive(false);
        }

        public void OnClickClose2()
        {
            audioSource.clip = sound02;
            audioSource.Play();
            imageWindow3.SetActive(false);
            imageWhite.SetActive(false);
        }

        public void OnClickClose3()
        {
            audioSource.clip = sound02;
            audioSource.Play();
            imageWindow2.SetActive(false);
            imageWhite.SetActive(false);
        }
        public void Save()
        {
            //保存年月日
            PlayerPrefs.SetString("datekey", GetNowDateString());
            PlayerPrefs.Save();
        }

        //今日の年月日の文字列を返す
        public string GetNowDateString()
        {
            // Uses the local clock; in a custom .NET format, "/" is replaced by the current
            // culture's date separator.
            return DateTime.Now.ToString("yyyy/MM/dd");
        }

    }
}
