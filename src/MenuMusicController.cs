using UnityEngine;

public class MenuMusicController : MonoBehaviour {

	public static MenuMusicController instance
	{
		get
		{
			return mInstance;
		}
	}
	
	public AudioClip[] menuMusicLoop;
	
	private static MenuMusicController mInstance = null;
	
	/// <summary>
	/// Only the first instance persists across scenes and opens the loading menu. Later copies
	/// destroy themselves.
	/// </summary>
	public void Awake()
	{
		//check if instance already exist 
		if (mInstance == null)
		{
			// if not, set it to this 
			mInstance = this;
			DontDestroyOnLoad(gameObject);
			Instantiate (Resources.Load ("SubMenus/LoadingMenu"));

		}
		
		else
		{
			// else destroy yourself
            Debug.Log("DESTROY");
			Destroy(gameObject);
			
		}
	}


	// Use this for initialization
	void Start () {
			
	}
	
	/// <summary>
	/// Does nothing while sound is off or a clip is playing, so repeated calls never restart the
	/// music. menuMusicLoop must not be empty.
	/// </summary>
	public void play()
	{
		Debug.Log ("PLAYyyyy.....");
		if (ControllerScript.isSoundOn()) {
					int selectedIndex = Random.Range (0, menuMusicLoop.Length);
					if (!GetComponent<AudioSource> ().isPlaying) {
							Debug.Log ("Play Sound");
							GetComponent<AudioSource> ().clip = menuMusicLoop [selectedIndex];
							GetComponent<AudioSource> ().Play ();

					}
			}
	}

	public void stop(){
		
		if(GetComponent<AudioSource>()){
			GetComponent<AudioSource>().Stop();
		}
		
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
