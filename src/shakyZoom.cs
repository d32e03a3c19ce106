/// <summary>
/// When the component is enabled, a coroutine records the camera's orthographic size, then
/// repeatedly sets it to a random value within ShakyAmount of that size, waiting a random time up
/// to speed seconds between changes.
/// </summary>
[System.Serializable]
public class shakyZoom : UnityEngine.MonoBehaviour
{
    public float ShakyAmount;
    
    public float speed;
    
    private float FirstZoom;
    
    public shakyZoom()
    {
        this.ShakyAmount = 1;
        this.speed = 0.5f;
    }
    
    public virtual void OnEnable()
    {
        this.StartCoroutine_Auto(this.Shake());
    }
    
    public virtual System.Collections.IEnumerator Shake()
    {
        // Captured each time Shake starts, so re-enabling uses whatever size the camera has then
        // as the centre.
        this.FirstZoom = ((UnityEngine.Camera)this.GetComponent(typeof(UnityEngine.Camera))).orthographicSize;
        for (; ; )
        {
            ((UnityEngine.Camera)this.GetComponent(typeof(UnityEngine.Camera))).orthographicSize = UnityEngine.Random.Range(this.FirstZoom - this.ShakyAmount, this.FirstZoom + this.ShakyAmount);
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.001f, this.speed));
        }
    }
    
    public virtual void Main()
    {
    }
}
