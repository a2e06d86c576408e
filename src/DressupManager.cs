/*
 * Builds the dress-up sidebar. Each DressupItem is one category whose button shows its group of
 * item buttons in a shared ScrollRect. Each item button puts the sprite at that index onto the
 * category's SpriteRenderers. Picking an item also hides the renderers of the categories listed as
 * conflicting, by their index in the manager's dressupItems array. The manager wires every button
 * after each enable and passes itself to each item for those conflict lookups.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DressupItem
{
    public TYPE type;
    string dressupItemIndex;
    public RectTransform dressupGroup;
    public Button dressupController;
    public SpriteRenderer[] dressupObjects;
    public bool isDefault;
    public int defaultItemIndex;
    /// <summary>
    /// Indices into DressupManager.dressupItems whose renderers are hidden when an item in this
    /// category is chosen.
    /// </summary>
    public int[] conflictingItemIndices;
    DressupManager dressupManager;
    public DressupItem()
    {
        dressupItemIndex = DateTime.Now.ToString();
    }
    public void InitializeDressupItem(DressupManager dressupmanager)
    {
        dressupManager = dressupmanager;
        for (int i = 0; i < dressupGroup.childCount; i++)
        {
            // Copying i gives each lambda its own index; capturing the loop variable would give
            // every button the final value.
            int itemid = i;
            dressupGroup.GetChild(i).GetComponent<Button>().onClick.RemoveAllListeners();
            dressupGroup.GetChild(i).GetComponent<Button>().onClick.AddListener(() => OnSelectItem(itemid));
            
        }
    }

    public void OnSelectItem(int index)
    {
        for(int i=0;i< dressupObjects.Length; i++)
        {
            dressupObjects[i].gameObject.SetActive(false);
            // Turning the object off and on again reruns its disable and enable callbacks before
            // the sprite changes.
            dressupObjects[i].gameObject.SetActive(true);
            // The index is the clicked button's child position, so the buttons must be in the same
            // order as this TYPE's sprites in SpriteManager.
            dressupObjects[i].sprite= SpriteManager.getInstance.LoadSpriteAtIndex(type,index);
            
        }
        foreach (int i in conflictingItemIndices)
        {
            // Conflicting renderers are only deactivated; choosing an item in that category later
            // reactivates them in the loop above.
            foreach (SpriteRenderer spriterenderer in dressupManager.dressupItems[i].dressupObjects)
            {
                spriterenderer.gameObject.SetActive(false);
            }
        }
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.PARTICLES);
    }
}
public class DressupManager : MonoBehaviour {
    public ScrollRect sideBarScrollRect;
    public DressupItem[] dressupItems;
    // Use this for initialization
    void OnEnable () {
        // Initialization is delayed half a second after each enable. Each run replaces the
        // listeners, so a single click fires once however often the scene is entered.
        Invoke("InitializeDressupManager",0.5f);
        
	}
    void InitializeDressupManager()
    {
        for (int i = 0; i < dressupItems.Length; i++)
        {
            DressupItem item = dressupItems[i];
            // The default category's group becomes the scroll content, scrolled to the start. If
            // several are marked default, the last one wins.
            if (item.isDefault)
            {
                sideBarScrollRect.content = item.dressupGroup;
                sideBarScrollRect.horizontalNormalizedPosition= 0;
                item.dressupGroup.gameObject.SetActive(true);
            }
            else
            {
                item.dressupGroup.gameObject.SetActive(false);
            }
            item.InitializeDressupItem(this);
            // A per-iteration copy, so each category button captures its own index.
            int categoryIndex = i;
            item.dressupController.onClick.RemoveAllListeners();
            item.dressupController.onClick.AddListener(() => OnSelectDressupCategory(categoryIndex));

        }
    }
    void Awake () {
    }
    void Start () {
       
	}
	void Update () {
		
	}
    public void OnSelectDressupCategory(int index)
    {
        // Hides every group first, so only the chosen category stays visible.
        foreach (DressupItem item in dressupItems)
        {
            item.dressupGroup.gameObject.SetActive(false);
        }
        AudioManager.getInstance.PlayEffect(SOUNDEFFECT.UITAP);
        dressupItems[index].dressupGroup.gameObject.SetActive(true);
        sideBarScrollRect.horizontalNormalizedPosition = 0;
        sideBarScrollRect.content = dressupItems[index].dressupGroup;
    }
}
