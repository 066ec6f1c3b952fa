/*
 * Runs a fade-to-dark scene change through a ScreenOverlay and places the player at a spawn point
 * on arrival. AcceptUsedItem starts the exit: it plays SoundIn, closes the inventory, disables the
 * player controller and records the current build index as "PlayersLastLevel". Update then raises
 * the overlay intensity toward 2 and loads TransferToLevel once the intensity passes 1.5. In the
 * new scene, the instance whose TransferToLevel equals the saved index moves the player to its
 * SpawnPoint and fades the overlay from 2 back to 0.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityStandardAssets.ImageEffects;

public class ChangeLevel : MonoBehaviour {

    private float vel;

    public string LevelName = "<Missing name>";
    public bool LoadALevel;

    public bool IamLeadingObject;
    public int TransferToLevel;

    public AudioSource _AudioSource;
    public AudioClip SoundIn;
    public AudioClip SoundOut;

    public Transform SpawnPoint;

    public ScreenOverlay DarkenCamera;

    void Start () {
        if (!_AudioSource) {
            _AudioSource = this.gameObject.GetComponent<AudioSource> ();
        }

        // An unused exit has no key, so its LevelName is blanked. AcceptUsedItem writes the key
        // under this GameObject's name.
        if (!PlayerPrefs.HasKey (this.gameObject.name)) {
            LevelName = string.Empty;
        }
       
        DarkenCamera = FindObjectOfType<ScreenOverlay>();

        // With no saved level, as on a first start, the overlay keeps its current state.
        if (PlayerPrefs.HasKey ("PlayersLastLevel")) {
            if (TransferToLevel == PlayerPrefs.GetInt ("PlayersLastLevel")) {
                IamLeadingObject = true;
                Transform t = GameObject.Find ("Player").transform;
                t.position = SpawnPoint.position;
                t.rotation = SpawnPoint.rotation;

                if (_AudioSource && SoundOut) {                    
                    _AudioSource.PlayOneShot(SoundOut);
                }
            }

            if (IamLeadingObject){
                DarkenCamera.intensity = 2;
            }

            // The overlay is disabled here for every instance. The leading one turns it back on in
            // its first Update.
            DarkenCamera.enabled = false;
        }
    }

    void OnEnable(){
    }
	
	void Update () {        
        if (IamLeadingObject) {
            DarkenCamera.enabled = true;
            if (LoadALevel) {
                DarkenCamera.intensity = Mathf.SmoothDamp (DarkenCamera.intensity, 2f, ref vel, 0.5f);
                if (DarkenCamera.intensity > 1.5f) {
                    SceneManager.LoadScene (TransferToLevel);
                }
            } else {                
                DarkenCamera.intensity = Mathf.SmoothDamp (DarkenCamera.intensity, 0f, ref vel, 0.5f);                
                if (DarkenCamera.intensity < 0.01f) {                    
                    IamLeadingObject = false;                    
                    DarkenCamera.enabled = false;
                }
            }
        }
	}

    public void AcceptUsedItem(int ID){

        if (_AudioSource && SoundIn) {           
            _AudioSource.PlayOneShot(SoundIn);
        }

        LoadALevel = true;
        IamLeadingObject = true;
        Inventory Inventory = FindObjectOfType<Inventory> ();
        PlayerController PC = FindObjectOfType<PlayerController> ();
        Inventory.Opened = false;
        PC.enabled = false;

        PlayerPrefs.SetInt ("PlayersLastLevel", SceneManager.GetActiveScene ().buildIndex);

        PlayerPrefs.SetString("InTheGame", "In the game");

        PlayerPrefs.SetString (this.gameObject.name, "Visited");
    }

}
