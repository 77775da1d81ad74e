/*
 * Shows a currency balance in a label, refreshed from stored funds each frame and animated by a
 * counting coroutine after each successful purchase.
 */
using UnityEngine;
using System.Collections;
using SIS;

public class UpdateFunds : MonoBehaviour {
    public UILabel label;
    public string currency;

    private int curValue;

	void Start () {
        IAPManager.purchaseSucceededEvent += UpdateValue;
	}

    void Update()
    {
        if (!DBManager.GetInstance())
        {
            return;
        }
        int value = DBManager.GetFunds(currency);
        label.text = value.ToString();
        curValue = value;
    }

    void OnDestroy()
    {
        IAPManager.purchaseSucceededEvent -= UpdateValue;
    }

    void UpdateValue(string s)
    {
        // Stops a count that is still running so that two counts never write the label at once.
        StopCoroutine("CountTo");
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine("CountTo", DBManager.GetFunds(currency));
        }
    }

    public float duration = 2f;
    
    IEnumerator CountTo(int target)
    {
        int start = curValue;
        float timer = 0;

        while (timer < duration)
        {
            float progress = timer / duration;
            // Example: start 100, target 300, progress 0.5 gives 200; the cast truncates.
            curValue = (int)Mathf.Lerp(start, target, progress);
            label.text = curValue + string.Empty;
            yield return null;

            timer += Time.deltaTime;
        }
        // The loop ends before progress reaches 1, so the exact target is set here.
        curValue = target;
        label.text = curValue + string.Empty;
    }
}
