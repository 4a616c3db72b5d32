/*
 * Drives the board-picking carousel. Awake finds UiManager and PlayerData. Start darkens each slot
 * whose index is not in PlayerData.availableBoards, then scrolls to the saved boardId. Choosing
 * stores the shown slot through selectCurrentBoard and closes the carousel via UiManager, while
 * going back closes it without saving.
 */
using UnityEngine;
using Sidema.CarouselPro;

[System.Serializable]
public class BoardCarouselManager : MonoBehaviour 
{
    public UnityEngine.UI.Text nameTx;
    public Carousel carousel;
    public GameObject chooseBtn;

    private UiManager uiManager;
    private PlayerData playerData;
    
	public virtual void Awake () 
    {
        findComponents();
    }

    public virtual void findComponents () 
    {
        uiManager = GameObject.Find("UiManager").GetComponent<UiManager>();

        playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
    }
	public virtual void Start () 
    {
        setComponents();
    }
    public virtual void setComponents () 
    {
        setBoards();

        setToSelectedBoard();

    }
    public virtual void setToSelectedBoard () 
    {
        carousel.SetSelection(playerData.boardId,null);
    }
    public virtual void setBoards () {
        
        // The slot index doubles as the board id. For example, with availableBoards = [0, 2] in a
        // four-slot carousel, slots 1 and 3 get a black color on the mesh at child 0 of child 0.
        for( int i = 0; i < carousel.m_Slots.Length; i++ ){
        
            var slotObject = carousel.m_Slots[ i ].slotObject;
    
            
            var found = playerData.availableBoards.IndexOf(i);
            
            MeshRenderer meshRenderer;
            
            if(found == -1){
            
                meshRenderer = slotObject.transform.GetChild(0).GetChild(0).gameObject.GetComponent<MeshRenderer>();
                
                // Reading renderer.material gives that renderer its own material instance, so
                // other objects sharing the asset keep their color.
                meshRenderer.material.color = Color.black;
            
            }else{
            
                meshRenderer = slotObject.transform.GetChild(0).GetChild(0).gameObject.GetComponent<MeshRenderer>();
            
            }
        
        }
    
    }
    public virtual void onTapSelectBoard () 
    {
        selectCurrentBoard();
        
        uiManager.removeBoardCarousel();
    }    
    public virtual void onTapBack () 
    {
        uiManager.removeBoardCarousel();
    }
    public virtual void selectCurrentBoard () {
        
        // Saves the slot that is showing, unless it is a locked board missing from availableBoards.
        var id = carousel.selectedSlotIndex;
        
        if (playerData.availableBoards.IndexOf(id) == -1) return;
        
        playerData.boardId = id;
        
        playerData.saveAll();
        
    }
    public virtual void remove () 
    {
        // Destroys whatever object is found by that name, which need not be the object holding
        // this component.
        Destroy(GameObject.Find("BoardCarousel"));
    }
}
