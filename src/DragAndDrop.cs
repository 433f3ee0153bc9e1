using UnityEngine;

/// <summary>
/// An answer picture: it follows the pointer while held, and letting it go sets down for the
/// PictureTrigger of the cell it lands on.
/// </summary>
public class DragAndDrop : MonoBehaviour
{
    public static bool down;
    // Index of the picture in TimePicturesLevel.masForAnswer.
    public int name;

    void OnMouseDown()
    {
        down = false;
    }

    void OnMouseDrag()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(point.x, point.y, transform.position.z);
    }

    void OnMouseUp()
    {
        down = true;
    }

    public void ThisDestroy()
    {
        Destroy(gameObject);
    }
}
