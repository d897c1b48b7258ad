/*
 * Keeps one music-playing object alive across scenes. Awake makes the first instance Instance and
 * marks it to survive scene loads. In Start, while keymusic is "0", any later copy destroys
 * itself. When keymusic holds any other value, such as the "1" that ResultController's SceneChange
 * writes, the controller stops its AudioSource and resets the key to "0".
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    private AudioSource audioSource;

    public static SoundController Instance { get; private set; }

    // 永続化
    public bool DontDestroyEnabled = true;

    void Awake()
    {
        if (SoundController.Instance == null)
        {
            SoundController.Instance = this;
            DontDestroyOnLoad(SoundController.Instance);
        }
    }

    // Use this for initialization
    void Start()
    {
        string resKey = PlayerPrefs.GetString("keymusic", "0");

        if (DontDestroyEnabled)
        {           
            if (resKey == "0" && SoundController.Instance != this)
            {
                // The kept controller already plays the music, so this duplicate goes.
                Destroy(gameObject);
            }
            else if (resKey == "0")
            {
                DontDestroyOnLoad(this);
            }
            else
            {
                audioSource = gameObject.GetComponent<AudioSource>();
                audioSource.Stop();
                PlayerPrefs.SetString("keymusic", "0");
                PlayerPrefs.Save();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
