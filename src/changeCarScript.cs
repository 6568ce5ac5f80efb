/*
 * Runs the garage screen: it shows one car model at a time, lets the player cycle through the
 * cars, buy locked ones with saved money and move on to choosing a track. Money and lock state
 * persist in PlayerPrefs under "playerMoney" and one int per car, keyed by the car's index string,
 * where 0 means unlocked. OnGUI draws its buttons in a 480x320 layout scaled to the screen, and
 * the buy and not-enough popups are tracked by isBuyMessage and isNotEnough. Update shows or hides
 * the lock text and the price from carLocked and those popup flags.
 */
using UnityEngine;

public class changeCarScript : MonoBehaviour {

	public GameObject[] cars;
	public int[] carPrices;
	public int[] carLocked;
	public GameObject currentVhicle;
	public GUIStyle buttonLeft;
	public GUIStyle buttonRight;
	public GUIStyle buttonPrev;
	public GUIStyle buttonNext;
	public GUIStyle buttonBuy;
	public GUIStyle buttonYes;
	public GUIStyle buttonNo;
	public GUIStyle buttonOK;
	public GUITexture mainTexture;
	public GUITexture buyItTexture;
	public GUITexture notEnoughTexture;
	public GUIText lockedText;
	public GUIText carPrice;
	public Vector2 touchCoord;
	public int carIndex;
	public bool isTouched;

	public string lockedCars;
	public bool isLocked;
	public int playerMoney;
	public GUIText playerMoneyText;
	public GameObject neededMoneyText;
	public string division;
	public GameObject circle;
	public bool isBuyMessage;
	public bool isNotEnough;

	void Start () {

		playerMoneyText.pixelOffset=new Vector2(Screen.width/2.9f,Screen.height/2.03f);
		playerMoneyText.fontSize=Screen.height/15;

		// Creates the money key on first run, so GetInt always reads a stored value.
		if(!PlayerPrefs.HasKey("playerMoney")){
			PlayerPrefs.SetInt("playerMoney",0);
		}
		playerMoney=PlayerPrefs.GetInt("playerMoney");
		playerMoneyText.text=playerMoney.ToString()+"$";

		// Starts at 1, so car 0 keeps its inspector lock value; every other car is locked unless
		// its saved key holds exactly 0, and a missing key also means locked.
		for(int i=1;i<carLocked.Length;i++){
			if(PlayerPrefs.HasKey(i.ToString())){
				if(PlayerPrefs.GetInt(i.ToString())==0){
					carLocked[i]=0;
				}
				else{
					carLocked[i]=1;
				}
			}else{
				carLocked[i]=1;
			}
		}

		lockedText.pixelOffset=new Vector2(0,0);
		lockedText.fontSize=Screen.height/3;
		carPrice.pixelOffset=new Vector2(-Screen.width/6,-Screen.height/20);
		carPrice.fontSize=Screen.height/8;

		Vector3 newPosMainTexture=mainTexture.transform.position;
		newPosMainTexture.z=-8;
		mainTexture.transform.position=newPosMainTexture;


		mainTexture.pixelInset=new Rect(-Screen.width/2, Screen.height/2-Screen.height/10, Screen.width, Screen.height/10);

		buyItTexture.pixelInset=new Rect(-Screen.width/4, -Screen.height/4, Screen.width/2, Screen.height/2);
		notEnoughTexture.pixelInset=new Rect(-Screen.width/4, -Screen.height/4, Screen.width/2, Screen.height/2);
		
		// The first car shown is always index 0, whatever was chosen before.
		currentVhicle=Instantiate(cars[0], transform.position, transform.rotation) as GameObject;
		setCarParameters();
	}

	void Update () {
		if(carLocked[carIndex]==0){
			lockedText.gameObject.SetActive(false);
			carPrice.gameObject.SetActive(false);
		}else{
			lockedText.gameObject.SetActive(true);
			carPrice.gameObject.SetActive(true);
			carPrice.text="Price: "+carPrices[carIndex].ToString()+"$";
		}
		// While a popup is open, the lock label and price are hidden even for a locked car.
		if(isBuyMessage||isNotEnough){
			lockedText.gameObject.SetActive(false);
			carPrice.gameObject.SetActive(false);
		}
	}

