/*
 * Single-button dialog. Open loads the Common/UIDialog_Yes prefab from Resources, instantiates it
 * and runs the base Init. SetGrayBg returns the dialog for chaining, and OnDestroy drops both Yes
 * callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDialog_Yes : UIDialog {
	//============================== Public Methods ==============================
	public static UIDialog_Yes Open( string titleText, string msgText ) {
		var prefab	= Resources.Load<GameObject>( "Common/UIDialog_Yes" ) ;
		var obj		= GameObject.Instantiate( prefab ) ;
		var dialog	= obj.GetComponent<UIDialog_Yes>() ;
		dialog.Init( titleText, msgText ) ;
		return dialog ;
	}

	//============================== Private & Protected Methods ==============================
	public UIDialog_Yes SetGrayBg( bool isEnable )
	{
		_bgGray.SetActive( isEnable ) ;
		return this ;
	}

	protected override void OnDestroy()
	{
		OnYesCallBack = null ;
		OnYesCloseCallBack = null ;
	}
}
