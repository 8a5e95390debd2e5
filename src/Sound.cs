/// <summary>
/// Plays a bomb or win clip through the object's own AudioSource unless sound is muted. The mute
/// state mirrors the "music" PlayerPrefs key, 1 meaning muted: Start loads it and each "soundstop"
/// press flips both the field and the key.
/// </summary>
[System.Serializable]
public class Sound : UnityEngine.MonoBehaviour {
    
    public UnityEngine.AudioClip boomsound;
    
    public UnityEngine.AudioClip Wingame;
    
    public bool stopsound;
    
    public Sound() {
        this.stopsound = false;
    }
    
    public virtual void Start() {
        // A missing key reads as 0, so a first run starts with sound on.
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
    
    public virtual void Bsound(bool boom) {
        if (!this.stopsound) {
            // Both clips share one AudioSource, so a new call replaces a clip that is still
            // playing.
            this.audio.clip = this.boomsound;
            this.audio.Play();
        }
    }
    
    public virtual void WinSound(bool wsound) {
        if (!this.stopsound) {
            this.audio.clip = this.Wingame;
            this.audio.Play();
        }
    }
    
    public virtual void Main() {
    }
}