	void OnGUI(){
	
		AutoResize(480,320);
	
		// Left and right wrap around the car list, e.g. Left on index 0 jumps to the last car; the
		// shown model is destroyed and the new one is spawned at this object's transform.
		if(GUI.Button(new Rect(0,100,60,60),string.Empty, buttonLeft)){
			if(carIndex>0){
				carIndex--;
			}else{
				carIndex=cars.Length-1;
			}
			Destroy(currentVhicle);
			currentVhicle=Instantiate(cars[carIndex], transform.position, transform.rotation) as GameObject;
			setCarParameters();
			if(carLocked[carIndex]==1){
				lockedText.gameObject.SetActive(true);
			}else{
				lockedText.gameObject.SetActive(false);
			}	
		}
		if(GUI.Button(new Rect(420,100,60,60),string.Empty, buttonRight)){
			if(carIndex<cars.Length-1){
				carIndex++;
			}else{
				carIndex=0;
			}
			Destroy(currentVhicle);
			currentVhicle=Instantiate(cars[carIndex], transform.position, transform.rotation) as GameObject;
			setCarParameters();
			if(carLocked[carIndex]==1){
				lockedText.gameObject.SetActive(true);
			}else{
				lockedText.gameObject.SetActive(false);
			}

		}

		if(GUI.Button(new Rect(6,260,70,80),string.Empty, buttonPrev)){
			Prev();
		}
		// Next is drawn only for an unlocked car and Buy only for a locked one, so a locked car
		// cannot be taken to the track screen.
		if(carLocked[carIndex]==0)
		if(GUI.Button(new Rect(405,260,70,80),string.Empty, buttonNext) && carLocked[carIndex]==0){
			Next();
		}
		if(carLocked[carIndex]==1)
		if(GUI.Button(new Rect(220,260,65,73),string.Empty, buttonBuy)){
			// Buying opens either the confirm popup or the not-enough popup; money is spent only
			// when Yes is pressed.
			if(playerMoney>=carPrices[carIndex]){
				isBuyMessage=true;
				buyItTexture.gameObject.SetActive(true);
			}else{
				notEnoughTexture.gameObject.SetActive(true);
				isNotEnough=true;
			}
		}

		if(isBuyMessage)
		if(GUI.Button(new Rect(140,160,65,73),string.Empty, buttonYes)){
			// Yes unlocks the car, saves its key as 0 and its isBought key as 1 for carSpec, then
			// deducts the price and saves the new balance.
			carLocked[carIndex]=0;
			PlayerPrefs.SetInt(carIndex.ToString(),0);
			PlayerPrefs.SetInt("isBought"+carIndex.ToString(),1);
			playerMoney=playerMoney-carPrices[carIndex];
			PlayerPrefs.SetInt("playerMoney",playerMoney);
			playerMoneyText.text=playerMoney.ToString();
			buyItTexture.gameObject.SetActive(false);
			isBuyMessage=false;
			
		}

		if(isBuyMessage)
		if(GUI.Button(new Rect(280,160,65,73),string.Empty, buttonNo)){
			isBuyMessage=false;
			buyItTexture.gameObject.SetActive(false);
		}
		if(isNotEnough)
		if(GUI.Button(new Rect(220,175,50,55),string.Empty, buttonOK)){
			isNotEnough=false;
			notEnoughTexture.gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// Scales the GUI matrix so that 480x320 coordinates fill the screen, e.g. at 960x640 the Right
	/// button at (420,100) lands at (840,200).
	/// </summary>
	private void AutoResize(float screenWidth,float screenHeight){
		Vector3 scale=new Vector3(Screen.width/screenWidth,Screen.height/screenHeight,1);
		GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);		
	}
	
	void FixedUpdate () {
		RotateCar();
	}



	public void setCarParameters(){
		currentVhicle.GetComponent<CarControl>().directBrake=9999999;
	}

	/// <summary>
	/// Turns the pedestal and the shown car together by 1 degree per call.
	/// </summary>
	public void RotateCar(){
		circle.transform.Rotate(0,1,0);
		currentVhicle.transform.Rotate(0,1,0);
	}

	public void ChangeCar(){
	}

	/// <summary>
	/// Stores the chosen car under "carIndex" for the next scene before the track screen loads.
	/// </summary>
	public void Next(){
		PlayerPrefs.SetInt("carIndex",carIndex);
		Application.LoadLevelAsync("choseTrack");
	}

	public void Prev(){
		Application.LoadLevel("mainMenu");
	}
}
