/*
 * When an object carrying DragAndDrop is released over this trigger, the picture at this slot is
 * replaced through ReloadPicture and the dragged copy is destroyed.
 */
using UnityEngine;

public class PictureTrigger : MonoBehaviour
{
    public int name;
    TimePicturesLevel timePic;
    void Start()
    {
        timePic = new TimePicturesLevel();
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        var otherDrag = other.GetComponent<DragAndDrop>();
        if (otherDrag != null && DragAndDrop.down == true)
        {
            // The slot number comes from the GameObject name, so it must parse as an integer.
            // Otherwise Convert throws.
            name = System.Convert.ToInt32(gameObject.name);
            timePic.ReloadPicture(otherDrag.name, name);
            otherDrag.ThisDestroy();
            DragAndDrop.down = false;
        }
    }

}
