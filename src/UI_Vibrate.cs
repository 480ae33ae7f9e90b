/*
 * Shakes a UI element every frame by a random offset, scaled by multiplier, around the anchored
 * position captured at Start.
 */
using UnityEngine;

public class UI_Vibrate : MonoBehaviour
{
    public float multiplier;
    private RectTransform rectTransform;
    private Vector2 init_position;


    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }
 
    void Start()
    {
        init_position = rectTransform.anchoredPosition;
    }

    void Update()
    {
        // Converting to Vector2 drops z, leaving an offset inside the unit disk.
        Vector2 random_vec2 = Random.insideUnitSphere;

        rectTransform.anchoredPosition = random_vec2 * multiplier + init_position;
    }

}
