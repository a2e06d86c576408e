/*
 * Holds sprite sets per TYPE and finds them by linear search for the first SpriteItem of a
 * matching type. Other scripts reach it through getInstance. A type with no entry gives null from
 * every lookup.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class SpriteItem
{
    public TYPE itemType;
    public Sprite []allItems;
    public Sprite []allThumbs;
}
public class SpriteManager : MonoBehaviour {
    private static SpriteManager _instance = null;
    public static SpriteManager getInstance
    {
        get
        {
            // Searches the scene if this is used before Awake has set the instance.
            if (_instance == null)
                _instance = FindObjectOfType<SpriteManager>();
            return _instance;
        }
    }
    public SpriteItem[] gameSpriteItems;

    void Awake () {
        _instance = this;
    }
    public Sprite []LoadSprites(TYPE itemtype)
    {
        Sprite[] fetchedSprite=null;
        foreach (SpriteItem item in gameSpriteItems)
        {
            if (item.itemType == itemtype)
            {
                fetchedSprite = item.allItems;
                break;
            }
        }
        return fetchedSprite;
    }
    public Sprite[] LoadThumbs(TYPE itemtype)
    {
        Sprite[] fetchedSprite = null;
        foreach (SpriteItem item in gameSpriteItems)
        {
            if (item.itemType == itemtype)
            {
                // A type with no thumbnails falls back to its full sprites.
                if (item.allThumbs.Length <= 0)
                {
                    fetchedSprite = item.allItems;
                }
                else
                {
                    fetchedSprite = item.allThumbs;
                }
                break;
            }
        }
        return fetchedSprite;
    }

    public Sprite LoadSpriteAtIndex(TYPE type ,int itemIndex)
    {
        Sprite fetchedsprite = null;
        foreach (SpriteItem item in gameSpriteItems)
        {
            if (item.itemType == type)
            {
                // itemIndex must lie within the matched entry's allItems; dress-up buttons pass
                // their child position.
                fetchedsprite = item.allItems[itemIndex];
                break;
            }
        }
        return fetchedsprite;
    }
}
