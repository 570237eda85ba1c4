/*
 * Unity component that stores a hero's id, name and price in serialized public fields.
 */
using UnityEngine;

public class Hero : MonoBehaviour
{   

    public int id;
    public string name;
    public int price;
}
