/*
 * Animates a single droplet icon in the in-game UI. It grows from zero scale to full over its
 * first second and tints to a full or empty colour on request. After SelfDestruct it shrinks back
 * to zero over a second and destroys its GameObject. The same age counter times both the grow and
 * the shrink.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiDroplet : MonoBehaviour
{
    public Image dropletImage;
    private bool autoKill;
    private bool appear;
    private float age;
    
    Color fullColor = new Color(252/255.0f, 1.0f, 0.0f, 1.0f);
    Color fullColorScheisse = new Color(126 / 256.0f, 90 / 256.0f, 53 / 256.0f, 1.0f);
    Color emptyColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

    public void SetFull()
    {
        // Play mode 2 uses the fullColorScheisse tint; every other mode uses fullColor.
        if (GameService.Instance.playerAccount.PlayMode == 2) {
            dropletImage.CrossFadeColor(fullColorScheisse, 0.25f, true, false);
        }
        else {
            dropletImage.CrossFadeColor(fullColor, 0.25f, true, false);
        }
    }

    public void SetEmpty()
    {
        dropletImage.CrossFadeColor(emptyColor, 0.25f, true, false);
    }

    public void Start()
    {
        appear = true;
        age = 0;
        GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
    }
    
    void Update()
    {
        if (appear) {
            age += Time.deltaTime;
            float f = Utils.smoothstep(0, 1.0f, Mathf.Clamp01(age));
            GetComponent<RectTransform>().localScale = new Vector3(f, f, f);
            if (age > 1.0f) {
                appear = false;
            }
        }
        if (autoKill) {
            age += Time.deltaTime;
            float f = Utils.smoothstep(0f, 1f, 1.0f-Mathf.Clamp01(age));
            GetComponent<RectTransform>().localScale = new Vector3(f, f, f);
            if (age > 1.0f) {
                Destroy(gameObject);
            }
        }
    }

    public void SelfDestruct()
    {
        // Resetting age restarts the one-second timer that Update uses for the shrink.
        age = 0;
        autoKill = true;
    }
}
