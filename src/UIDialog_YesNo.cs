/*
 * Two-button dialog built on the same open and close flow as the Yes dialog. Open loads the
 * Common/UIDialog_YesNo prefab. The setters return the dialog, so calls chain, for example
 * Open(title, msg).SetTextYesNo("OK", "Cancel").SetGrayBg(true). A No click mirrors a Yes click,
 * with its own pair of callbacks. OnDestroy clears all four callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIDialog_YesNo : UIDialog {

		[SerializeField] Text		_lblNo;
		[SerializeField] Text		_lblCheckMessage;
		[SerializeField] Image		_spNo ;
		[SerializeField] Button		_noLinkNoButton ;
		[SerializeField] Button		_noButton ;

		/// <summary>
		/// NoボタンのCallBack
		/// </summary>
		public Action OnNoCallBack { private get; set; }

		/// <summary>
		/// NoボタンのCallBack
		/// </summary>
		public Action OnNoCloseCallBack { private get; set; }

		/// <summary>
		/// ダイアログを開く処理（Yes/Noのダイアログ）
		/// </summary>
		/// <returns>The open.</returns>
		public static UIDialog_YesNo Open( string titleText, string msgText ) {
			GameObject prefab = Resources.Load<GameObject>("Common/UIDialog_YesNo");
			GameObject go = GameObject.Instantiate( prefab ) ;
			var dialog = go.GetComponent<UIDialog_YesNo>() ;
			dialog.Init( titleText, msgText );
			return dialog;
		}

		/// <param name="isEnable">If set to <c>true</c> 使用する.</param>
		/// <param name="isCheck">If set to <c>true</c> 初期値 チェック済み.</param>
		public UIDialog_YesNo SetCheckBox( bool isEnable, bool isCheck = false ) {
			if( isCheck ) {
				OnCheck();
			}
			return this;
		}

		/// <summary>
		/// チェックした時に表示するメッセージを入れる.
		/// </summary>
		public UIDialog_YesNo SetCheckMessage( string msg ) {
			if( _lblCheckMessage != null ){
				_lblCheckMessage.text = msg;
			}
			return this;
		}

		public  UIDialog_YesNo SetTextYesNo( string yesText,string noText )
		{
			base.SetTextYes( yesText ) ;
			// A non-empty No text shows the label and hides the sprite; null or empty does the
			// reverse. This matches SetTextYes.
			if( string.IsNullOrEmpty( noText ) == false ) {
				// ラベル指定ならラベル表示
				if( _lblNo != null ) {
					_lblNo.gameObject.SetActive( true ) ;
					_lblNo.text = noText ;
				}
				if( _spNo != null ) {
					_spNo.gameObject.SetActive( false ) ;
				}
			} else {
				// ラベル指定なしならid指定スプライトにフォールバック
				if( _lblNo != null ) {
					_lblNo.gameObject.SetActive( false ) ;
				}
				if( _spNo != null ) {
					_spNo.gameObject.SetActive( true ) ;
				}
			}
			return this ;
		}

		public  UIDialog_YesNo SetTextStyleYesNo( FontStyle yesStyle,FontStyle noStyle )
		{
			SetTextStyleYes( yesStyle ) ;
			_lblNo.fontStyle = noStyle ;

			return this ;
		}

		public  UIDialog_YesNo	RemoveAndroidBackKeyLink()
		{
			// Swaps which No button is shown, touching only the buttons that are assigned.
			if ( _noLinkNoButton != null ) {
				_noLinkNoButton.gameObject.SetActive( true ) ;
			}
			if ( _noButton != null ) {
				_noButton.gameObject.SetActive( false ) ;
			}
			return this ;
		}

		public UIDialog_YesNo SetGrayBg( bool isEnable )
		{
			_bgGray.SetActive( isEnable ) ;
			return this ;
		}

		protected override void OnDestroy()
		{
			OnYesCallBack = null ;
			OnYesCloseCallBack = null ;
			OnNoCallBack = null ;
			OnNoCloseCallBack = null ;
		}

		/// <summary>
		/// NOボタン押されたときの処理.
		/// </summary>
		public void OnClickNo() {
			// Cleared before closing so a repeated click cannot run it twice. OnNoCloseCallBack
			// runs after the closing animation, before destruction.
			if ( OnNoCallBack != null) {
				OnNoCallBack();
				OnNoCallBack = null ;
			}
			Close( OnNoCloseCallBack );			
		}

		/// <summary>
		/// チェック押されたとき.
		/// </summary>
		public void OnCheck() {
		}
}
