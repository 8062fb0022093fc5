/*
 * Holds one assigned parts object; its Start and Update do nothing.
 */
using UnityEngine;

public class Flower : MonoBehaviour
{
    public GameObject parts;

    void Start()
    {
    }

    void Update()
    {
    }
}
