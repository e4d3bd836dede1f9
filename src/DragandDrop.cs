/*
 * Drags this object with the mouse: pressing greys the sprite, plays Zvuk2 and starts following
 * the cursor, while releasing restores white and plays Zvuk.
 */
using UnityEngine;

public class DragandDrop : MonoBehaviour
{
	private bool dragging = false;		
    private Vector3 offset;
    public SpriteRenderer barva;
    public AudioSource Zvuk;
    public AudioSource Zvuk2;


    void Update()
	{
        if (dragging)
		{
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
        }
    }

    void OnMouseDown()
	{
        barva.color = new Color32(190, 190, 190, 255);
        // Storing this offset keeps the grabbed point under the cursor, so the object's pivot does
        // not snap to the pointer.
        offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        dragging = true;
        Zvuk2.Play();
	}    

    void OnMouseUp()
	{
        barva.color = new Color32(255, 255, 255, 255);
        dragging = false;
        Zvuk.Play();
    }
}
