/*
 * Runs the title screen: Start reads stored flags to skip the intro once and to decide whether to
 * show the bookmark button, and each button plays a click sound and then loads a scene after half
 * a second. A stored last-draw value of none, or one a full day old, leads to the question scene;
 * otherwise a confirm window offers the result scene instead. PlayerPrefs keys carry this state
 * between scenes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GodTouches
{
    public class TitleController : MonoBehaviour
    {
        public GameObject buttonBookmark  ;
        public GameObject titleImageBack;
        public GameObject titleImageLogo;
        public GameObject titleButtonAdv;
        public GameObject titleButtonText;
        public GameObject imageWindow3;
        public GameObject imageWhite;
        /// <summary>
        /// Copy of datekey: "0" when nothing is stored, otherwise "1" or a date string that
        /// ReloadMikuji parses.
        /// </summary>
        public string     LastMikujiDate = string.Empty;
        private Animator  _animator;
        public AudioClip  sound01;
        private AudioSource audioSource;

        /// <summary>
        /// Runs once per app launch, so a keyback of 1 left from an earlier run never skips the
        /// intro on a fresh start.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        private static void Init()
        {
            // ひとつ目の画面用のシーンからゲームをスタートしたくない場合
            // ここでplayerPrefsに値をセットする
            PlayerPrefs.SetString("keyback", "0");
            PlayerPrefs.Save();
        }

        // Start is called before the first frame update
        private void Start()
        {
            _animator = GetComponent<Animator>();

            var keyback= PlayerPrefs.GetString("keyback", "0");
            // A keyback of 1 skips the intro once: the animator stops and the end-of-intro step
            // runs directly, then the flag is cleared so the next visit plays it again.
            if (keyback == "1")
            {
                // アニメーションをキャンセル
                _animator.enabled = false;
                OnTitleAnimeEnd();

                // リザルト画面に戻らないようkeybackに0をセットしておく
                PlayerPrefs.SetString("keyback", "0");
                PlayerPrefs.Save();
            }

            int key = PlayerPrefs.GetInt("keyHeroines", 0);
            LastMikujiDate = PlayerPrefs.GetString("datekey", "0");

            audioSource = gameObject.GetComponent<AudioSource>();
            audioSource.clip = sound01;

            if (key != 0)
            {
                buttonBookmark.SetActive(true);
            }
        }

        /// <summary>
        /// These three methods are reached only by name through Invoke, so renaming one breaks its
        /// delayed scene change without a compile error.
        /// </summary>
        private void SceneChangeAdv()
        {
            SNS.TwitterView.ScreenCapture();
            SceneManager.LoadScene("Qestion");
        }

        private void SceneChangeRes()
        {
            SNS.TwitterView.ScreenCapture();
            SceneManager.LoadScene("Result");
        }

        private void SceneChangeBook()
        {
            SNS.TwitterView.ScreenCapture();
            SceneManager.LoadScene("Bookmark");
        }

        public void OnClickStartAdventure()
        {
            audioSource.Play();

            // "0" and "1" both go straight to the question scene with key_re_question 0. Any other
            // value is parsed as a date by ReloadMikuji, which updates LastMikujiDate and clears
            // the two ad keys when it returns true.
            if (LastMikujiDate == "0")
            {
                // まだおみくじをしていない
                // おみくじをするかどうかの確認を省略する
                PlayerPrefs.SetInt("key_re_question", 0);
                PlayerPrefs.Save();
                Invoke("SceneChangeAdv", 0.5f);
            }
            else if (LastMikujiDate == "1")
            {
                PlayerPrefs.SetInt("key_re_question", 0);
                PlayerPrefs.Save();
                Invoke("SceneChangeAdv", 0.5f);
            }
            else if (ReloadMikuji())
            {
                // 前回からまる1日以上空いているのでおみくじをする
                PlayerPrefs.SetInt("key_re_question", 0);
                PlayerPrefs.Save();
                Invoke("SceneChangeAdv", 0.5f);
            }
            else
            {
                // おみくじするかしないかを確認する
                PlayerPrefs.SetInt("key_ad_mode", 2);
                PlayerPrefs.Save();

                // Not due yet: key_ad_mode 2 is stored and the confirm window with its white
                // overlay is shown until OnClickNo hides them.
                imageWindow3.SetActive(true);
                imageWhite.SetActive(true);
            }
        }

        public void OnClickStartBookmark()
        {
            audioSource.Play();
            Invoke("SceneChangeBook", 0.5f);
        }

        public void OnClickNo()
        {
            audioSource.Play();
            PlayerPrefs.SetInt("key_re_question", 1);
            PlayerPrefs.Save();
            Invoke("SceneChangeRes", 0.5f);

            imageWindow3.SetActive(false);
            imageWhite.SetActive(false);
        }

        public void OnTitleAnimeEnd()
        {
            titleImageBack.SetActive(false);
            titleImageLogo.SetActive(false);
            AdMediationManager.Inst.RequestBottomBanner();
        }


        /// <summary>
        /// True once a full day has passed. A value stored as day D parses to midnight of D, and
        /// one day later is midnight of D+1, so any time on D+1 or later returns true.
        /// DateTime.Parse throws on text it cannot read.
        /// </summary>
        public bool ReloadMikuji()
        {
            DateTime lastDate = DateTime.Parse(LastMikujiDate);
            DateTime nowDate = DateTime.Now;
            lastDate = lastDate.AddDays(1);
            if (lastDate < nowDate)
            {
                LastMikujiDate = nowDate.ToString("yyyy/MM/dd");

                // おみくじを引いたので、動画広告再生許可フラグをクリアしておく。
                PlayerPrefs.SetString("returnADKEY" , "0");
                PlayerPrefs.SetString("plusADKEY" , "0");
                PlayerPrefs.Save();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the privacy page outside the app.
        /// </summary>
        public void Link()
        {
            string url = "https://app-maker.example/privacy/pp.html";
            Application.OpenURL(url);
        }
    }
}
