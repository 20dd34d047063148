/*
 * On click, adds an inventory item built from this object's EventController, tagged with the
 * current level's IndexNum.
 */
using UnityEngine;
using UnityEngine.UI;

public class Operation_Click : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Button>().onClick.AddListener(ClickStart);
	}
	
    public void ClickStart()
    {
        print(transform.name);
        InventotyOperation.InventotyInstance.CreateInventoryItem(transform.GetComponent<EventController>(),LevelItemOperation.Instance.IndexNum);
    }

}
