/*
 * One board cell. When a dragged piece is released over it, the cell takes that piece's sprite and
 * shape. Two taps on the cell within half a second clear it.
 */
using UnityEngine;

public class DropCube : MonoBehaviour
{
    public ShapesEnum currentShape;

    public Sprite NoneSprite;

    private float lastTapTime = 0;

    // Use this for initialization
    void Start()
    {
        currentShape = ShapesEnum.SHAPE_NONE;
    }

    // Update is called once per frame
    void Update()
    {
        // ShapeDragging keeps DraggedShape set until the frame after release, so it is still set
        // on this mouse-up frame.
        if (Input.GetMouseButtonUp(0) && ShapeDragging.DraggedShape != null)
        {
            if (GetComponent<Collider2D>().OverlapPoint(ShapeDragging.DraggedShape.transform.position))
            {
                GetComponent<SpriteRenderer>().sprite = ShapeDragging.DraggedShape.GetComponent<SpriteRenderer>().sprite;
                currentShape = ShapeDragging.DraggedShape.Shape;
            }
        }

        if (Input.GetMouseButtonDown(0) && GetComponent<Collider2D>().OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition)))
        {
            // The first press only records its time. A second press less than 0.5 s later clears
            // the cell.
            if (Time.time - lastTapTime < 0.5f) Clean(); else lastTapTime = Time.time;
        }
    }

    public void Clean()
    {
        GetComponent<SpriteRenderer>().sprite = NoneSprite;
        currentShape = ShapesEnum.SHAPE_NONE;
    }
}
