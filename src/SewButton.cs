/*
 * A world-space button for a panel join that turns to face the camera and keeps a steady on-screen
 * size by scaling with camera distance. When its world z is above zero it fades out and stops
 * taking raycasts; otherwise it fades in. While the pointer is over it, the registered pins pulse
 * in scale, and on exit they return to scale 1. ItsSewingTime passes this button to onClick.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SewButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    public float screenSizeFactor = 1f;
    public PanelJoin join;
    public System.Action<SewButton> onClick;
    public Image image;

    private bool highlighted = false;
    
    private List<GameObject> pins = new List<GameObject>();

    void Start()
    {
        // A world-space canvas needs an event camera to receive pointer raycasts.
        GetComponent<Canvas>().worldCamera = Camera.main;

        // The starting alpha is set directly, so the button does not fade in when it spawns.
        if (transform.position.z > 0f) {
            image.color = image.color.WithAlpha(0f);
        } else {
            image.color = image.color.WithAlpha(1f);
        }
    }
    
    private void LateUpdate()
    {
        var camera = Camera.main;
        transform.forward = camera.transform.forward; // Make it face the camera

        if (transform.position.z > 0f) {
            // It fades out at 4 per second, taking 0.25 s from full, and fades back in at 1 per
            // second.
            image.color = image.color.WithAlpha(Mathf.MoveTowards(image.color.a, 0f, Time.deltaTime*4f));
            GetComponent<GraphicRaycaster>().enabled = false;
        } else {
            image.color = image.color.WithAlpha(Mathf.MoveTowards(image.color.a, 1f, Time.deltaTime));
            GetComponent<GraphicRaycaster>().enabled = true;
        }

        if (highlighted) {
            for (int i = 0; i < pins.Count; i++) {
                // Each pin is 0.75 rad out of phase with the previous one, so the pins pulse in a
                // wave between 0.75 and 1.25 scale.
                pins[i].transform.localScale = Vector3.one * (1f + 0.25f * Mathf.Sin(Time.time * 4f + i*0.75f));
            }
        }
        
        var distanceToCamera = Vector3.Distance(camera.transform.position, transform.position);
        // With screenSizeFactor 1, a button 10 units away gets scale 10. Doubling the distance
        // doubles the scale, which offsets the perspective shrink.
        transform.localScale = Vector3.one * distanceToCamera * screenSizeFactor;
    }

    public void RegisterPin(GameObject pin) {
        pins.Add(pin);
    }
    
    public void ItsSewingTime() {
        onClick?.Invoke(this);
    }

    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
    {
        highlighted = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        highlighted = false;
        for (int i = 0; i < pins.Count; i++) {
            pins[i].transform.localScale = Vector3.one;
        }
    }
}
