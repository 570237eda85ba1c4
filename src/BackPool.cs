/*
 * Holds the scene's background objects and hides them all on Awake. It turns one on by index, at
 * random, by tournament stage, or from the static current index that EndlessMode sets. Nothing
 * here turns a background back off.
 */
using UnityEngine;
using System;

public class BackPool : MonoBehaviour {

    /// <summary>
    /// Being static, the index keeps its value across scene reloads, so the same background returns
    /// when a round reloads the level.
    /// </summary>
    public static int current;
    public static BackPool instance;

    public GameObject[] objects;

    public Tournament[] tournaments;
	// Use this for initialization
	void Awake () {
        instance = this;

        foreach (GameObject go in objects) {
            go.SetActive(false);
        }
	}
	
    public int poolLenght() {
        return objects.Length;
    }

    public void EnableByInt(int i) {
        objects[i].SetActive(true);
    }

    public void EnableRandom() {
        objects[UnityEngine.Random.Range(0, objects.Length)].SetActive(true);
    }


    
    public void EnableByStage(int tournament, int stage) {
        tournaments[tournament].enemys[stage].SetActive(true);
    }
    
    public void EnableCurrent() {
        EnableByInt(current);
    }

    [Serializable]
    public class Tournament {
        [HideInInspector]
        public string name;
        public GameObject[] enemys;
    }
}
