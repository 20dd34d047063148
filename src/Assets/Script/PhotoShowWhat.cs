/*
 * Loads a sprite into each photo button whose index has a saved "photo"+i key, and wires the
 * button to open a large view. Refresh runs on every enable. A click reads the clicked object's
 * name to choose the large sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PhotoShowWhat : MonoBehaviour {
    public Image BigPhoto;
    public GameObject BigPhotoPanel;
    public static PhotoShowWhat Instance;
    public List<Transform> PhotoList = new List<Transform>();
    private string SendMeg = string.Empty;
    private void Awake()
    {
        Instance = this;
    }
    void OnEnable()
    {
        RefreshPhotoShow();
    }
    public void RefreshPhotoShow()
    {        
        for (int i = 0; i < PhotoList.Count; i++)
        {
            if (PlayerPrefs.HasKey("photo" + i))
            {           
                PhotoList[i].GetComponent<Image>().sprite = Resources.Load ("photo" + i, typeof(Sprite)) as Sprite;
                // Removing the listener before adding it keeps repeated refreshes from stacking
                // duplicate handlers. Indexes without a key keep their sprite and get no handler.
                PhotoList[i].GetComponent<Button>().onClick.RemoveListener(ShowBigPhoto);
                PhotoList[i].GetComponent<Button>().onClick.AddListener(ShowBigPhoto);               
            }
        }
    }
    public void ShowBigPhoto()
    {
        // The button's GameObject name picks the resource. For example, a button named "3" loads
        // "defaet3".
        SendMeg = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        print(SendMeg);   
        BigPhoto.sprite = Resources.Load ("defaet" + SendMeg, typeof(Sprite)) as Sprite;
        BigPhotoPanel.SetActive(true);
    }
}
