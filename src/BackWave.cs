/*
 * Each frame, moves this object forward at speed units per second, then clamps its world z to at
 * most 250 beyond followCam's z.
 */
using UnityEngine;

[System.Serializable]
public class BackWave : MonoBehaviour 
{
    public float speed;
    public GameObject followCam;
    public bool waveIsActive = true;

	public virtual void Start () {}

	public virtual void Update () 
    {
  
        transform.Translate( Vector3.forward * speed * Time.deltaTime );
        Vector3 pos = transform.position;
        pos.z = Mathf.Min(transform.position.z, followCam.transform.position.z+250);
        transform.position = pos;

	}
}
