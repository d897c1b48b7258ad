/*
 * Times an interval against Time.realtimeSinceStartup measured from the last Set, instead of
 * adding up frame deltas as Timer does. This means Time.timeScale does not slow it down.
 */
using UnityEngine;


//ポーズのかからないタイマー
//その分、精度は劣る

//誤差はTimerと比較して＋0.01~0.02秒程度
//Timerの更新頻度をフレーム間隔に依存させないバージョンです
public class CoroutineTimer : Timer
{
    protected float _realtimeStart;

    public CoroutineTimer() : base() { }

    public void StartFrame() { this.Set(0.01f); }//0.01秒スパンで更新する
    public void StartShortFrame() { this.Set(0.005f); }//0.005秒スパンで更新する

    //フレーム単位で更新処理を行う
    //短い間隔で呼び出す必要がある
    //（精度を上げるため、出来るだけ短い間隔で更新）
    public bool FrameStop()
    {
        return this.TimeUpdate();
    }

    public override void Set(float time)
    {
        base.Set(time);
        this._realtimeStart = Time.realtimeSinceStartup;//更新開始前に　リアルタイムの起動後からの時刻を入れておく
    }

    public override bool TimeUpdate()
    {
        if (this.isRunning && !this.isWaiting)
        {
            // Elapsed time is recomputed from the start on each call: a Set at 10.000 and a check
            // at 10.012 gives 0.012, which reaches a 0.01 interval. A Wait pause does not move the
            // start, so time passed while waiting still counts.
            _totalDeltaTime = Time.realtimeSinceStartup - _realtimeStart;//リアルタイムの起動後からの時刻-更新開始前で、前回起動時から現在までの時間差を求める
            if (this._interval <= this._totalDeltaTime)
            {
                this.isRunning = false;
                return true;
            }
        }
        return false;
    }
}
