/*
 * Division menu that lays out a full-screen background, three division buttons and a back button
 * in proportion to the screen, and hides the lock overlays for unlocked divisions. A new touch on
 * an open division saves its letter under the division key in PlayerPrefs and loads the garage
 * scene. The back button loads mainMenu.
 */
using UnityEngine;

public class selectDivisionScript : MonoBehaviour {

	public GUITexture buttonDivisionA;
	public GUITexture buttonDivisionB;
	public GUITexture buttonDivisionC;
	public GUITexture buttonPrev;

	public GUITexture mainTexture;

	public GUITexture lockedDivA;
	public GUITexture lockedDivB;

	public int islockedDivA;
	public int islockedDivB;

	public GameObject loadingEffect;

	// Use this for initialization
	void Start () {

		Vector3 pos = mainTexture.transform.position;

		// GUITexture z sets drawing order, so the background at -8 sits behind the lock overlays
		// placed at z 3 below.
		pos.z = -8f;

		mainTexture.transform.position = pos;
		mainTexture.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);

		// On 1920 wide, A starts near x 286.6 and C near -914.3, so A is the rightmost button and
		// C the leftmost.
		buttonDivisionA.pixelInset = new Rect(Screen.width/6.7f,-Screen.height/2.7f,Screen.width/3.1f,Screen.height/1.7f);
		buttonDivisionB.pixelInset = new Rect(-Screen.width/6,-Screen.height/2.7f,Screen.width/3.1f,Screen.height/1.7f);
		buttonDivisionC.pixelInset = new Rect(-Screen.width/2.1f,-Screen.height/2.7f, Screen.width/3.1f, Screen.height/1.7f);
		buttonPrev.pixelInset = new Rect(-Screen.width/2.05f,-Screen.height/2.05f,Screen.width/5,Screen.height/10);

		pos.z = 3f;
		
		lockedDivB.transform.position = pos;
		lockedDivB.pixelInset = new Rect(-Screen.width/7,-Screen.height/2.7f,Screen.width/3.5f,Screen.height/12);

		lockedDivA.transform.position = pos;
		lockedDivA.pixelInset = new Rect(Screen.width/5.8f,-Screen.height/2.7f,Screen.width/3.5f,Screen.height/12);

		// Division A counts as open only when the key islockedDivA exists and reads 0.
		if(PlayerPrefs.HasKey("islockedDivA") && PlayerPrefs.GetInt("islockedDivA") == 0)
		{
			lockedDivA.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.HasKey("islockedDivB") && PlayerPrefs.GetInt("islockedDivB") == 0)
		{
			lockedDivB.gameObject.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {

		// Only touches in their Began phase act, so holding a finger on a button fires once.
		for(int i=0; i<Input.touchCount;i++)
		{
			//A
			if(Input.touches[i].phase == TouchPhase.Began && buttonDivisionA.HitTest(Input.touches[i].position) &&
			   PlayerPrefs.HasKey("islockedDivA") && PlayerPrefs.GetInt("islockedDivA") == 0)
			{
				PlayerPrefs.SetString("division","a");
				loadingEffect.SetActive(true);
				Application.LoadLevel("garage");
			}

			//B
			if(Input.touches[i].phase == TouchPhase.Began && buttonDivisionB.HitTest(Input.touches[i].position) &&
			   PlayerPrefs.HasKey("islockedDivB") && PlayerPrefs.GetInt("islockedDivB") == 0)
			{
				PlayerPrefs.SetString("division","b");
				loadingEffect.SetActive(true);
				Application.LoadLevel("garage");
			}
			
			//C
			if(Input.touches[i].phase == TouchPhase.Began && buttonDivisionC.HitTest(Input.touches[i].position))
			{
				PlayerPrefs.SetString("division","c");
				loadingEffect.SetActive(true);
				Application.LoadLevel("garage");
			}
			
			//Previous
			if(Input.touches[i].phase == TouchPhase.Began && buttonPrev.HitTest(Input.touches[i].position))
			{
				loadingEffect.SetActive(true);
				Application.LoadLevel("mainMenu");
			}
			
			
		}
	
	}
}
