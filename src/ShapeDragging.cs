/*
 * Defines the shape values and makes a piece draggable. Pressing a piece stores its offset from
 * the pointer and publishes it in the static DraggedShape. Update then moves it with the pointer.
 * On release, it returns to its starting position one frame later. That delay lets DropCube still
 * read DraggedShape on the mouse-up frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum ShapesEnum
{
    /// <summary>
    /// SHAPE_NONE is 0, so new arrays start empty and castle strings use 0 for empty cells.
    /// </summary>
    SHAPE_NONE,
    SHAPE_0,
    SHAPE_1,
    SHAPE_2,
    SHAPE_3,
    SHAPE_4,
    SHAPE_5
}

public class ShapeDragging : MonoBehaviour
{

    public ShapesEnum Shape;
    bool isDragged;
    public static ShapeDragging DraggedShape = null;
    Vector3 dragDelta;
    Vector3 startPosition;


    // Use this for initialization
    void Start()
    {
        isDragged = false;
        startPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.GameOver) return;

        if (isDragged)
        {
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + dragDelta;
        }
    }

    void OnMouseDown()
    {
        if (GameManager.GameOver) return;
        isDragged = true;
        // Storing the offset keeps the piece from jumping so its centre sits under the pointer.
        dragDelta = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        DraggedShape = this;
    }

    void OnMouseUp()
    {
        StartCoroutine(JumpBack());
    }

    IEnumerator JumpBack()
    {
        // Waiting one frame keeps DraggedShape set while DropCube handles the release.
        yield return null;
        isDragged = false;
        transform.position = startPosition;
        DraggedShape = null;
    }
}
