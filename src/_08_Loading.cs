/*
 * Hides its own object once 關閉時間 seconds have passed after Start.
 */
using UnityEngine;

public class _08_Loading : MonoBehaviour
{
    //關閉 Loading
    public float 關閉時間 = 0.5f;
    void Start()
    {
        // The delay is read once here, so changing the field later has no effect.
        Invoke("_Close", 關閉時間);
    }

    void Update()
    {
        
    }
    public void _Close()
    {
        this.gameObject.SetActive(false);
    }
  
}
