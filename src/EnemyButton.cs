/*
 * Configures a button that represents an enemy. At most one of its state objects is visible, and
 * every listed head image and label gets the shared sprite and text. Set applies the serialized
 * currentState and can be run from the inspector context menu; SetState switches the state at
 * runtime.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyButton : MonoBehaviour {

    public enum State { State0, State1, State2, State3 }

    int ID;
    [Header("   Text")]
    public string text;
    public Text[] texts;

    [Header("   Head")]
    public Sprite headSprite;
    public Image[] headImages;

    [SerializeField]
    State currentState;

    [Header("  State")]
    public GameObject[] states = new GameObject[4];

    [ContextMenu("Set")]
    public void Set() {
        for (int i = 0; i < states.Length; i++) {
            // Only the object whose index equals currentState stays active; all others are hidden.
            states[i].SetActive((int)currentState == i ? true : false);
        }

        foreach (var img in headImages) {
            img.sprite = headSprite;
            img.SetNativeSize();
        }

        foreach (var txt in texts) {
            txt.text = text;
        }
    }

    /// <summary>
    /// An index outside the array hides every state object, and the cast still stores that value in
    /// currentState.
    /// </summary>
    public void SetState(int state) {
        for (int i = 0; i < states.Length; i++) {
            states[i].SetActive(state == i ? true : false);
        }
        currentState = (State)state;
    }

}
