/*
 * Draws a red sphere at this object and red lines to its direct children as scene gizmos, even
 * outside play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class VisualizeJoint : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 0.01f);

        foreach (Transform child in transform)
        {
            Gizmos.DrawLine(transform.position, child.position);
        }
    }
}
