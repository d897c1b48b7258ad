/*
 * System folders used by CommonDefine: the application's cache folder.
 */
using UnityEngine;

static public class NSSystem
{
	static public string CachesDirectoryPath { get { return Application.temporaryCachePath; } }
}
