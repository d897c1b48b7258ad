/*
 * Drives one dialog window. Awake moves its canvases onto the ForeGround sorting layer, and Init
 * fills the title and message, wrapped in the default colour. PlayWindow scales the window open or
 * shut, one frame at a time, in a coroutine. SetButtonEnable locks and unlocks a button list that
 * is either set in the inspector or gathered from the base canvas during Init. Init relies on
 * _baseCanvas, which Awake fills from this object or its children when the inspector leaves it
 * empty.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIDialogView : MonoBehaviour
{
	#region Parameters

	/// <summary>ダイアログタイトル</summary>
	[SerializeField]
	protected Image _spTitle = null;

	[SerializeField]
	protected Text _lblTitle = null;

	[SerializeField]
	protected Text _lblText = null;

	/// <summary>
	/// 前面に表示しない時のみON
	/// </summary>
	[SerializeField]
	protected bool _isNoForeGround = false;

	/// <summary>ラベルの標準色</summary>
	[SerializeField]
	[Tooltip("ラベルの標準色")]
	public string DefaultColorCode = "000000";

	/// <summary>開閉時に操作させたくないボタンリスト</summary>
	[SerializeField]
	[Tooltip("開閉時に操作させたくないボタンリスト")]
	protected Button[] _btnList = null;

	/// <summary>EntryPointの子のCanvas</summary>
	[SerializeField]
	protected Canvas _baseCanvas = null;
	[SerializeField]
	protected Canvas[] _childCnavas = null;

	/// <summary>このダイアログウインドウのレイヤー名</summary>
	private readonly string LayerName = "ForeGround";

	/// <summary>アクションオブジェクト</summary>
	private CAction.Action _action = null;
	private Coroutine _coroutineRunning = null;
	#endregion

	#region Functions
	/// <summary>
	/// 初期設定
	/// </summary>
	public void Init(string titleText, string msgText)
	{
		if (_baseCanvas != null)
		{
			// The camera is reassigned on every Init, so the canvas follows whichever camera is
			// Camera.main at that moment.
			_baseCanvas.worldCamera = Camera.main;
		}

		if (_btnList == null || _btnList.Length == 0)
		{
			//指定がないならベースにあるボタン全て
			ChangeButtonList(_baseCanvas.gameObject);
		}

		//タイトルの設定
		SetTitle(titleText);

		if (string.IsNullOrEmpty(msgText))
		{
			return;
		}
		//コンテンツラベルの設定
		if (_lblText != null)
		{
			// With DefaultColorCode "000000" and message "Hello", the label gets
			// "<color=#000000>Hello</color>". An empty or null message returns earlier, leaving
			// the label's previous text.
			_lblText.text = string.Format("<color=#{0}>{1}</color>", DefaultColorCode, msgText);
		}
	}

	/// <summary>
	/// コンテンツラベルの設定
	/// </summary>
	public void DebugMaxLine()
	{
		_lblText.rectTransform.sizeDelta = new Vector2(600, 300);
		_lblText.fontSize = 20;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		if (_isNoForeGround == false)
		{
			//setup on ForeGround
			//前面のレイヤーに配置したい場合はここで子との値を上書きする
			for (int i = 0; i < _childCnavas.Length; i++)
			{
				_childCnavas[i].sortingLayerName = this.LayerName;
				_childCnavas[i].worldCamera = Camera.main;
			}
			if (_baseCanvas != null)
			{
				_baseCanvas.sortingLayerName = LayerName;
			}
			else
			{
				// The fallback looks for a Canvas on this object first, then on its children, and
				// it only sets the layer if one is found.
				_baseCanvas = GetComponent<Canvas>();
				if (_baseCanvas == null)
				{
					_baseCanvas = GetComponentInChildren<Canvas>();
				}
				if (_baseCanvas != null)
				{
					_baseCanvas.sortingLayerName = LayerName;
				}
			}
		}
	}

	/// <summary>
	/// 終了処理
	/// </summary>
	private void OnDestroy()
	{
		ResetChildCanvas();
	}

	/// <summary>
	/// タイトルを変更する
	/// </summary>
	public void SetTitle(string titleText)
	{
		//タイトルの設定
		if (_lblTitle != null)
		{
			// A title that already contains a "<color" tag is used as is, so callers can override
			// the default colour. Any other title is wrapped in DefaultColorCode.
			if (titleText.IndexOf("<color") == -1)
			{
				_lblTitle.text = string.Format("<color=#{0}>{1}</color>", DefaultColorCode, titleText);
			}
			else
			{
				_lblTitle.text = titleText;
			}
			_lblTitle.gameObject.SetActive(true);
		}
		if (_spTitle != null)
		{
			// The text title and the image title are exclusive: setting text always hides the
			// image.
			_spTitle.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 配下のキャンパスを設定する
	/// </summary>
	public void SetChildCanvas()
	{
		// ##### コンポーネントの設定 #####
		if (_baseCanvas == null)
		{
			return;
		}
		// In Unity, GetComponentsInChildren includes the base canvas itself, so it is also
		// re-layered below.
		_childCnavas = _baseCanvas.GetComponentsInChildren<Canvas>();
		if (_isNoForeGround == false)
		{
			//前面のレイヤーに配置したい場合はここで子との値を上書きする
			for (int i = 0; i < _childCnavas.Length; i++)
			{
				_childCnavas[i].sortingLayerName = this.LayerName;
				_childCnavas[i].worldCamera = Camera.main;
			}
		}
	}

	/// <summary>
	/// 子のキャンパスを初期に戻す
	/// </summary>
	public void ResetChildCanvas()
	{
		if (_childCnavas != null && _childCnavas.Length > 0)
		{
			// This only drops the reference; the canvases keep whatever sorting layer and camera
			// were assigned.
			_childCnavas = null;
		}
	}

	/// <summary>
	/// ウインドウの開閉の制御
	/// </summary>
	public void PlayWindow(bool isAppear, Action didEnd = null)
	{
		if (isAppear)
		{
			//ゼロにしておくとScale関数がエラーを吐くので0.01にしておく
			gameObject.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		}
		// Only one open or close animation runs at a time. A stopped animation never reaches its
		// didEnd callback, so only the latest caller's callback fires.
		if (_coroutineRunning != null)
		{
			StopCoroutine(_coroutineRunning);
		}
		_coroutineRunning = StartCoroutine(ProcAppearWindow(isAppear, didEnd));

	}
	/// <summary>アニメーション処理</summary>
	IEnumerator ProcAppearWindow(bool isAppear, Action didEnd)
	{
		//開閉用処理の追加
		if (isAppear)
		{
			_action = CAction.Scale.Create(this.gameObject, 0.2f, Vector3.zero, new Vector3(1, 1, 1), Easing.CubicOut);
		}
		else
		{
			_action = CAction.Scale.Create(this.gameObject, 0.2f, new Vector3(1, 1, 1), Vector3.zero, Easing.CubicIn);
		}

		do
		{
			yield return null;
		}
		while (_action.Apply(Time.deltaTime) < 0.0f);
		_action = null;
		_coroutineRunning = null;
		if (didEnd != null)
		{
			didEnd();
		}
	}

	/// <summary>
	/// ボタンのクリック可能 / 不可を設定する
	/// </summary>
	public void SetButtonEnable(bool isEnable)
	{
		for (int i = 0; i < _btnList.Length; i++)
		{
			if (_btnList[i] == null)
			{
				continue;
			}
			_btnList[i].interactable = isEnable;
		}
	}

	/// <summary>
	/// ボタンリストを変更する
	/// </summary>
	public void ChangeButtonList(Button[] button)
	{
		this._btnList = button;
	}

	/// <summary>
	/// ボタンリストを変更する
	/// </summary>
	public void ChangeButtonList(GameObject child)
	{
		this._btnList = child.GetComponentsInChildren<Button>();
		if (this._btnList == null)
		{
			this._btnList = new Button[0];
		}
		for (int i = 0; i < _btnList.Length; i++)
		{
			Button button = _btnList[i];
			ColorBlock colorBlock = button.colors;
			// A white disabled tint means buttons locked by SetButtonEnable keep the look they
			// have when enabled.
			colorBlock.disabledColor = Color.white;
			button.colors = colorBlock;
		}
	}

	#endregion
}
