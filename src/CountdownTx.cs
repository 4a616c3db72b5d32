/*
 * Run as a coroutine, countdown writes values from start down to 0 into the Text component, one
 * per second, each in parentheses.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CountdownTx : MonoBehaviour 
{   
    private UnityEngine.UI.Text tx;
    public int start;
	public virtual void Awake () 
    {
        findComponents();
    }
    public virtual void findComponents () 
    {
        tx = GetComponent<UnityEngine.UI.Text>();
    }
	public virtual void Start () {}
	public virtual void Update () {}
    public virtual IEnumerator countdown()
    {
        int i = start;
        
        // With start = 3 it shows (3), (2), (1), (0); a negative start writes nothing.
        while(i >= 0){

            tx.text = "("+i+")";
            
            yield return new WaitForSeconds(1); 
           
            i--;
            
        }
        
    }
}
