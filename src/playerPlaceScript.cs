/*
 * Prepares the race HUD before the start. It finds which car in cars is human-driven, makes every
 * car's rigidbody kinematic, and places and sizes the place and lap labels in proportion to the
 * screen.
 */
using UnityEngine;

public class playerPlaceScript : MonoBehaviour
{

		public GameObject[] cars;


		public int place;
		public int humanPlace = 1;
		public int laps = 1;

		public GUITexture playerLoose;
		public GUITexture playerWin;
		public GUITexture secondPlace;
		public GUITexture thirdPlace;

		public GUIText playerPlace;
		public GUIText playerLap;
		public GUIText placeText;
		public GUIText lapText;
		public GUIText countDown;
		public int humanCar;
		public bool isGameOver;

		public Vector2 Acc;

		void Start ()
		{
	
				for (int i = 0; i<cars.Length; i++) {
						if (cars [i].gameObject.GetComponent<CarControl> ().human) {
								// If several cars are marked human, the last one in the array is
								// kept.
								humanCar = i;
						}	
			
						// Kinematic bodies ignore physics forces, so no car moves under physics
						// while this stays true.
						cars [i].gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				}

				// On a 1920x1080 screen this offset is about (-872.7, 284.2) and the font size is
				// 108.
				playerPlace.pixelOffset = new Vector2 (-Screen.width / 2.2f, Screen.height / 3.8f);
				playerPlace.fontSize = Screen.height / 10;

				// Screen.height / 30 is integer division, so 1080 gives 36.
				playerLap.pixelOffset = new Vector2 (-Screen.width / 2.2f, Screen.height / 30);
				playerLap.fontSize = Screen.height / 10;

				placeText.pixelOffset = new Vector2 (-Screen.width / 2.2f, Screen.height / 3);
				placeText.fontSize = Screen.height / 15;

				lapText.pixelOffset = new Vector2 (-Screen.width / 2.2f, Screen.height / 10);
				lapText.fontSize = Screen.height / 15;
		}

		void OnGUI ()
		{
	
		}

		// Update is called once per frame
		void Update ()
		{
	
		}

		void GetPlayerPlace ()
		{
		}
}
