/*
 * Animates one pooled ripple. reset brings the x and z scale back to 1 and the alpha to 1. Each
 * frame after that the x and z scale grow by 10% and the alpha falls by 10%, until the alpha
 * reaches 0.1.
 */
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
        Vector3 scale = this.transform.localScale;
        scale.x = 1;
        this.transform.localScale = scale;
        scale = this.transform.localScale;
        scale.z = 1;
        this.transform.localScale = scale;
        var color = this.rend.material.color;
        color.a = 1;
        this.rend.material.color = color;
    }

    public virtual void Update()
    {
        // Starting from alpha 1, 0.9 to the 22nd power is about 0.098, so growth stops after about
        // 22 frames with a scale near 8.1.
        if (!(this.rend.material.color.a <= 0.1f))
        {
            Vector3 scale = this.transform.localScale;
            scale.x = this.transform.localScale.x * 1.1f;
            this.transform.localScale = scale;
            scale = this.transform.localScale;
            scale.z = this.transform.localScale.z * 1.1f;
            this.transform.localScale = scale;
            var color = this.rend.material.color;
            color.a = this.rend.material.color.a * 0.9f;
            this.rend.material.color = color;
        }
    }

    public virtual void Main()
    {
    }
}
