using UnityEngine;

public class LoadingScreen : MonoBehaviour {

    public float loadTime = 1;
    /// <summary>
    /// Stays at -1 until startTimer, then counts seconds up to loadTime.
    /// </summary>
    public float loadTimer = -1;

    public void startTimer()
    {
        loadTimer = 0;
    }

    void Update () {
        if (loadTimer >= 0)
        {
            loadTimer += Time.deltaTime;
            if (loadTimer > loadTime)
            {
                loadTimer = -1;
                Application.LoadLevel("Gameplay");
            }
        }
    }
}
