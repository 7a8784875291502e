using UnityEngine;

/// <summary>
/// Enlarges its object a little every frame while it is attached: by a tenth of its first scale per
/// second, so 1.5 s make it 1.15 times as large.
/// </summary>
public class Grow : MonoBehaviour
{
    private Vector3 step;

    void Start()
    {
        step = transform.localScale * 0.1f;
    }

    void Update()
    {
        transform.localScale = transform.localScale + step * Time.deltaTime;
    }
}
