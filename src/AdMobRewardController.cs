/*
 * Shows a rewarded video ad and grants its reward in a Unity scene. Start reads the ad purpose
 * from PlayerPrefs, subscribes to the shared RewardBasedVideoAd events and requests an ad. The SDK
 * callbacks only set the integer fields loadmode and IsAdComp, and Update polls them every frame
 * to drive the buttons, windows and saved data. IsAdComp goes from 0 to 1 when a click shows a
 * loaded ad, to 2 when the reward arrives, and to 3 (rewarded) or 4 (not rewarded) when the ad
 * closes. State 4 leads to 8, which re-subscribes, requests the next ad and returns to 0; state 3
 * moves to 5.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class AdMobRewardController : MonoBehaviour
{
    private string adUnitId = "INSERT_AD_UNIT_HERE";//Initial

    /// <summary>
    /// Holds the SDK's shared instance; it is set in Start and again in state 8 before the handlers
    /// are attached.
    /// </summary>
    RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Built fresh on each RequestRewardBasedVideo call.
    /// </summary>
    AdRequest adRequest;

    private Action rewardedHandler;

    /// <summary>
    /// Both answer buttons are hidden while an ad loads and shown once Update sees loadmode 1.
    /// </summary>
    public Button buttonYes;
    public Button buttonNo;
    public Button btnFavorite;

    /// <summary>
    /// Shows the animated loading text while loadmode is 0; it is collapsed to zero height once the
    /// ad is ready.
    /// </summary>
    public Text textMessage;
    public Text textMessage2;

    /// <summary>
    /// Frame counter for the loading dots: the index is count / 10 % 3, so count 25 gives 2 and the
    /// longest text.
    /// </summary>
    int count = 0;
    /// <summary>
    /// 1 is set by the loaded callback, or directly when an ad is already loaded; Update moves it
    /// to 2 so the buttons are shown only once per load.
    /// </summary>
    int loadmode;//0:NotLoad、1:?、2:ComLoad

    /// <summary>
    /// Ad progress state, written by the click methods and callbacks and consumed by Update; see
    /// the values in HandleRewardBasedVideoClosed.
    /// </summary>
    int IsAdComp;
    /// <summary>
    /// With any other value, including the default 0, Update's waiting and reward states do
    /// nothing.
    /// </summary>
    int IsAdMode;//1:フェイバリット追加 2:問題リロード

    public GameObject imageWindow1;
    public GameObject imageWindow2;
    public GameObject imageWindow3;
    public Text textWindow;

    public GameObject imageWhite;
    public AudioClip sound01;

    AudioSource audioSource;

    // Use this for initialization
    void Start()
    {
        // GetComponent returns null when this GameObject has no AudioSource, and the next line
        // would then throw.
        audioSource = this.gameObject.GetComponent<AudioSource>();

        audioSource.clip = sound01;

        loadmode = 0;
        IsAdComp = 0;

        // Read here and again in state 8, so a mode saved by another scene takes effect on the
        // next ad cycle.
        IsAdMode = PlayerPrefs.GetInt("key_ad_mode", 0);

        // リワード広告のインスタンスを取得する
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        //AdMob側からリワード広告について通知されるイベントにハンドラを登録する
        // 広告の読み込みが完了した際に呼ばれます
        rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // 広告の読み込みに失敗した際に呼ばれます
        rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        // 広告が表示された際に呼ばれます
        rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // 広告の再生が開始された際に呼ばれます
        rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        // 広告の再生を最後まで行いユーザーが報酬を獲得した際に呼ばれます
        rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        // 広告が閉じられた際に呼ばれます
        rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        // ユーザーのアクションにより遷移先のアプリケーションが実行された際に呼ばれます
        rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
        // 広告を読み込む
        RequestRewardBasedVideo();

    }

    // Update is called once per frame
    void Update()
    {
        if (IsAdComp == 3)
        {
            // Moving to 5 first means the reward is applied once; Update has no branch for 5, so
            // the flow stops here.
            IsAdComp = 5;

            if (IsAdMode == 2)
            {
                // Saved before the scene load so the reloaded Qestion scene reads the new values.
                PlayerPrefs.SetInt("key_re_question", 0);
                PlayerPrefs.SetString("datekey", "0");

                PlayerPrefs.Save();

                SceneManager.LoadScene("Qestion");
            }
            else if (IsAdMode == 1)
            {
                // Falls back to 2 when the key is missing, so the first reward stores 3.
                int heroinesMax = PlayerPrefs.GetInt("key_HeroinesMax", 2);
                heroinesMax += 1;


                PlayerPrefs.SetInt("key_HeroinesMax", heroinesMax);
                PlayerPrefs.SetString("plusADKEY", "1");
                
                PlayerPrefs.Save();

                textWindow.text = "お気に入り保存枠を増やしました。";
                imageWindow3.SetActive(true);
                imageWindow1.SetActive(false);
            }

        }
        else if (IsAdComp == 0)
        {
            //1:フェイバリット追加 2:問題リロード
            if (IsAdMode == 1)
            {
                if (loadmode == 0)
                {

                    string[] sArray = { "広告準備中.", "広告準備中..", "広告準備中..." };

                    // count runs 0 to 101 here, so the indices repeat 0, 1, 2 every 30 frames.
                    textMessage.text = sArray[count / 10 % 3];

                    count++;

                    if (count > 100)
                    {
                        count = 0;
                    }

                }

                else if (loadmode == 1)
                {
                    // Moving to 2 keeps this block from running again each frame.
                    loadmode = 2;
                    buttonYes.gameObject.SetActive(true);
                    buttonNo.gameObject.SetActive(true);

                    // A y scale of 0 hides the text without deactivating it;
                    // RequestRewardBasedVideo sets it back to 1.
                    textMessage.GetComponent<RectTransform>().localScale = new Vector3(1, 0, 1);
                }

            }
            else if (IsAdMode == 2)
            {
                if (loadmode == 0)
                {
                    string[] sArray = { "広告準備中.", "広告準備中..", "広告準備中..." };

                    textMessage.text = sArray[count / 10 % 3];

                    count++;

                    // This mode wraps at 99 instead of 100, so the counter runs 0 to 100.
                    if (count > 99)
                    {
                        count = 0;
                    }

                }

                else if (loadmode == 1)
                {
                    loadmode = 2;
                    buttonYes.gameObject.SetActive(true);
                    buttonNo.gameObject.SetActive(true);

                    textMessage.GetComponent<RectTransform>().localScale = new Vector3(1, 0, 1);
                }

            }
        }

        else if (IsAdComp == 4)
        {

            //1:フェイバリット追加 2:問題リロード
            if (IsAdMode == 2)
            {
                // The ad closed without a reward: the windows are hidden and state 8 prepares the
                // next ad on the following frame.
                loadmode = 0;
                IsAdComp = 8;


                imageWhite.SetActive(false);

                if (imageWindow1 != null)
                {
                    imageWindow1.SetActive(false);

                }

                if (imageWindow2 != null)
                {
                    imageWindow2.SetActive(false);

                }

            }

            else
            {
                // Same steps as the mode 2 branch, for every other mode.
                loadmode = 0;
                IsAdComp = 8;


                imageWhite.SetActive(false);

                if (imageWindow1 != null)
                {
                    imageWindow1.SetActive(false);

                }

                if (imageWindow2 != null)
                {
                    imageWindow2.SetActive(false);

                }
            }

        }

        else if (IsAdComp == 8)
        {
            // Reached one frame after state 4; it starts a new cycle as Start does and ends in the
            // waiting state 0.
            loadmode = 0;
            IsAdComp = 0;

            IsAdMode = PlayerPrefs.GetInt("key_ad_mode", 0);

            // リワード広告のインスタンスを取得する
            this.rewardBasedVideo = RewardBasedVideoAd.Instance;
            // Start registered the handlers already: they are taken off before they are added again.
            RemoveRewardBasedVideoHandlers();

            //AdMob側からリワード広告について通知されるイベントにハンドラを登録する
            // 広告の読み込みが完了した際に呼ばれます
            rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            // 広告の読み込みに失敗した際に呼ばれます
            rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            // 広告が表示された際に呼ばれます
            rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            // 広告の再生が開始された際に呼ばれます
            rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            // 広告の再生を最後まで行いユーザーが報酬を獲得した際に呼ばれます
            rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            // 広告が閉じられた際に呼ばれます
            rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            // ユーザーのアクションにより遷移先のアプリケーションが実行された際に呼ばれます
            rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
            // 広告を読み込む
            RequestRewardBasedVideo();

        }
    }

    // The ad instance outlives this scene, so the handlers are taken off when this object goes.
    void OnDestroy()
    {
        RemoveRewardBasedVideoHandlers();
    }

    /// <summary>
    /// Works on RewardBasedVideoAd.Instance rather than the field, so it can run from OnDestroy and
    /// from state 8 alike.
    /// </summary>
    private void RemoveRewardBasedVideoHandlers()
    {
        RewardBasedVideoAd.Instance.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
        RewardBasedVideoAd.Instance.OnAdOpening -= this.HandleRewardBasedVideoOpened;
        RewardBasedVideoAd.Instance.OnAdStarted -= this.HandleRewardBasedVideoStarted;
        RewardBasedVideoAd.Instance.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        RewardBasedVideoAd.Instance.OnAdLeavingApplication -= this.HandleRewardBasedVideoLeftApplication;
    }

    //  広告の視聴を行うメソッド

    public void OnClick()
    {
        // The sound plays on every click, but the state changes only when an ad is loaded;
        // otherwise nothing else happens.
        audioSource.clip = sound01;
        audioSource.Play();

        // 広告の読み込みが完了している場合
        if (this.rewardBasedVideo.IsLoaded())
        {
            // 広告を再生する
            IsAdComp = 1;
            this.rewardBasedVideo.Show();
        }
    }

    /// <summary>
    /// Same steps as OnClick, for a second button.
    /// </summary>
    public void OnClick2()
    {
        audioSource.clip = sound01;
        audioSource.Play();

        // 広告の読み込みが完了している場合
        if (this.rewardBasedVideo.IsLoaded())
        {
            // 広告を再生する
            IsAdComp = 1;
            this.rewardBasedVideo.Show();
        }
    }
    /// <summary>
    /// Same steps as OnClick, for a third button.
    /// </summary>
    public void OnClick3()
    {
        audioSource.clip = sound01;
        audioSource.Play();

        // 広告の読み込みが完了している場合
        if (this.rewardBasedVideo.IsLoaded())
        {
            // 広告を再生する
            IsAdComp = 1;
            this.rewardBasedVideo.Show();
        }
    }

    //広告読み込みを行うメソッド
    private void RequestRewardBasedVideo()
    {
        adUnitId = "YOUR_AD_UNIT_ID";

        //広告読み込み
        this.adRequest = new AdRequest.Builder().Build();

        // The buttons are hidden and the text restored before the check, so the UI shows the
        // waiting state until Update sees loadmode 1.
        buttonYes.gameObject.SetActive(false);
        buttonNo.gameObject.SetActive(false);

        textMessage.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        // 広告の読み込みが完了している場合は読み込みを行わない
        if (rewardBasedVideo.IsLoaded())
        {
            // No LoadAd call is made, so no load callback follows; loadmode is set here instead.
            loadmode = 1;
            return;
        }

        this.rewardBasedVideo.LoadAd(this.adRequest, this.adUnitId);

    }


    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        // Only records the event; Update shows the buttons on its next frame.
        loadmode = 1;

    }

    //広告の読み込み失敗
    public void HandleRewardBasedVideoFailedToLoad(object sender, EventArgs args)
    {

    }

    //広告表示開始
    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {

    }

    //報酬を獲得した際に呼ばれます
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // The close callback checks this value to tell a finished ad from one closed early.
        IsAdComp = 2;
    }

    /// <summary>
    /// A close after a reward (2) becomes 3; a close after a show without a reward (1) becomes 4;
    /// any other state is left unchanged.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        //正常に実行できたか？->3(報酬付与）
        //正常に実行できていない->4（報酬なし)

        if (IsAdComp == 2) { IsAdComp = 3; }
        else if (IsAdComp == 1) { IsAdComp = 4; }

    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }
}
