/*
 * Counts down an interval that the caller advances every frame by calling TimeUpdate, which adds
 * Time.deltaTime. Set starts the count. The call that reaches the interval returns true once and
 * stops the timer, and later calls return false until Set or ReStart. Wait pauses the count
 * without clearing it.
 */
using UnityEngine;

public class Timer
{
    protected float _interval;//待ち時間
    protected float _totalDeltaTime;//更新から現在までの時間

    public Timer()
    {
        this._interval = 0;
        this._totalDeltaTime = 0;
        this.isRunning = false;
        this.isWaiting = false;
    }

    public Timer(float time) { this.Set(time); }

    //　上限時間
    public float Interval { get { return this._interval; } }

    //　タイマー動作開始から現在までの時間
    public float NowDeltaTime { get { return this._totalDeltaTime; } }

    //　タイマーの状態
    public bool isRunning { get; protected set; }
    public bool isWaiting { get; protected set; }
    /// <summary>
    /// Does not depend on isRunning: after Reset, 0 &gt;= 0 gives true.
    /// </summary>
    public bool isExpire { get { return this._totalDeltaTime >= this._interval; } }


    public virtual void Set(float time)
    {
        this._interval = time;
        this._totalDeltaTime = 0;
        // An interval of 0 never runs, so TimeUpdate always returns false for it.
        this.isRunning = (this._interval == 0) ? false : true;
    }

    //時間を強制的に指定
    public void SetForce(float time)
    {
        // Keeps the elapsed time: with 1.5 seconds elapsed, SetForce(1) makes the next running
        // update return true.
        this._interval = time;
        this.isRunning = (this._interval == 0) ? false : true;
    }

    public bool ReStart()
    {
        // With no interval set there is nothing to restart, and false is returned.
        if (this._interval != 0)
        {
            this.Set(_interval);
            return true;
        }
        return false;
    }

    public void Reset()
    {
        this._interval = 0;
        this._totalDeltaTime = 0;
        this.isRunning = false;
    }

    public void Wait(bool on)
    {
        this.isWaiting = on;
    }

    //フレーム単位で更新処理を行う
    //短い間隔で呼び出す必要がある
    //（精度を上げるため、出来るだけ短い間隔で更新）
    public virtual bool TimeUpdate()
    {
        if (this.isRunning && !this.isWaiting)
        {
            _totalDeltaTime += Time.deltaTime;
            if (this._interval <= this._totalDeltaTime)
            {
                this.isRunning = false;
                return true;
            }
        }
        return false;
    }



    //フレーム単位で更新処理を行う
    //倍率を変えられるタイプ
    public virtual bool TimeUpdate(float magnification)
    {
        if (this.isRunning && !this.isWaiting)
        {
            // Scales each frame's step: a 0.016 second frame at magnification 2 adds 0.032.
            _totalDeltaTime += Time.deltaTime * magnification;
            if (this._interval <= this._totalDeltaTime)
            {
                this.isRunning = false;
                return true;
            }
        }
        return false;
    }
}
