/*
 * Tuning tool for enemy AI. It is a singleton that persists across loads but only stays alive
 * while its first scene is active. Load spawns the enemy whose id is typed in id_0 and writes that
 * enemy's AI values into the input fields. Start spawns the enemy and the current hero, waits for
 * the end of the frame, and then copies the fields back into the AI. Start runs at first start and
 * again after each reload of the scene while play is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestMode : MonoBehaviour {

    public static TestMode instance;

    /// <summary>
    /// The scene name is taken in the first Awake; loading any other scene destroys the tool.
    /// </summary>
    private string scene;

    public Text id_0;
    public Text field_1;
    public Text field_2_0;
    public Text field_2_1;
    public Text field_3_0;
    public Text field_3_1;
    public Text field_4;
    public Text field_5_0;
    public Text field_5_1;
    public Text field_6_0;
    public Text field_6_1;
    public Text field_7_0;
    public Text field_7_1;
    public Text field_8;
    public Text field_9_0;
    public Text field_9_1;
    /// <summary>
    /// Set through Play; it decides whether a reload re-applies the field values.
    /// </summary>
    public bool play;
    public Canvas canvas;

    public void Play(bool b)
    {
        play = b;
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            scene = SceneManager.GetActiveScene().name;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A copy brought in by reloading the scene is destroyed, so the first instance keeps
            // its typed values.
            Destroy(gameObject);
        }
    }

    void OnLevelWasLoaded(int level)
    {
        if (SceneManager.GetActiveScene().name != scene)
        { Destroy(gameObject); }
        else if (play)
        { StartCoroutine(Start()); }
    }

	IEnumerator Start () {
        print("Start");
        EnemyPool.instance.EnableByInt(ParseToInt(id_0));
        PlayerPool.instance.p1EnableByInt(HeroselectManager.currentHero);

        yield return new WaitForEndOfFrame();

        // The AI is taken from the pool's last enemy only after the yield, following the enable
        // call above.
        AI ai = EnemyPool.instance.last.GetComponent<AI>();

        // Field 1 holds the enum's integer value, matching the (int) cast that Load writes.
        ai.dontMoveWhenHitEnum = (Enums.isRandom) ParseToInt(field_1);
        ai.hitDistanceRange = new Vector2(ParseToFloat(field_2_0), ParseToFloat(field_2_1));
        ai.hitDistanceRandom = new Vector2(ParseToFloat(field_3_0), ParseToFloat(field_3_1));
        ai.handDelay = ParseToFloat(field_4);
        ai.handDelayRandom = new Vector2(ParseToFloat(field_5_0), ParseToFloat(field_5_1));
        ai.moveDistanceRange = new Vector2(ParseToFloat(field_6_0), ParseToFloat(field_6_1));
        ai.moveDistanceRandom = new Vector2(ParseToFloat(field_7_0), ParseToFloat(field_7_1));
        ai.moveDelay = ParseToFloat(field_8);
        ai.moveDelayRandom = new Vector2(ParseToFloat(field_9_0), ParseToFloat(field_9_1));
    }

    public void StartLoad()
    {
        StartCoroutine(Load());
    }

    IEnumerator Load() {
        EnemyPool.instance.EnableByInt(ParseToInt(id_0));

        yield return new WaitForEndOfFrame();

        AI ai = EnemyPool.instance.last.GetComponent<AI>();

        // Writes into the parent InputField rather than into the Text, so the input field keeps
        // the value as its own text.
        field_1.GetComponentInParent<InputField>().text = (int)ai.dontMoveWhenHitEnum + "";
        field_2_0.GetComponentInParent<InputField>().text = ai.hitDistanceRange.x + "";
        field_2_1.GetComponentInParent<InputField>().text = ai.hitDistanceRange.y + "";
        field_3_0.GetComponentInParent<InputField>().text = ai.hitDistanceRandom.x + "";
        field_3_1.GetComponentInParent<InputField>().text = ai.hitDistanceRandom.y + "";
        field_4.GetComponentInParent<InputField>().text = ai.handDelay + "";
        field_5_0.GetComponentInParent<InputField>().text = ai.handDelayRandom.x + "";
        field_5_1.GetComponentInParent<InputField>().text = ai.handDelayRandom.y + "";
        field_6_0.GetComponentInParent<InputField>().text = ai.moveDistanceRange.x + "";
        field_6_1.GetComponentInParent<InputField>().text = ai.moveDistanceRange.y + "";
        field_7_0.GetComponentInParent<InputField>().text = ai.moveDistanceRandom.x + "";
        field_7_1.GetComponentInParent<InputField>().text = ai.moveDistanceRandom.y + "";
        field_8.GetComponentInParent<InputField>().text = ai.moveDelay + "";
        field_9_0.GetComponentInParent<InputField>().text = ai.moveDelayRandom.x + "";
        field_9_1.GetComponentInParent<InputField>().text = ai.moveDelayRandom.y + "";
    }

    /// <summary>
    /// TryParse leaves 0 on failure, so "abc" or an empty field becomes 0. Parsing uses the current
    /// culture, as does the float-to-text in Load, so the values round-trip.
    /// </summary>
    private float ParseToFloat(Text text)
    {
        float f = 0;
        float.TryParse(text.text, out f);
        return f;
    }

    private int ParseToInt(Text text)
    {
        int i = 0;
        int.TryParse(text.text, out i);
        return i;
    }	
}
