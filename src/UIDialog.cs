/*
 * Base for modal dialogs that drive a UIDialogView. Init sets the texts and keeps the buttons off
 * while the opening animation plays; its completion callback turns them on. A Yes click runs
 * OnYesCallBack, then Close disables the buttons and plays the closing animation. After that it
 * runs the close callback and destroys the GameObject. CloseNoDestroy does the same but keeps the
 * object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro ;

public abstract class UIDialog : MonoBehaviour {

		[SerializeField] protected UIDialogView _view ;
		[SerializeField] protected Text _lblYes ;
		[SerializeField] protected Image _spYes ;
		[SerializeField] protected GameObject	_bgGray ;

		protected abstract void OnDestroy() ;

		/// <summary>
		/// YesボタンのCallBack
		/// </summary>
		public Action OnYesCallBack { private get ; set ; }

		/// <summary>
		/// YesボタンのCallBack
		/// </summary>
		public Action OnYesCloseCallBack { private get ; set ; }

		public virtual void Init( string titleText, string msgText ) {
			_view.Init( titleText, msgText );
			SetEnabled( false );
			_view.PlayWindow( true, () => {
				_view.SetButtonEnable( true );
			} ) ;
		}

	public void DebugMaxLine()
	{
			_view.DebugMaxLine() ;
	}

	public void SetEnabled( bool isEnable )
	{
		if( _view != null ) {
			_view.SetButtonEnable( isEnable );
		}
	}

		public void SetTextYes( string yesText )
		{
			if( string.IsNullOrEmpty( yesText ) == false ) {
				// ラベル指定ならラベル表示
				if( _lblYes != null ) {
			_lblYes.gameObject.SetActive( true );
					_lblYes.text = yesText ;
				}
				if( _spYes != null ) {
			_spYes.gameObject.SetActive( false );
				}
			} else {
				// ラベル指定なしならid指定スプライトにフォールバック
				if( _lblYes != null ) {
			_lblYes.gameObject.SetActive( false );
				}
				if( _spYes != null ) {
			_spYes.gameObject.SetActive( true );
				}
			}
		}

		public void SetTextStyleYes( FontStyle yesStyle )
		{
			if( _lblYes != null ) {
				_lblYes.fontStyle = yesStyle ;
			}
		}

		/// <summary>
		/// YESボタン押されたときの処理.
		/// </summary>
		public void OnClickYes()
		{
			// The callback is cleared after running, so a second click during the closing
			// animation cannot run it again.
			if( OnYesCallBack != null ) {
				OnYesCallBack() ;
				OnYesCallBack = null ;
			}

			// OnYesCloseCallBack runs only after the closing animation ends, just before the
			// object is destroyed.
			Close( OnYesCloseCallBack ) ;
		}

		public virtual void Close( Action didEnd = null )
		{
			CloseNoDestroy( () => {
				if( didEnd != null ) {
					didEnd() ;
				}
				Destroy( this.gameObject ) ;
			} ) ;
		}

		public void CloseNoDestroy( Action didEnd = null )
		{
			// Buttons are turned off first so no clicks land while the window closes.
			_view.SetButtonEnable( false );
			_view.PlayWindow( false, () => {
				if( didEnd != null ) {
					didEnd() ;
				}
			} ) ;
		}
	}
