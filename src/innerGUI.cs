/*
 * Draws the HUD with immediate-mode GUI whenever Scorer.lihui is true. Side panels and the score
 * are sized from the screen; lives, a health pie and weapon counts are placed in a virtual layout
 * 1200 units tall. Awake finds each source component once, and every GUI pass reads their current
 * values.
 */
using UnityEngine;

[System.Serializable]
public class innerGUI : MonoBehaviour
{
	public GUISkin guiSkin;
	public float nativeVerticalResolution=1200.0f;

	/// <summary>
	/// Holds playerInfo.health bucketed into 0 to 6, two points per step.
	/// </summary>
	private int Health=6;
	public Texture2D healthImage;
	public Vector2 healthImageOffset=new Vector2(0, 0);

	public Texture2D[] healthPieImages;
	public Vector2 healthPieImageOffset=new Vector2(10, 147);
	/// <summary>
	/// Indexed directly by the life count, so four entries cover lives 0 to 3.
	/// </summary>
	public Texture2D[] lifeImage;
	public Vector2 lifeOffset=new Vector2(10, 147);

	public Texture2D fuelCellsImage;
	public Vector2 fuelCellOffset= new Vector2(0, 0);
	public Vector2 fuelCellCountOffset = new Vector2(12,147);


	public Texture2D fuelCellsImage1;
	public Vector2 fuelCellOffset1= new Vector2(0, 0);
	public Vector2 fuelCellCountOffset1 = new Vector2(12,147);

	public Texture2D fuelCellsImage2;
	public Vector2 fuelCellOffset2 = new Vector2(0, 0);
	public Vector2 fuelCellCountOffset2 = new Vector2(12,147);

	private CSHittedByEnemy playerInfo;
	private HanbergerScript HweaponNumberInfo;
	private boomScript BoomNumberInfo;
	private CSHittedByEnemy LifeNumber;
	private MakeUDeadWithoutBoss Scorer;

	public virtual void Awake()
	{
		Scorer = (MakeUDeadWithoutBoss)GameObject.FindObjectOfType(typeof(MakeUDeadWithoutBoss));
		LifeNumber = (CSHittedByEnemy)GameObject.FindObjectOfType(typeof(CSHittedByEnemy));
		// LifeNumber and playerInfo both come from the same lookup on CSHittedByEnemy.
		playerInfo = (CSHittedByEnemy)GameObject.FindObjectOfType(typeof(CSHittedByEnemy));
		HweaponNumberInfo = (HanbergerScript)GameObject.FindObjectOfType(typeof(HanbergerScript));
		BoomNumberInfo = (boomScript)GameObject.FindObjectOfType(typeof(boomScript));
		if (!playerInfo)
			Debug.Log("No link to player's state manager.");
	}

