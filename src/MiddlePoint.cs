/*
 * Empty component; its Start and Update hold no code.
 */
using UnityEngine;

public class MiddlePoint : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
