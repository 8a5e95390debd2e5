/*
 * Plays the player's run, idle, throw and win animations and starts a throw from the fire buttons.
 * A throw runs DidPunch, which keeps busy true for punchTime seconds so another throw cannot
 * begin, then plays the throw sound unless muted. PlayerWin switches the player to the win
 * animation and removes movement.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CSAnimationController : MonoBehaviour
{
    public int punchSpeed = 1;
    public float punchHitTime = 0.1f;
    public float punchTime = 0.2f;
    public Vector3 punchPosition = new Vector3(0,0,0);
    public bool win;
    private HanbergerScript HweaponNumberInfo;
    private boomScript BoomNumberInfo;
	private bool busy = false;
    public AudioClip throwsound;
    public bool stopsound = false;
    public void Awake()
    {
        HweaponNumberInfo = (HanbergerScript)FindObjectOfType(typeof(HanbergerScript));
        BoomNumberInfo = (boomScript)FindObjectOfType(typeof(boomScript));
    }
     public void Start()
	{
		int musicvalue = PlayerPrefs.GetInt("music");
        if (musicvalue == 1)
            stopsound = true;
        else
            stopsound = false;
		/*** Animation Info ***/
		animation.wrapMode = WrapMode.Loop;
		animation["Throw"].wrapMode = WrapMode.Once;
		animation["DeadForback"].wrapMode = WrapMode.Once;
		// Throw on layer 1 plays over the looping run and idle animations on layer 0.
		animation["Throw"].layer = 1;
		animation["DeadForback"].layer = 2;
		animation.Stop();
		animation["Idle"].speed = 0.08f;
	}
	  // Update is called once per frame
	   public void Update(){
	   var winr = true;
	   if(Input.GetButtonDown("soundstop")){
		if(stopsound == false){
		  stopsound = true;
		  PlayerPrefs.SetInt("music",1);
		  }else{
		   stopsound = false;
		   PlayerPrefs.SetInt("music",0);
		   }
		}
	   if(win == winr){
	   		animation.Play("Win");
	   		Destroy(GetComponent(typeof(CSMovementController)));
	   	}else{
     	animation["Throw"].speed = 1.8f;
	    // Fire1 always throws, while Fire2 and Fire3 need at least one weapon of their kind. busy
	    // is set by the first match, so pressing several buttons in one frame starts only one
	    // throw.
	    if ( busy == false && Input.GetButtonDown ("Fire1")){
         SendMessage("DidPunch");	
         busy = true;
		}
		if ( busy == false && Input.GetButtonDown ("Fire2")&& BoomNumberInfo.BweaponNumber>0){
         SendMessage("DidPunch");	
         busy = true;
		}
		if ( busy == false && Input.GetButtonDown ("Fire3")&& HweaponNumberInfo.HweaponNumber>0){
         SendMessage("DidPunch");	
         busy = true;
		}
		// Axis values within 0.2 of zero count as standing still.
		if (Mathf.Abs(Input.GetAxis("Vertical")) > 0.2f || Mathf.Abs(Input.GetAxis("Horizontal")) > 0.2f){animation.CrossFade("Run");}
			else { animation.CrossFade("Idle");	}
	}
	}
	
	 public IEnumerator DidPunch () {
		animation.Play("Throw");
		yield return new WaitForSeconds(punchTime);
		busy = false;
		if(stopsound == false && throwsound)
		audio.PlayOneShot(throwsound);
	}
	
	
	public void PlayerWin(bool playerwin){
		win = true;
		
		}
		
    public void Main() 
    {
        
	}
}
