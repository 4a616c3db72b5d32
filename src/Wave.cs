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
        this.scale = (float)10;
        this.speed = (float)1;
        this.noiseStrength = (float)4;
        this.noiseWalk = (float)0.001;
    }

    public virtual void Update()
    {
        Mesh mesh = ((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh;
        if (this.baseHeight == null)
        {
            // The first vertex set is cached so offsets are always added to the original heights
            // and do not build up.
            this.baseHeight = mesh.vertices;
        }
        Vector3[] vertices = new Vector3[this.baseHeight.Length];
        for (int i = 0; i < vertices.Length; ++i)
        {
            Vector3 vertex = this.baseHeight[i];
            vertex.y += Mathf.Sin(Time.time * this.speed + this.baseHeight[i].x + this.baseHeight[i].y + this.baseHeight[i].z) * this.scale;
            vertex.y += Mathf.PerlinNoise(this.baseHeight[i].x + this.noiseWalk, this.baseHeight[i].y + Mathf.Sin(Time.time * (float)0.1)) * this.noiseStrength;
            vertices[i] = vertex;
        }
        mesh.vertices = vertices;
        // Normals are recalculated every frame so the moving surface shades correctly.
        mesh.RecalculateNormals();
    }

    public virtual void Main()
    {
    }
}
