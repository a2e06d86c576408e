/*
 * Runs a touch-to-remove task. After StartEvent shows the remover sprite, each frame any
 * still-active target it overlaps plays optional animations and is queued to be hidden
 * animationLength seconds later. When no target is active, eventCallback fires once and the
 * remover hides. Enabling the component shows every target again and hides the remover.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectRemover : MonoBehaviour {
    public SpriteRenderer remover;
    public SpriteRenderer[] objectsToRemove;
    public string removerAnimationName;
    public string objectToRemoveAnimName;
    public float animationLength;
    bool isCompleted;
    bool hasEventStarted;
    public UnityEngine.Events.UnityEvent eventCallback;
    /// <summary>
    /// Objects waiting for their delayed hide, in touch order; each pending RemoveObject call pops
    /// one.
    /// </summary>
    Queue<GameObject> objtoremove = new Queue<GameObject>();
	// Use this for initialization
	void OnEnable () {
        hasEventStarted = false;
        isCompleted = false;
        foreach(SpriteRenderer item in objectsToRemove)
        {
            item.gameObject.SetActive(true);
        }
        remover.gameObject.SetActive(false);
    }

    public void StartEvent()
    {
        hasEventStarted = true;
        remover.gameObject.SetActive(true);
    }
	void Awake () {
		
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (hasEventStarted)
        {
            bool isEveryObjPunctured = true;
            foreach (SpriteRenderer item in objectsToRemove)
            {
                if (remover.bounds.Intersects(item.bounds) && item.gameObject.activeSelf)
                {
                    // An empty name skips that Animator call, so both animations are optional.
                    if (removerAnimationName != string.Empty)
                    {
                        remover.gameObject.GetComponent<Animator>().Play(removerAnimationName);
                        
                    }
                    if (objectToRemoveAnimName != string.Empty)
                    {
                        item.gameObject.GetComponent<Animator>().Play(objectToRemoveAnimName);
                    }
                    // Each touched object is queued once and hidden animationLength after its first
                    // touch; the equal delays keep the queue in step with the Invokes.
                    if (!objtoremove.Contains(item.gameObject))
                    {
                        objtoremove.Enqueue(item.gameObject);
                        Invoke("RemoveObject", animationLength);
                    }
                    
                }
                // A queued object still counts as remaining until RemoveObject deactivates it, so
                // the callback waits for the last delayed hide.
                if (item.gameObject.activeSelf)
                {
                    isEveryObjPunctured = false;
                }
            }
            // isCompleted limits the callback to once per enable, even though hasEventStarted
            // stays true.
            if (!isCompleted)
            {
                if (isEveryObjPunctured)
                {
                    eventCallback.Invoke();
                    isCompleted = true;
                    remover.gameObject.SetActive(false);
                }
            }
        }
	}
    void RemoveObject()
    {
        // Pops the oldest queued object; an empty queue does nothing.
        if(objtoremove.Count>0)
        {
            objtoremove.Dequeue().SetActive(false);
        }
    }
}
