/*
 * Plays the shared SoundController's hover sound when the pointer enters this element, and its
 * click sound when the element is clicked.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using Framework;
using SoundManager;

public class ButtonSounds : MonoBehaviour, IPointerEnterHandler, IPointerClickHandler {
    public void OnPointerEnter(PointerEventData eventData) {
        SingletonBehaviour<SoundController>.Instance.buttonHover.Play();
    }

    public void OnPointerClick(PointerEventData eventData) {
        SingletonBehaviour<SoundController>.Instance.buttonClick.Play();
    }


}
