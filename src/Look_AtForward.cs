/*
 * Each frame, both components move the object along its own local axis, then turn it to face
 * mainTarget.
 */
using UnityEngine;

public class Look_AtForward : MonoBehaviour
{
    public Transform mainTarget;
    public float speed = 5;
    void Update()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
        transform.LookAt(mainTarget);
    }
}
public class Look_AtLeft : MonoBehaviour
{
    public Transform mainTarget;
    public float speed = 5;
    void Update()
    {
        // Moving sideways while always facing the target makes the object roughly circle around
        // it.
        transform.Translate(Vector3.left * speed * Time.deltaTime);
        transform.LookAt(mainTarget);
    }
}
