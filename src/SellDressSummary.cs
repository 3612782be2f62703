/*
 * Runs the sale confirmation screen. ShowSaleSummary clears earlier rows, stores the two callbacks
 * and builds one sequence: the panel slides up, the five rows are revealed 0.5 s apart with a
 * sound, and then both buttons pop in. A left click while that sequence is alive jumps everything
 * to its end state. Confirm disables the buttons, plays gold particles and raises the purse, then
 * invokes the confirm callback. Cancel slides the screen away and invokes the cancel callback
 * straight away.
 */
using System;
using PrimeTween;
using Framework;
using System.Collections.Generic;
using SoundManager;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class SellDressSummary : MonoBehaviour
{
    [SerializeField] private SellDressLineItem lineItemPrefab;
    [SerializeField] private Transform lineItemParent;
    [SerializeField] private GameObject linePrefab;
    [SerializeField] private Button continueButton;
    [SerializeField] private Button cancelButton;
    [SerializeField] private SellDressPurseParticle goldParticles;
    [SerializeField] private RectTransform summaryPanel;
    [SerializeField] private RectTransform purse;
    [SerializeField] private ParticleSystem streakParticles;
    [SerializeField] private ParticleSystem sparkleParticles;
    
    private Sequence _sequence;
    
    private List<SellDressLineItem> _lineItems;

    private System.Action _onConfirm;
    private System.Action _onCancel;
    
    
    void Awake() {
        _lineItems = new List<SellDressLineItem>();
    }
    
    void Update() {
        // Only on the frame the left button goes down, and only while the reveal sequence is still
        // running.
        if (Input.GetMouseButtonDown(0) && _sequence.isAlive) {
            InterruptTweens();
        }
    }
    
    public void ShowSaleSummary(Dress.SaleDataItem data, System.Action onConfirm, System.Action onCancel) {
	    
	    _onConfirm = onConfirm;
	    _onCancel = onCancel;
	    
		lineItemParent.DestroyChildren();
		_lineItems.Clear();
	    
		// Buttons start hidden at zero scale and are made interactable again, because Confirm
		// disables them.
		continueButton.transform.localScale = Vector3.zero;
	    cancelButton.transform.localScale = Vector3.zero;
	    continueButton.interactable = true;
	    cancelButton.interactable = true;
	    
		summaryPanel.anchoredPosition = summaryPanel.anchoredPosition.WithY(-640f);
		purse.anchoredPosition = purse.anchoredPosition.WithY(-220f);

		// The bonus entries are percentages, and the row shows them as bare numbers.
		var lineData = new List<(string, int)> {
			(LocalizedContent.Format(UiTemplates.SaleMaterials), data.Materials),
			(LocalizedContent.Format(UiTemplates.SaleLabour), data.Labour),
			(LocalizedContent.Format(UiTemplates.SaleQualityBonus), data.QualityBonusPercent),
			(LocalizedContent.Format(UiTemplates.SalePrestigeBonus), data.PrestigeBonusPercent),
			(LocalizedContent.Format(UiTemplates.SaleSellPrice), data.SellPrice),
		};
		
		_sequence = Sequence.Create()
			.Chain(Tween.UIAnchoredPositionY(summaryPanel, 190f, 0.7f, Ease.OutCubic));
		

		for (var i = 0; i < lineData.Count; i++) {
			var item = Instantiate(lineItemPrefab, lineItemParent);
			_lineItems.Add(item);
			// Every row counts up from 0. Odd rows (1 and 3) get the bright background, and only
			// the last row, the sell price, counts as final: it gets the long count, the sprite
			// and the sounds.
			item.Setup(lineData[i].Item1, lineData[i].Item2, 0, i % 2 > 0, i >= lineData.Count - 1);
			// item is declared inside the loop, so each callback reveals its own row.
			_sequence.ChainCallback(() => {
				item.Show();
                SingletonBehaviour<SoundController>.Instance.sellLineReveal.Play();
			});
			_sequence.ChainDelay(0.5f);
			// For i of 3 and 4, a separator is created right away, outside the sequence, so it
			// follows those rows in the hierarchy from the start.
			if (i >= lineData.Count - 2) {
				Instantiate(linePrefab, lineItemParent);
			}
		}

		_sequence.ChainCallback(() =>
		{
			continueButton.transform.localScale = Vector3.zero;
			cancelButton.transform.localScale = Vector3.zero;
		});
		
	    _sequence.Chain(Tween.Scale(continueButton.transform, 1f, 0.7f, Ease.OutElastic))
	        .Group(Tween.Scale(cancelButton.transform, 1f, 0.7f, Ease.OutElastic));
	    }

	/// <summary>
	/// Puts the panel at its final height and finishes every row. The button pop-ins are restarted
	/// as free tweens outside _sequence, so a further click does not interrupt them.
	/// </summary>
	private void InterruptTweens() {
		_sequence.Stop();
		foreach (var item in _lineItems) {
			item.CompleteAnimations();
		}
		summaryPanel.anchoredPosition = summaryPanel.anchoredPosition.WithY(190f);
		purse.anchoredPosition = purse.anchoredPosition.WithY(-220f);
		continueButton.transform.localScale = Vector3.zero;
		cancelButton.transform.localScale = Vector3.zero;
		Tween.Scale(continueButton.transform, 1f, 0.7f, Ease.OutElastic);
		Tween.Scale(cancelButton.transform, 1f, 0.7f, Ease.OutElastic);
	}

	public void Confirm()
	    {
		    // Disabling both buttons stops a second confirm or a cancel during the payout
		    // animation.
		    continueButton.interactable = false;
		    cancelButton.interactable = false;
		    
			SingletonBehaviour<SoundController>.Instance.sellConfirmClicked.Play();
			goldParticles.particles.Play();
		    var emission = goldParticles.particles.emission;
		    emission.enabled = true;
		    goldParticles.ResetForces();
		    
		    // The purse rises over 0.5 s, the sparkle and streak particles start, and gold
		    // emission stops after 1 s. After another 1 s the confirm callback runs; the panel
		    // itself is not hidden here.
		    var sequence = Sequence.Create()
		        .Chain(Tween.UIAnchoredPositionY(purse, 228f, 0.5f, Ease.OutCubic))
			    .ChainCallback(() => sparkleParticles.Play())
			    .ChainCallback(() => streakParticles.Play())
			    .ChainDelay(1f)
			    .ChainCallback(() =>
			    {
				    var e = goldParticles.particles.emission;
				    e.enabled = false;
			    })
			    .ChainDelay(1f);

		    sequence.OnComplete(() => {
				_onConfirm?.Invoke();
			});  		    
	    }

	    /// <summary>
	    /// The cancel callback runs at once, without waiting for the slide-out.
	    /// </summary>
	    public void Cancel() {
		    Hide();
		    _onCancel?.Invoke();
	    }
	    
	    
	    /// <summary>
	    /// The purse drops over 0.3 s, and the panel starts 0.07 s later for 0.23 s, so both finish
	    /// at 0.3 s before the object is deactivated.
	    /// </summary>
	    public void Hide() {
			var sequence = Sequence.Create()
				.Chain(Tween.UIAnchoredPositionY(purse, -220f, 0.3f, Ease.OutCubic))
				.Insert(0.07f, Tween.UIAnchoredPositionY(summaryPanel, -840f, 0.23f, Ease.OutCubic));
			sequence.OnComplete(() => gameObject.SetActive(false));
		}
}
