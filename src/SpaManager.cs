/*
 * Runs the spa scene as a chain of CleaningManager events and one ObjectRemover step, and its
 * handlers start each step from the completion of the one before. Soap completion starts reverse
 * event 0, and pimple removal starts event 1. The mask completions start reverse events 1 and 2,
 * and OnCompleteShower starts the pimple remover or event 2 or 3 according to its index. Towel
 * completion starts event 4, and blower completion shows Next. Each handler swaps which tool
 * objects are visible and plays the completion sound.
 */
using UnityEngine;

public class SpaManager : MonoBehaviour {
    public GameObject Spa;
    public GameObject DressupUI;
    public GameObject Dressup;
    public GameObject nextBtn;
    public ObjectRemover pimpleRemover;
    public GameObject Soap;
    public GameObject Shower;
    public GameObject PimpleRemover;
    public GameObject Mask1;
    public GameObject Mask2;
    public GameObject Towel;
    public GameObject Blower;
    public GameObject Cocombers;
    public GameObject Water;

    // Use this for initialization
    void OnEnable () {
        // Every enable resets the tools so only the soap shows, then starts event 0 one second
        // later.
        nextBtn.SetActive(false);
        Soap.SetActive(true);
        Shower.SetActive(false);
        PimpleRemover.SetActive(false);
        Mask1.SetActive(false);
        Mask2.SetActive(false);
        Towel.SetActive(false);
        Blower.SetActive(false);
        Cocombers.SetActive(false);
        Water.SetActive(false);
        Invoke("StartFirtEvent", 1f);
        AdsManager.getInstance.LogCustomEvent("Spa Scene", 1);
    }
    void StartFirtEvent()
    {
        CleaningManager.getInstance.StartEvent(0);
        // Water stays hidden at the start; OnCompleteMask2 shows it.
        Water.SetActive(false);
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnClickNext()
    {
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        // The scene changes 0.667 s after the tap sound.
        Invoke("ChangeScene", 0.667f);
    }
    void ChangeScene()
    {
        // Hides the spa objects before showing dress-up, whose own scripts reset their state when
        // enabled.
        this.gameObject.SetActive(false);
        Spa.gameObject.SetActive(false);
        DressupUI.SetActive(true);
        Dressup.gameObject.SetActive(true);
    }
    public void OnCompleteSoaping()
    {
        Shower.SetActive(true);
        Soap.SetActive(false);
        CleaningManager.getInstance.StartReverseEvent(0);
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
    }
    /// <summary>
    /// The index picks the step that follows a shower pass; values other than 1, 2 and 3 do
    /// nothing.
    /// </summary>
    public void OnCompleteShower(int index)
    {
        if(index == 1)
        {
            Shower.SetActive(false);
            PimpleRemover.SetActive(true);
            pimpleRemover.StartEvent();
            AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
        }
        if (index == 2)
        {
            Shower.SetActive(false);
            Mask2.SetActive(true);
            CleaningManager.getInstance.StartEvent(2);
            AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
        }
        if (index == 3)
        {
            Shower.SetActive(false);
            Towel.SetActive(true);
            // The cucumbers shown with mask 1 are hidden when the towel step starts.
            Cocombers.SetActive(false);
            CleaningManager.getInstance.StartEvent(3);
            AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
        }

    }
    public void OnCompleteMask1()
    {
        Shower.SetActive(true);
        Mask1.SetActive(false);
        CleaningManager.getInstance.StartReverseEvent(1);
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
    }
    public void OnCompleteMask2()
    {
        Shower.SetActive(true);
        Mask2.SetActive(false);
        CleaningManager.getInstance.StartReverseEvent(2);
        Water.SetActive(true);
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
    }
    public void OnCompletTowel()
    {
        Towel.SetActive(false);
        Blower.SetActive(true);
        CleaningManager.getInstance.StartEvent(4);
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
    }
    public void OnCompleteBlower()
    {
        Blower.SetActive(false);
        nextBtn.SetActive(true);
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
    }
    public void OnRemovePimple()
    {
        PimpleRemover.SetActive(false);
        Mask1.SetActive(true);
        Cocombers.SetActive(true);
        CleaningManager.getInstance.StartEvent(1);
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
    }
}
