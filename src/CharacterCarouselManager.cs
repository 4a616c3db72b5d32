/*
 * Drives the character-picking carousel. Awake finds UiManager and PlayerData. Start blackens each
 * slot whose index is missing from PlayerData.availableAvatars, then scrolls to the saved
 * avatarId. It then turns that slot's model to face 180 degrees. Choosing saves the shown slot if
 * it is unlocked and closes the carousel via UiManager, while going back closes it without saving.
 */
using UnityEngine;
using System.Collections;
using Sidema.CarouselPro;

[System.Serializable]
public class CharacterCarouselManager : MonoBehaviour 
{
    public UnityEngine.UI.Text nameTx;
    public Carousel carousel;
    public GameObject chooseBtn;

    private UiManager uiManager;
    private PlayerData playerData;
    private int oldIndex;
    
	public virtual void Awake () 
    {
        findComponents();
    }
    public virtual void findComponents () {
        uiManager = GameObject.Find("UiManager").GetComponent<UiManager>();
        playerData = GameObject.Find("PlayerData").GetComponent<PlayerData>();
    }
	public virtual void Start () 
    {
        setComponents();
    }
    public virtual void setComponents () 
    {
        setAvatars();

        StartCoroutine(setToSelectedAvatar());

    }
    /// <summary>
    /// selectedSlotIndex is read half a second after SetSelection, so it reflects any change made
    /// during the wait. The first child of that slot is then turned to a world y angle of 180.
    /// </summary>
    public virtual IEnumerator setToSelectedAvatar()
    {
        carousel.SetSelection(playerData.avatarId,null);
        
        yield return new WaitForSeconds(.5f);
        
        var index = carousel.selectedSlotIndex;
        var slotObject = carousel.m_Slots[index].slotObject;
        Vector3 angles = slotObject.transform.GetChild(0).eulerAngles;
        angles.y = 180;
        slotObject.transform.GetChild(0).eulerAngles = angles;
    }
    public virtual void setAvatars () {
        
        // The slot index is the avatar id. For example, with availableAvatars = [0, 1] and five
        // slots, slots 2, 3 and 4 get a black material color.
        for( int i = 0; i < carousel.m_Slots.Length; i++ ){
        
            var slotObject = carousel.m_Slots[ i ].slotObject;
    
            
            var found = playerData.availableAvatars.IndexOf(i);
            
            MeshRenderer meshRenderer;
            
            if(found == -1){
            
                meshRenderer = slotObject.transform.GetChild(0).GetChild(0).gameObject.GetComponent<MeshRenderer>();
                
                meshRenderer.material.color = Color.black;
            
            }else{
            
                meshRenderer = slotObject.transform.GetChild(0).GetChild(0).gameObject.GetComponent<MeshRenderer>();
            
            }
        
        }
    
    }
    public virtual void onTapSelectCharacter () {
        selectCurrentCharacter();
        uiManager.removeCharacterCarousel();
    }    
    
    public virtual void onTapSelectBack () {
        
            uiManager.removeCharacterCarousel();
    }
    public virtual void selectCurrentCharacter () {
        
        // Stores the visible slot unless it is one of the locked ones.
        var id = carousel.selectedSlotIndex;
        
        // For example, with availableAvatars = [0, 1], picking slot 3 leaves avatarId and the
        // saved data unchanged.
        if (playerData.availableAvatars.IndexOf(id) == -1) return;
        
        playerData.avatarId = id;
    
        playerData.saveAll();
        
    }
    public virtual void remove () {
        Destroy(GameObject.Find("CharacterCarousel"));
    }
}
