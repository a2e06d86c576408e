/*
 * Switches the dress-up screen between an editing view and a share view, and returns to the title.
 * Each enable restores the editing view: normal background, dress-up UI, boy hidden and girl
 * centred. Next shows the share background, the boy beside the shifted girl and an interstitial
 * ad. The buttons play a tap sound and run their change through Invoke after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class DressupHandler : MonoBehaviour {

    public GameObject Title;
    public GameObject TitleUI;
    public GameObject ShareUI;
    public GameObject Dressup;
    public GameObject DressupUI;
    public GameObject nextBtn;
    public Sprite normalBG;
    public Sprite shareBG;
    public SpriteRenderer mybg;
    public GameObject boy;
    public GameObject girl;
	// Use this for initialization
	void OnEnable () {
        nextBtn.SetActive(true);
        DressupUI.SetActive(true);
        ShareUI.SetActive(false);
        mybg.sprite = normalBG;
        boy.SetActive(false);
        // The girl's x is reset to 0, keeping y and z. ChangeScene moves her to -0.73 so the boy
        // can stand beside her.
        girl.transform.localPosition = new Vector3(0, girl.transform.localPosition.y, girl.transform.localPosition.z);
        AdsManager.getInstance.LogCustomEvent("Dressup Scene", 1);
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnClickNext()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        Invoke("ChangeScene", 0.163f);
    }
    void ChangeScene()
    {
        mybg.sprite = shareBG;
        nextBtn.SetActive(false);
        DressupUI.SetActive(false);
        ShareUI.SetActive(true);
        boy.SetActive(true);
        girl.transform.localPosition = new Vector3(-0.73f, girl.transform.localPosition.y, girl.transform.localPosition.z);
        AdsManager.getInstance.ShowAdmobInterstitial();
        AdsManager.getInstance.LogCustomEvent("Final Scene", 1);
    }
    public void OnClickShare()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        AdsManager.getInstance.ShareScreenshot();
    }
    public void OnClickHome()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        Invoke("GotoHome", 0.367f);

    }
    void GotoHome()
    {
        // Hides this handler, the dress-up scene and the share UI before showing the title
        // objects.
        this.gameObject.SetActive(false);
        Dressup.gameObject.SetActive(false);
        ShareUI.SetActive(false);
        Title.SetActive(true);
        TitleUI.SetActive(true);
    }
}
