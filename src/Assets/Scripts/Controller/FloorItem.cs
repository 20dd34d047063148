/*
 * Toggles between two alternative visuals, keeping exactly one of the open and closed objects
 * active at a time.
 */
using UnityEngine;

public class FloorItem : MonoBehaviour
{
    public GameObject OpenPhoto;
    public GameObject ClosePhoto;

    public void OpenState()
    {
        OpenPhoto.SetActive(true);
        ClosePhoto.SetActive(false);
    }

    public void CloseState()
    {
        OpenPhoto.SetActive(false);
        ClosePhoto.SetActive(true);
    }
}
