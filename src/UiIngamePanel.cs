/*
 * Shows the current level's name, its description and a row of droplet icons, one per pee drop.
 * EventLevelStart rebuilds the row and fades the texts in. EventSetPeeLeft marks droplets full or
 * empty by the remaining count, and EventLevelHide fades the texts out and lets each droplet
 * shrink away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UiIngamePanel : MonoBehaviour
{
    public Text LevelNameText;
    public Text LevelDescText;
    public GameObject DropletContainer;
    public GameObject DropletUiPrefab;
    private List<GameObject> droplets = new List<GameObject>();
    
    void Awake()
    {
        // A zero duration hides both texts at once so they can fade in when a level starts.
        LevelNameText.CrossFadeAlpha(0.0f, 0.0f, true);
        LevelDescText.CrossFadeAlpha(0.0f, 0.0f, true);
    }

    void EventLevelStart(Level _level)
    {
        for (int i = 0; i < droplets.Count; i++) {
            Destroy(droplets[i].gameObject);
        }
        droplets.Clear();

        for (int i = 0; i < _level.PeeDropCount; i++) {
            GameObject o = Instantiate(DropletUiPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            o.transform.SetParent(DropletContainer.gameObject.transform, false);
            // Inserting at the front reverses creation order, so droplets[0] is the newest icon.
            droplets.Insert(0,o);
            o.GetComponent<UiDroplet>().SetFull();
        }

        if (LevelNameText != null) {
            LevelNameText.text = _level.LevelName;
        }

        if (LevelDescText != null) {
            LevelDescText.text = _level.LevelDesc;
        }

        LevelNameText.CrossFadeAlpha(1.0f, Utils.levelPanelFadeTime, true);
        LevelDescText.CrossFadeAlpha(1.0f, Utils.levelPanelFadeTime, true);
    }
    
    void EventLevelHide()
    {
        LevelNameText.CrossFadeAlpha(0.0f, Utils.levelPanelFadeTime, true);
        LevelDescText.CrossFadeAlpha(0.0f, Utils.levelPanelFadeTime, true);
        for (int i = 0; i < droplets.Count; i++) {
            droplets[i].GetComponent<UiDroplet>().SelfDestruct();
        }
        droplets.Clear();
    }

    void EventSetPeeLeft(int _count)
    {
        for (int i = 0; i < droplets.Count; i++) {
            // With 5 droplets and _count 3, indices 0 to 2 stay full, while 3 and 4, the first two
            // created, turn empty.
            if (i >= _count) {
                droplets[i].GetComponent<UiDroplet>().SetEmpty();
            }
            else {
                droplets[i].GetComponent<UiDroplet>().SetFull();
            }
        }
    }
}
