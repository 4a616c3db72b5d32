/*
 * Controls a companion object that follows the Player. Awake looks up the Player and SoundManager
 * objects. activate places it 100 units behind the player on z, then tweens it to the player over
 * 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Buddy : MonoBehaviour 
{
    public Player player;
    public float dist;

    private float c;
    
    public bool active = false;
    public bool alive = true;
    
    private SoundManager soundManager;
    
    public Buddy() {
        
        dist = 20;
        
        alive = true;
        
    }
	
	public virtual void Awake () 
    {
        findComponents();
	}
    public virtual void findComponents () 
    {
        player = GameObject.Find("Player").GetComponent<Player>();

        soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }
	public virtual void Start () {}
	public virtual void Update () {}
    public virtual void activate () {
        Vector3 pos = transform.position;
        pos.z = player.transform.position.z - 100;
        transform.position = pos;
        // The target is the player's position at the moment of the call, so later player movement
        // is not followed.
        iTween.MoveTo(gameObject, iTween.Hash("position", player.transform.position , "time", 1.5f));
    }
    public virtual void hit () {}

    /// <summary>
    /// Run as a coroutine, it tweens the object 200 units forward and widens its trail to 50. After
    /// 1.5 seconds it deactivates the object.
    /// </summary>
    public virtual IEnumerator blast()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", transform.position + new Vector3(0,0,200), "time", 1.5f));
        TrailRenderer rend = GetComponent<TrailRenderer>();
        rend.startWidth = 50;
        rend.endWidth = 50;
        rend.time = 1;
        yield return new WaitForSeconds(1.5f);
        gameObject.SetActive(false);
    }
}
