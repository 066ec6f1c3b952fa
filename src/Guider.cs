/*
 * Manages the hint counter, the sliding hint window and a repeating hint notification. The count
 * lives in myHints and in the "Hints" key. ShowHint reloads the count, spends one hint on the
 * KeyObject the player last looked at, and saves the result, while AddHints and UpdateHints let
 * Ads and IAP change the count. Update runs a reload cooldown and slides the window between
 * HidePos and ShowPos. It also caps the displayed count and raycasts from the screen centre to
 * remember the focused KeyObject, dimming the hint icon when no KeyObject with a hint is in reach.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Guider : MonoBehaviour {

    public int myHints = 0;
    public Text HintsText;

    public bool ShowHintWindow = false;
    /// <summary>
    /// Cooldown in bar units. ShowHint sets it to 150 and Update drains 30 per second, so the next
    /// hint is possible after 5 seconds.
    /// </summary>
    public float Reload = 0f;
    public RectTransform ReloadBar;
    private Vector3 vel = Vector3.zero;

    public Transform HintWindow;
    public Transform ShowPos;
    public Transform HidePos;
    public Vector3 InitialPos;

    public Text HintTextField;

    public Color32 myColor = new Color32(255, 68, 68, 255);

    private Camera pCamera;
    /// <summary>
    /// Last KeyObject with a hint hit by the centre ray. It is not cleared when the player looks
    /// away.
    /// </summary>
    private KeyObject FocuedKO;
    public UnityEngine.UI.Image img;

	// Use this for initialization
	void Start () {
        pCamera = GameObject.Find("PlayerCamera").GetComponent<Camera>();
        InitialPos = HintWindow.localPosition;

        if (PlayerPrefs.HasKey("Hints"))
        {
            myHints = PlayerPrefs.GetInt("Hints");
        }

        StartCoroutine (GetRandomHint());
	}
	
	// Update is called once per frame
	void Update () {        
        if (Reload > 0){
            Reload-= Time.deltaTime * 30;
        } else {
            Reload = 0;
        }
        // The bar's lower y offset follows Reload and reaches 0 when the cooldown ends.
        ReloadBar.offsetMin = new Vector2(ReloadBar.offsetMax.x, Reload);

        // Displays at most 99 while myHints keeps the real value, for example 999 after a
        // donation.
        if (myHints < 99)
        {
            HintsText.text = myHints.ToString();            
        }else if (myHints >= 99)
        {
            HintsText.text = 99.ToString();
        }

        if (myHints < 0)
        {
            myHints = 0;
            HintsText.text = 0.ToString();
        }

        if (ShowHintWindow){
            HintWindow.position = Vector3.SmoothDamp(HintWindow.position, ShowPos.position, ref vel, 0.2f);
        }else{
            HintWindow.position = Vector3.SmoothDamp(HintWindow.position, HidePos.position, ref vel, 0.2f);
        }

        RaycastHit hit;
	    Ray ray = pCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

        // Only objects within 3 units count. A KeyObject without a hint dims the icon but keeps
        // the earlier focus.
        if (Physics.Raycast(ray, out hit, 3f)){
            if (hit.collider.GetComponent<KeyObject>()){
                if (hit.collider.GetComponent<KeyObject>().Hint != string.Empty)
                {
                    FocuedKO = hit.collider.GetComponent<KeyObject>();
                    img.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    img.color = new Color(1, 1, 1, 0.25f);
                }
            }else{
                img.color = new Color(1, 1, 1, 0.25f);
            }
        }else{
            img.color = new Color(1, 1, 1, 0.25f);
        }
       
	}

    public void ShowHint(){

        // Reloading from PlayerPrefs first picks up hints that Ads wrote directly to the key.
        UpdateHints();
       
        // Reschedules the notification with a fresh random hint on every press, even during the
        // cooldown.
        StartCoroutine (GetRandomHint());
        
        if (Reload == 0){
            HintWindow.localPosition = InitialPos;
            ShowHintWindow = true;
            HintWindow.gameObject.SetActive(true);

            // A hint is spent up front and refunded when there is no usable focus, so the count
            // drops only when real hint text is shown. The cooldown starts either way.
            if (myHints > 0){
                myHints--;
                Reload = 150;

                if (FocuedKO)
                {
                    if (FocuedKO.Hint != string.Empty)
                    {
                        // Requires a Translate component on the focused object to localise the
                        // hint.
                        HintTextField.text = FocuedKO.GetComponent<Translate>().GetTranslation(FocuedKO.Hint);
                    }
                    else
                    {
                        myHints++;
                        HintTextField.text = "I need to think...";
                    }
                }
                else{
                    myHints++;
                    HintTextField.text = "I should look around better...";
                }
                

                PlayerPrefs.SetInt("Hints", myHints);
            }else{
                HintTextField.text = "You don't have hints. Please watch a video or buy infinite amount of them in pause menu for 0.99$";
                Debug.Log("You don't have hints");                
            }
        }
    }

    public void UpdateHints()
    {
        Debug.Log("Hints updating...");
        if (PlayerPrefs.HasKey("Hints"))
        {
            myHints = PlayerPrefs.GetInt("Hints");
        }
    }

    public void GotHint()
    {
        StartCoroutine (MoveHintWindow());
    }

    IEnumerator GetRandomHint(){
        yield return new WaitForEndOfFrame();

        string hint = "You got hints!";
       
        KeyObject[] KOS = FindObjectsOfType<KeyObject>();
        // Picks uniformly among KeyObjects whose event is not done and whose Hint is non-empty.
        // With none, the default text is sent.
        if (KOS.Length > 0)
        {
            List<KeyObject> KOSTS = new List<KeyObject>();

            for (int i = 0; i < KOS.Length; i++)
            {
                if (!KOS[i].EventIsDone)
                {
                    if (KOS[i].Hint != string.Empty)
                    {
                        KOSTS.Add(KOS[i]);
                    }
                }

            }

            if (KOSTS.Count > 0)
            {
                hint = KOSTS[Random.Range(0, KOSTS.Count)].Hint;
            }
        }

        LocalNotification.SendRepeatingNotification (1, 60 * 60, 60 * 60, "Hint!", hint, myColor, true, true, true, "app_icon");
    }

    IEnumerator MoveHintWindow(){
        ShowHintWindow = false;
        // The 0.4 second wait lets the SmoothDamp slide toward HidePos play before the window is
        // deactivated.
        yield return new WaitForSeconds(0.4f);
        HintWindow.gameObject.SetActive(false);
    }

    public void AddHints(int amount){
        myHints+= amount;
        // Saving at once means a later UpdateHints or ShowHint reload keeps the added hints.
        PlayerPrefs.SetInt ("Hints", myHints);
    }

}
