using UnityEngine;

/// <summary>
/// Moves a spa tool to the finger while it is held down, so the player rubs the tool over the
/// face; the tool keeps its own z.
/// </summary>
public class DragScript : MonoBehaviour {
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButton(0))
        {
            Vector3 fingerpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            fingerpos.z = this.transform.position.z;
            this.transform.position = fingerpos;
        }
	}
}
