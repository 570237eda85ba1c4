/*
 * Relays UnityIAP's purchase-end and restore events to inspector events while this component is
 * enabled, and exposes buying and restoring as methods that buttons can call.
 */
using UnityEngine;
using UnityEngine.Events;

public class Purchasing : MonoBehaviour {
    public UnityEvent OnPurchaseEnd;
    public UnityEvent OnTransactionsRestored;

    void OnEnable()
    {
        // Each listener added here is removed in OnDisable, so a disabled object gets no
        // callbacks.
        UnityIAP.onPurchaseEnd.AddListener(OnPurchaseEnd.Invoke);
        UnityIAP.onTransactionsRestored.AddListener(OnTransactionsRestored.Invoke);
    }

    void OnDisable()
    {
        UnityIAP.onPurchaseEnd.RemoveListener(OnPurchaseEnd.Invoke);
        UnityIAP.onTransactionsRestored.RemoveListener(OnTransactionsRestored.Invoke);
    }

    public void BuyProduct(int i)
    {
        UnityIAP.BuyProduct(i);
    }

    public void RestoreTransactions()
    {
        UnityIAP.RestoreTransactions();
    }
}
