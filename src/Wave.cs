/*
 * Animates a water mesh on the CPU. The vertex positions are captured once as a base. Each frame,
 * every vertex's height is set to its base plus a sine wave, scaled by scale and driven by time
 * and its coordinates, plus Perlin noise scaled by noiseStrength.
 */
using UnityEngine;
[System.Serializable]
public class Wave : MonoBehaviour
{

    public float scale;
    public float speed;
    public float noiseStrength;
    public float noiseWalk;
    Vector3[] baseHeight;

    public Wave()
    {
        this.scale = 10;
        this.speed = 1;
        this.noiseStrength = 4;
        this.noiseWalk = 0.001f;
    }

    public virtual void Update()
    {
        // MeshFilter.mesh gives this object its own copy of the mesh, so the shared asset is not
        // deformed.
        Mesh mesh = this.GetComponent<MeshFilter>().mesh;
        if (this.baseHeight == null)
        {
            // Captured only once, so each frame's offsets are worked out from the base and never
            // build up.
            this.baseHeight = mesh.vertices;
        }
        Vector3[] vertices = new Vector3[this.baseHeight.Length];
        for (int i = 0; i < vertices.Length; ++i)
        {
            Vector3 vertex = this.baseHeight[i];
            vertex.y += Mathf.Sin(Time.time * this.speed + this.baseHeight[i].x + this.baseHeight[i].y + this.baseHeight[i].z) * this.scale;
            // PerlinNoise returns values near 0 to 1, so with noiseStrength 4 the noise lifts a
            // vertex by up to about 4 units. The sine adds up to ±10 with scale 10.
            vertex.y += Mathf.PerlinNoise(this.baseHeight[i].x + this.noiseWalk, this.baseHeight[i].y + Mathf.Sin(Time.time * 0.1f)) * this.noiseStrength;
            vertices[i] = vertex;
        }
        mesh.vertices = vertices;
        mesh.RecalculateNormals();
    }

    public virtual void Main()
    {
    }
}
