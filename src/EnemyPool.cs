/*
 * Holds the scene's enemy objects and activates one by index, at random, or by tournament and
 * stage. Each activation is recorded in last, which Blood and EndlessMode read to find the active
 * fighter. These objects are not hidden on Awake.
 */
using UnityEngine;
using System;

public class EnemyPool : MonoBehaviour {

    public static EnemyPool instance;

    public GameObject[] objects;

    public GameObject last;

    public Tournament[] tournaments;

    // Use this for initialization
    void Awake() {
        instance = this;
    }

    public int poolLenght() {
        return objects.Length;
    }

    public void EnableByInt(int i) {
        // A bad index throws IndexOutOfRangeException, which is caught and logged, leaving last
        // unchanged.
        try {
            GameObject go = objects[i];
            go.SetActive(true);
            last = go;
        } catch {
            Debug.LogWarning("Wrong #");
        }
    }

    public void EnableRandom() {
        GameObject go = objects[UnityEngine.Random.Range(0, objects.Length)];
        go.SetActive(true);
        last = go;
    }



    public void EnableByStage(int tournament, int stage) {
        GameObject go = tournaments[tournament].enemys[stage];
        go.SetActive(true);
        last = go;
    }

    [Serializable]
    public class Tournament {
        [HideInInspector]
        public string name;
        public GameObject[] enemys;
    }

}
