/*
 * In Awake, sets each child's Image to the thumbnail at the same index in SpriteManager's set for
 * this panel's TYPE.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContentPanelInitializer : MonoBehaviour {

    public TYPE type;
    void OnEnable () {
      
    }
    private void Awake()
    {
        Sprite []sprites  = SpriteManager.getInstance.LoadThumbs(type);
        for(int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<Image>().sprite = sprites[i];
        }
    }
    void Start () {
       
	}
	void Update () {
		
	}
}
