/*
 * Runs timed rub-to-clean tasks: each CleaningAction fades a sprite's alpha in or out while a tool
 * sprite overlaps it, and can then run the opposite fade with a second tool. CleaningManager owns
 * the action array and one currentEvent index, and its Update ticks only that action, with -1
 * meaning idle. StartEvent and StartReverseEvent select an action and reset the shared progress
 * bar. Actions reach back through the getInstance singleton to advance that bar and hide it when
 * done, then fire their UnityEvent callbacks, which can start the next step.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One fade task on cleanableItem, driven by contact with cleaner, with an optional reverse phase
/// driven by contact with reverseCleaner.
/// </summary>
[System.Serializable]
public class CleaningAction
{
    public SpriteRenderer cleanableItem;
    public SpriteRenderer cleaner;
    public SpriteRenderer reverseCleaner;

    /// <summary>
    /// True fades the item in from alpha 0; false fades it out from alpha 1.
    /// </summary>
    public bool isAdditiveTask;
    /// <summary>
    /// Total contact time for the task, split into 100 steps of 0.01 alpha each.
    /// </summary>
    public float timeRequired;
    /// <summary>
    /// Marks the action that OnEnable makes current and whose cleaner is shown at once.
    /// </summary>
    public bool isFirstEvent;
    public bool hasReverse;

    bool isCompleted;
    bool isReverseCompleted;
    Color itemColor;

    float timeTaken;
    float updateTime;
    bool startReverse;

    public UnityEngine.Events.UnityEvent callback;
    public UnityEngine.Events.UnityEvent reversecallback;
    /// <summary>
    /// Only shows the cleaner; making this action the one that is ticked is done by
    /// CleaningManager.StartEvent.
    /// </summary>
    public void StartThisEvent()
    {
        if (!isCompleted)
        {
            cleaner.gameObject.SetActive(true);
        }
        else
        {
            Debug.Log("Event already completed");
        }
    }
    /// <summary>
    /// startReverse is read only after the forward phase is complete, so setting it early just
    /// queues the reverse phase.
    /// </summary>
    public void StartThisReverseEvent()
    {
        if (!isReverseCompleted)
        {
            startReverse = true;
            reverseCleaner.gameObject.SetActive(true);
        }
        else
        {
            Debug.Log("Reverse event already completed");
        }
    }
    /// <summary>
    /// Resets both phases, so the whole task can be replayed each time the manager is enabled.
    /// </summary>
    public void Initialize()
    {
        startReverse = false;
        isReverseCompleted = false;
        isCompleted = false;
        cleanableItem.gameObject.SetActive(true);
        if (hasReverse)
        {
            reverseCleaner.gameObject.SetActive(false);
        }
        if (isFirstEvent)
        {
            cleaner.gameObject.SetActive(true);
        }
        else
        {
            cleaner.gameObject.SetActive(false);
        }
        timeTaken = 0;
        // Example: timeRequired 5 gives updateTime 0.05 s. One step runs per frame at most and
        // leftover time is dropped, so at 30 fps a step takes two frames and the task takes about
        // 6.7 s.
        updateTime = timeRequired / 100;
        isCompleted = false;
        // Keeps the sprite's RGB and only forces alpha to the starting value.
        itemColor = cleanableItem.color;
        if (isAdditiveTask)
        {
            itemColor.a = 0;
        }
        else
        {
            itemColor.a = 1f;
        }
        cleanableItem.color = itemColor;
    }
    public void UpdateCleaningState()
    {
        if (!isCompleted)
        {
            // Time accrues only while the bounds overlap. Breaking contact pauses the timer
            // without resetting it.
            if (cleaner.bounds.Intersects(cleanableItem.bounds))
            {
                timeTaken += Time.deltaTime;
                if (timeTaken >= updateTime)
                {
                    if (isAdditiveTask)
                    {
                        itemColor.a += 0.01f;
                        // The bar rises by the same 0.01 as each alpha step, so a full task takes
                        // it from 0 to 1.
                        CleaningManager.getInstance.progressBar.fillAmount += 0.01f;
                        if (itemColor.a >= 1f)
                        {
                            CleaningManager.getInstance.progress.SetActive(false);
                            isCompleted = true;
                            callback.Invoke();
                        }

                    }
                    else
                    {
                        itemColor.a -= 0.01f;
                        CleaningManager.getInstance.progressBar.fillAmount += 0.01f;
                        if (itemColor.a <= 0)
                        {
                            CleaningManager.getInstance.progress.SetActive(false);
                            isCompleted = true;
                            callback.Invoke();
                        }
                    }
                    cleanableItem.color = itemColor;
                    timeTaken = 0;
                }
            }
        }
        else
        {
            // Once complete with no reverse requested, every frame hides the cleaner and idles the
            // manager until a later StartReverseEvent selects an action again.
            if (!startReverse)
            {
                cleaner.gameObject.SetActive(false);
                CleaningManager.getInstance.currentEvent = -1;
            }
            else
            {
                if (!isReverseCompleted)
                {
                    if (reverseCleaner.bounds.Intersects(cleanableItem.bounds))
                    {
                        timeTaken += Time.deltaTime;
                        if (timeTaken >= updateTime)
                        {
                            // The reverse phase runs the opposite fade: additive items fade back
                            // out and subtractive ones back in, while the bar still fills upward.
                            if (isAdditiveTask)
                            {
                                itemColor.a -= 0.01f;
                                CleaningManager.getInstance.progressBar.fillAmount += 0.01f;
                                if (itemColor.a <= 0f)
                                {
                                    CleaningManager.getInstance.progress.SetActive(false);
                                    isReverseCompleted = true;
                                    reversecallback.Invoke();
                                }
                            }
                            else
                            {
                                itemColor.a += 0.01f;
                                CleaningManager.getInstance.progressBar.fillAmount += 0.01f;
                                if (itemColor.a >= 1f)
                                {
                                    CleaningManager.getInstance.progress.SetActive(false);
                                    isReverseCompleted = true;
                                    reversecallback.Invoke();
                                }
                            }
                            cleanableItem.color = itemColor;
                            timeTaken = 0;
                        }
                    }
                }
                else
                {
                    // After the reverse phase, the tool is hidden and the manager goes idle.
                    reverseCleaner.gameObject.SetActive(false);
                    CleaningManager.getInstance.currentEvent = -1;
                }
            }
        }
    }
}
public class CleaningManager : MonoBehaviour {
    private static CleaningManager _instance=null;
    /// <summary>
    /// Returns the instance set in Awake, or searches the scene if it is used before Awake has run.
    /// </summary>
    public static CleaningManager getInstance
    { get 
        { if(_instance==null)
                _instance= FindObjectOfType<CleaningManager>();
        return _instance;
        } }

    public Image progressBar;
    public GameObject progress;
    public GameObject water;
    public CleaningAction[] cleaningActions;
    /// <summary>
    /// Index into cleaningActions of the action ticked by Update, or -1 when none is.
    /// </summary>
    public int currentEvent = -1;
    // Use this for initialization
    private void OnEnable()
    {
        // Every enable reinitialises all actions. currentEvent ends at the last action flagged
        // isFirstEvent, or -1 if none is flagged.
        currentEvent = -1;
        progressBar.fillAmount = 0;
        int count = 0;
        foreach (CleaningAction action in cleaningActions)
        {
            action.Initialize();
            if (action.isFirstEvent)
            {
                currentEvent = count;
            }
            count++;
        }
        progress.SetActive(false);
    }
    void Awake () {
        _instance = this;
    }
    void Start () {
        water.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		// Only the current action advances, so one task runs at a time.
		if(currentEvent!=-1)
        {
            cleaningActions[currentEvent].UpdateCleaningState();
        }
	}
    public void CallCallbackMethod(string methodname)
    {
        // Sends the named message to every component on this object and its children.
        gameObject.BroadcastMessage(methodname);
    }
    public void StartEvent(int eventID)
    {
        // Event 3 also shows the water object.
        if(eventID == 3)
            water.SetActive(true);
        progress.SetActive(true);
        progressBar.fillAmount = 0;
        // An id at or past the array length only logs and leaves currentEvent unchanged, though
        // the progress bar is still shown and reset.
        if (cleaningActions.Length>eventID)
        {
            currentEvent = eventID;
            cleaningActions[eventID].StartThisEvent();
        }
        else
        {
            print("Event not found in cleaning queue");
        }
    }
    public void StartReverseEvent(int eventID)
    {
        progressBar.fillAmount = 0;
        progress.SetActive(true);
        if (cleaningActions.Length > eventID)
        {
            currentEvent = eventID;
            cleaningActions[eventID].StartThisReverseEvent();
        }
        else
        {
            print("Event not found in cleaning queue");
        }
    }
}
