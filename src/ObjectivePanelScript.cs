using UnityEngine;

/// <summary>
/// Pauses game time while this panel is enabled and resumes it when disabled.
/// </summary>
public class ObjectivePanelScript : MonoBehaviour {

    void OnEnable()
    {
        Time.timeScale = 0.0f;
    }

    void OnDisable()
    {
        Time.timeScale = 1.0f;
    }
}