	public virtual void OnGUI()
	{
		if (!Scorer.lihui) return;
		// These boxes are sized from Screen.width and Screen.height and are drawn before the skin
		// and scaling are set below; the right panel starts at width/1.3, about 77% across.
		GUI.Box(new Rect(0, 0, Screen.width / 4, Screen.height), string.Empty);
		GUI.Box(new Rect(Screen.width / 1.3f, 0, Screen.width / 4, Screen.height), string.Empty);
		GUI.Box(new Rect(Screen.width / 20, Screen.height / 3, Screen.width / 6.7f, Screen.height / 8), "Score");
		GUI.Box(new Rect(Screen.width / 17, Screen.height / 2.7f, Screen.width / 7.6f, 20), string.Empty+Scorer.score);
		// Health above 12 matches no branch and keeps the previous bucket; for example, a health
		// of 7 gives 3.
		if (playerInfo.health == 12)
			Health = 6;
		if (playerInfo.health >= 10 && playerInfo.health < 12)
			Health = 5;
		if (playerInfo.health >= 8 && playerInfo.health < 10)
			Health = 4;
		if (playerInfo.health >= 6 && playerInfo.health < 8)
			Health = 3;
		if (playerInfo.health >= 4 && playerInfo.health < 6)
			Health = 2;
		if (playerInfo.health >= 2 && playerInfo.health < 4)
			Health = 1;
		if (playerInfo.health < 2)
			Health = 0;
		GUI.skin = guiSkin;
		// Scales both axes by Screen.height/1200, so at 1080 pixels tall every later rectangle is
		// drawn at 0.9 size.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.height / (this.nativeVerticalResolution), Screen.height / (this.nativeVerticalResolution), 1));
		int num = Mathf.Clamp(Health, 0, healthPieImages.Length);
		// The index is Health-1, and Health 0 wraps to the last image: with seven pies, Health 3
		// picks index 2 and Health 0 picks 6.
		int index = num - 1;
		if (index < 0)
			index += healthPieImages.Length;
		Texture2D tex2D = healthPieImages[index];
		int lifeNum = LifeNumber.lifeNum;
		// Life counts outside 0 to 3 draw no life image.
		if (lifeNum == 0)
		{
			DrawImageBottomAligned(lifeOffset, lifeImage[0]);
		}
		else
		{
			if (lifeNum == 1)
			{
				DrawImageBottomAligned(lifeOffset, lifeImage[1]);
			}
			else
			{
				if (lifeNum == 2)
				{
					DrawImageBottomAligned(lifeOffset, lifeImage[2]);
				}
				else
				{
					if (lifeNum == 3)
						DrawImageBottomAligned(lifeOffset, lifeImage[3]);
				}
			}
		};
		// The pie is drawn after the health image so that it lands on top.
		DrawImageBottomAligned(healthImageOffset, healthImage);
		DrawImageBottomAligned(healthPieImageOffset, tex2D);
		DrawImageBottomRightAligned(fuelCellOffset, fuelCellsImage);
		DrawLabelBottomRightAligned(fuelCellCountOffset, HweaponNumberInfo.HweaponNumber.ToString());
		DrawImageBottomRightAligned1(fuelCellOffset1, fuelCellsImage1);
		DrawLabelBottomRightAligned1(fuelCellCountOffset1, BoomNumberInfo.BweaponNumber.ToString());
		DrawImageBottomRightAligned2(fuelCellOffset2, fuelCellsImage2);
		// The third counter slot gets an empty label.
		DrawLabelBottomRightAligned2(fuelCellCountOffset2, string.Empty);
	}

	public virtual void DrawImageBottomAligned(Vector2 pos, Texture2D image)
	{
		// y is measured up from the bottom of the 1200-unit layout: a 128-tall image with pos.y
		// 147 gets its top at 925.
		GUI.Label(new Rect(pos.x, this.nativeVerticalResolution - image.height - pos.y, image.width, image.height), image);
	}
	
	public virtual void DrawImageBottomRightAligned(Vector2 pos, Texture2D image)
	{
		// width is the screen width in layout units; at 1920 by 1080 it is about 2133, so pos.x is
		// the gap between the right edge and the image.
		float width = this.nativeVerticalResolution / Screen.height * Screen.width;
		GUI.Label(new Rect(width - pos.x - image.width, this.nativeVerticalResolution - image.height - pos.y, image.width, image.height), image);
	}
	public virtual void DrawLabelBottomRightAligned(Vector2 pos, string text)
	{
		float width = this.nativeVerticalResolution / Screen.height * Screen.width;
		// The top-left corner of the 100 by 100 label sits at pos from the bottom-right corner, so
		// the text runs right and down from there.
		GUI.Label(new Rect(width - pos.x	, this.nativeVerticalResolution - pos.y, 100, 100), text);
	}


	public virtual void DrawImageBottomRightAligned1(Vector2 pos, Texture2D image)
	{
		float width = this.nativeVerticalResolution / Screen.height * Screen.width;
		GUI.Label(new Rect(width - pos.x - image.width, this.nativeVerticalResolution - image.height - pos.y, image.width, image.height), image);
	}
	public virtual void DrawLabelBottomRightAligned1(Vector2 pos, string text)
	{
		float width = this.nativeVerticalResolution / Screen.height * Screen.width;
		GUI.Label(new Rect(width - pos.x	, this.nativeVerticalResolution - pos.y, 100, 100), text);
	}



	public virtual void DrawImageBottomRightAligned2(Vector2 pos, Texture2D image)
	{
		float width = this.nativeVerticalResolution / Screen.height * Screen.width;
		GUI.Label(new Rect(width - pos.x - image.width, this.nativeVerticalResolution - image.height - pos.y, image.width, image.height), image);
	}
	public virtual void DrawLabelBottomRightAligned2(Vector2 pos, string text)
	{
		float width = this.nativeVerticalResolution / Screen.height * Screen.width;
		GUI.Label(new Rect(width -pos.x	, this.nativeVerticalResolution - pos.y, 100, 100), text);
	}

	public virtual void Main()
	{
	}
}
