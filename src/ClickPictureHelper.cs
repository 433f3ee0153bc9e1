/*
 * Makes an answer picture clickable: a click shrinks it for 0.6 seconds and passes its object
 * name, parsed as an integer, as the picked picture number, so each answer object must be named
 * with integer text.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider2D))]
public class ClickPictureHelper : MonoBehaviour
{
    BigPicturesLevel bigPicture;
    Vector2 scalePic;
	void Start ()
    {
        scalePic = gameObject.transform.localScale;
        bigPicture = new BigPicturesLevel();
	}
	
    void OnMouseDown()
    {
        StartCoroutine(InVisiblePicture());
        bigPicture.ClickAnswerPictures(System.Convert.ToInt32(gameObject.name));
    }

    IEnumerator InVisiblePicture()
    {
        gameObject.transform.localScale = new Vector2(0.1f, 0.1f);
        yield return new WaitForSeconds(0.6f);
        gameObject.transform.localScale = scalePic;
    }
}
