/*
 * Spawns the selected board model under this object and passes trigger hits to the Player. Awake
 * finds PlayerData, and Start calls refresh, which destroys any previous model and instantiates
 * the prefab named for PlayerData.boardId. Hits count only while the player is alive and inGame is
 * set. A collider on layer 10 starts Player.hitWave as a coroutine. A collider on layer 11 calls
 * Player.pickUp and then collect on its PickUp component.
 */
using UnityEngine;

[System.Serializable]
public class Board : MonoBehaviour 
{   
    public Player player;
    public bool inGame = true;
    public int boardId;
    private GameObject boardModel;
    private PlayerData playerData;
	public virtual void Awake () 
    {
        findComponents();
	}
    public virtual void findComponents () {
        playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
    }
	public virtual void Start () 
    {
        refresh();
    }
	public virtual void Update () {}
    public virtual void OnTriggerEnter (Collider collision) {
            
        if(player.alive && inGame){
            
            // if hit wave 
                    
            if(collision.gameObject.layer == 10){

                StartCoroutine(player.hitWave());
                        
            // if hit pickup
                    
            }else if(collision.gameObject.layer == 11){
                
                player.pickUp();
                            
                // A layer-11 collider needs a PickUp component; without one, GetComponent returns
                // null and the collect call throws.
                PickUp script = collision.gameObject.GetComponent<PickUp>();
                script.collect();
                        
            }
                
        }
           
    }
    public virtual void addBoard () {
        
        boardId = playerData.boardId;
        
        var boardName = playerData.getBoardName(boardId);
        
        GameObject boardPref = (GameObject)Resources.Load("boards/"+boardName);
        
        boardModel = Instantiate(boardPref);

        boardModel.transform.parent = transform;

        boardModel.transform.localPosition = new Vector3(0, 0, 0);
        
        boardModel.transform.localScale = new Vector3(1, 1, 1);
        
        boardModel.name = "BoardModel";

        // Out of game, the root and its direct children move to the Snapshot layer, while
        // grandchildren keep theirs.
        if(!inGame){
        
            boardModel.layer = LayerMask.NameToLayer("Snapshot");
    
            foreach ( Transform child in boardModel.transform ) {
            
                 child.gameObject.layer = LayerMask.NameToLayer("Snapshot");
                 
            }
        
        }
        
    }
    public virtual void refresh () 
    {
        if(boardModel)Destroy(boardModel);
        
        addBoard();
    }
}
