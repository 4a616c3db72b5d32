using UnityEngine;
[System.Serializable]
public class Ripple : MonoBehaviour
{
    public Renderer rend;

    // code to scale a square and fade out
    public Ripple()
    {
    }

    public virtual void Start() => this.rend = this.GetComponent<Renderer>();

    public virtual void reset()
    {
        // Reset sets scale x/z and alpha back to 1 so a reused ripple starts fresh.
        int x = 1;
        Vector3 scale = this.transform.localScale;
        scale.x = (float)x;
        this.transform.localScale = scale;
        int y = 1;
        scale = this.transform.localScale;
        scale.z = (float)y;
        this.transform.localScale = scale;
        int a = 1;
        var color = this.rend.material.color;
        color.a = (float)a;
        this.rend.material.color = color;
    }

    public virtual void Update()
    {
        // It grows 10% and fades 10% per frame, not per second, and stops below 0.1 alpha after
        // about 22 frames.
        if (!(this.rend.material.color.a <= 0.1f))
        {
            float x = this.transform.localScale.x * 1.1f;
            Vector3 scale = this.transform.localScale;
            scale.x = x;
            this.transform.localScale = scale;
            float x2 = this.transform.localScale.z * 1.1f;
            scale = this.transform.localScale;
            scale.z = x2;
            this.transform.localScale = scale;
            float a = this.rend.material.color.a * 0.9f;
            var color = this.rend.material.color;
            color.a = (float)a;
            this.rend.material.color = color;
        }
    }

    public virtual void Main()
    {
    }
}
