/*
 * Holds shared constants: dialog open/close and scene fade times in seconds, a fixed Android
 * platform value, and the user, param and asset folders under NSSystem.CachesDirectoryPath, each
 * ending in a slash.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CommonDefine
{
	public enum Platform
	{
		IOS,
		Android
	}

	public const float DDialogOpenCloseTime = 0.2f;

	public const float DSceneFadeTime = 0.5f;

	public const CommonDefine.Platform OS = CommonDefine.Platform.Android;

	// ゲームフォルダのパス
	public static string SaveDataDirectoryPath { get { return NSSystem.CachesDirectoryPath + "/user/"; } }
	public static string ParameterDirectoryPath { get { return NSSystem.CachesDirectoryPath + "/param/"; } }
	public static string AssetDirectoryPath { get { return NSSystem.CachesDirectoryPath + "/asset/"; } }
}
