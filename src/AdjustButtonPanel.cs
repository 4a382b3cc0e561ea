/*
 * Sizes the grid layout on this object as fractions of the screen when it wakes, so cells and row
 * gaps scale with resolution.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdjustButtonPanel : MonoBehaviour
{
    public Vector2 cellSize = new Vector2(0.26f, 0.19f);
    public float verticalSpacing = 0.002f;

    private GridLayoutGroup layoutGroup;

    void Awake()
    {
        layoutGroup = gameObject.GetComponent<GridLayoutGroup>();
        // For a 1920x1080 screen, cells become 499.2 by 205.2 pixels.
        Vector2 new_cell_size = new Vector2(Screen.width * cellSize.x, Screen.height * cellSize.y);
        layoutGroup.cellSize = new_cell_size;

        float new_vertical_spacing = Screen.height * verticalSpacing;
        layoutGroup.spacing = new Vector2(0.0f, new_vertical_spacing);
    }
}
