using UnityEngine;

public class Draggable : MonoBehaviour
{
    public bool pressing;

    // Local area (inside the picker) the thumb may move in
    public Vector2 minPosition = new Vector2(-100f, -100f);
    public Vector2 maxPosition = new Vector2(100f, 100f);

    void Update()
    {
        if (pressing)
        {
            transform.position = UICamera.lastWorldPosition;
            Vector3 pos = transform.localPosition;
            transform.localPosition = new Vector3(Mathf.Clamp(pos.x, minPosition.x, maxPosition.x), Mathf.Clamp(pos.y, minPosition.y, maxPosition.y), 0f);
        }
    }
}
