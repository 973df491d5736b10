using UnityEngine;

public class PlaySoundEvents : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// Routes to the shared SoundManager instance, which must already exist when this runs.
    /// </summary>
    void PlayBubbles()
    {
        SoundManager.Instance.play_Bubbles();
    }
}
