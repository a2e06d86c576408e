/*
 * Title screen. Each enable logs a custom event and shows a Chartboost interstitial through
 * AdsManager. Play hides the title and shows the spa scene and its UI 0.367 s after the tap sound.
 */
using UnityEngine;

public class TitleHandler : MonoBehaviour {
    public GameObject Title;
    public GameObject SpaUI;
    public GameObject Spa;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnEnable()
    {
        AdsManager.getInstance.LogCustomEvent("Title Scene", 1);
        AdsManager.getInstance.ShowChartboostInterstitial();
    }
    public void OnClickPlay()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        Invoke("ChangeScene", 0.367f);
    }
    void ChangeScene()
    {
        this.gameObject.SetActive(false);
        Title.SetActive(false);
        SpaUI.SetActive(true);
        Spa.SetActive(true);
    }
}
