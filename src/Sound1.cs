/// <summary>
/// Plays a hit clip and then an enemy clip through one AudioSource unless muted. The "music"
/// PlayerPrefs key holds the mute state, 1 meaning muted: Start reads it and the "soundstop" button
/// toggles it.
/// </summary>
[System.Serializable]
public class Sound1 : UnityEngine.MonoBehaviour {
    
    public UnityEngine.AudioClip enemysound;
    
    public UnityEngine.AudioClip hitsound;
    
    public bool stopsound;
    
    public Sound1() {
        this.stopsound = false;
    }
    
    public virtual void Start() {
        int musicvalue = UnityEngine.PlayerPrefs.GetInt("music");
        if (musicvalue == 1) {
            this.stopsound = true;
        }
        else {
            this.stopsound = false;
        }
    }
    
    public virtual void Update() {
        if (UnityEngine.Input.GetButtonDown("soundstop")) {
            if (!this.stopsound) {
                this.stopsound = true;
                UnityEngine.PlayerPrefs.SetInt("music", 1);
            }
            else {
                this.stopsound = false;
                UnityEngine.PlayerPrefs.SetInt("music", 0);
            }
        }
    }
    
    /// <summary>
    /// Only delays when started with StartCoroutine. WaitForSeconds counts scaled time, so the hit
    /// clip plays for about 0.15 s before the enemy clip replaces it, and while Time.timeScale is 0
    /// the switch waits.
    /// </summary>
    public virtual System.Collections.IEnumerator Esound(bool eplay) {
        if (!this.stopsound) {
            this.audio.clip = this.hitsound;
            this.audio.Play();
            yield return new UnityEngine.WaitForSeconds(0.15f);
            this.audio.clip = this.enemysound;
            this.audio.Play();
        }
    }
    
    public virtual void Main() {
    }
}
