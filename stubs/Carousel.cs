// Stand-in for the Carousel Pro asset: a row of slots with one selected; the host scrolls it with
// Swipe, as a player's swipe would.
using System;
using UnityEngine;

namespace Sidema.CarouselPro
{
    [Serializable]
    public class CarouselSlot
    {
        public GameObject slotObject;
    }

    public class Carousel : MonoBehaviour
    {
        public CarouselSlot[] m_Slots = new CarouselSlot[0];
        public int selectedSlotIndex;

        public void SetSelection(int index, Action onDone)
        {
            selectedSlotIndex = Math.Clamp(index, 0, m_Slots.Length - 1);
            onDone?.Invoke();
        }

        public void Swipe(int slots) => SetSelection(selectedSlotIndex + slots, null);
    }
}
