/*
 * A MonoBehaviour whose Start and Update bodies are empty, so it runs no logic of its own.
 */
using UnityEngine;

public class ScissorRest : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
}
