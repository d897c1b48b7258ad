/*
 * Types prologue lines into a text window at one character every three frames, then waits for a
 * tap or mouse release before showing the next line. startPrologue starts it. After the first line
 * and two more, the next release activates changeAnimeCanvas, and startAdventure swaps the
 * prologue canvas for the main one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GodTouches
{
    public class PrologueController : MonoBehaviour
    {

        private bool ANIME_NOW = false;
        public GameObject mainCanvas, changeAnimeCanvas, prologueCanvas;
        public Text textPrologueWindow;
        private int showTextNo = 0;
        private int showTextCount = 0;
        private string setWindowText;
        // Use this for initialization
        void Start()
        {
            setWindowText = "幼い頃から近所でよく遊んでいた男の子\n引っ越してあれからメールだけは続いていた。";
        }

        // Update is called once per frame
        void Update()
        {
            if (ANIME_NOW == true)
            {
                // showTextCount grows by one each frame and the visible length is a third of it,
                // so a 30-character line is complete at count 90 and input is read from count 91.
                if (showTextCount <= setWindowText.Length * 3)
                {
                    textPrologueWindow.text = setWindowText.Substring(0, showTextCount / 3);
                    showTextCount += 1;
                }
                else
                {
                    // 左押したらステップ進める
                    var phase = GodTouch.GetPhase();
                    if (phase == GodPhase.Ended)
					{
                        // showTextNo counts the lines already replaced, so values 0 and 1 pick the
                        // two follow-up lines.
                        if (showTextNo < 2)
                        {
                            string[] setPrologueText = {
                                "そんな彼が突然、週末にこっちに遊びにくるらしい。\n久々すぎてなんだか変に緊張しちゃう。",
                                "約束の日は5日後で待ち合わせ場所は校門前\nまだ日にちはあるけどそれまでどう過ごそうかな？"
                            };
                            setWindowText = setPrologueText[showTextNo];
                            textPrologueWindow.text = string.Empty;
                            showTextCount=0;
                            showTextNo += 1;
                        }
                        else
                        {
                            // チャットアニメーション開始
                            changeAnimeCanvas.SetActive(true);
                        }

                    }
                }

            }
        }

        public void startPrologue()
        {
            ANIME_NOW = true;
        }

        public void startAdventure()
        {
            mainCanvas.SetActive(true);
            prologueCanvas.SetActive(false);
        }

    }
}
