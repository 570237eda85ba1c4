/*
 * Parents two particle systems to fighters' heads and bursts blood from one when that head's
 * onStrike event fires. Player one's head comes from PlayerPool. The second head is player two's
 * when present, otherwise it is the last enemy EnemyPool enabled. Init therefore needs those pools
 * to have enabled their fighters before Start.
 */
using UnityEngine;

public class Blood : MonoBehaviour {

    [SerializeField]
    ParticleSystem blood1;
    [SerializeField]
    ParticleSystem blood2;

    Transform p1head;
    Transform p2head;

    [SerializeField]
    int particleCountMin;
    [SerializeField]
    int particleCountMax;

    // Use this for initialization
    void Start() {
        Init();
    }

    public void EmiteBloodP1() {
        // The int overload of Random.Range excludes the maximum, so min 3 and max 6 emit 3 to 5
        // particles, and equal bounds emit exactly min.
        blood1.Emit(Random.Range(particleCountMin, particleCountMax));
    }

    public void EmiteBloodP2() {
        blood2.Emit(Random.Range(particleCountMin, particleCountMax));
    }

    void Init() {
        if (PlayerPool.instance.p1) {
            Head p1 = PlayerPool.instance.p1.GetComponent<PlayerController>().head;
            p1.onStrike.AddListener(EmiteBloodP1);
            p1head = p1.transform;
            // The emitter is moved onto the head before parenting so it follows the head;
            // localScale is then set to one so it takes on the head's scale.
            blood1.transform.position = p1head.position;
            blood1.transform.SetParent(p1head);
            blood1.transform.localScale = Vector3.one;
        }

        if (PlayerPool.instance.p2) {
            Head p2 = PlayerPool.instance.p2.GetComponent<PlayerController>().head;
            p2.onStrike.AddListener(EmiteBloodP2);
            p2head = p2.transform;
            blood2.transform.position = p2head.position;
            blood2.transform.SetParent(p2head);
            blood2.transform.localScale = Vector3.one;
        } else {
            // With no second player, the enemy most recently enabled by EnemyPool gets the second
            // emitter instead.
            if (EnemyPool.instance.last) {
                Head last = EnemyPool.instance.last.GetComponent<PlayerController>().head;
                last.onStrike.AddListener(EmiteBloodP2);
                p2head = last.transform;
                blood2.transform.position = p2head.position;
                blood2.transform.SetParent(p2head);
                blood2.transform.localScale = Vector3.one;
            }
        }
    }
}
