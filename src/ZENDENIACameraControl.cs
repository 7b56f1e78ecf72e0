using DG.Tweening;
using UnityEngine;

/// <summary>
/// 相机控制: turns the camera round its target (auto-rotation, mouse drag), zooms it between
/// minDistance and maxDistance, keeps it inside bounds, and brings it back to its start pose.
/// </summary>
public class ZENDENIACameraControl : MonoBehaviour
{
    public bool isAutoRotate;
    Transform target;
    Bounds bounds;
    float minDistance;
    float zoomSpeed;
    float maxDistance;
    float rotateSpeed;
    Vector3 startPosition;
    Quaternion startRotation;

    public static ZENDENIACameraControl Create(Camera camera, Transform target, Bounds bounds, float minDistance, float zoomSpeed, float maxDistance, float rotateSpeed, bool isAutoRotate)
    {
        ZENDENIACameraControl control = camera.gameObject.AddComponent<ZENDENIACameraControl>();
        control.target = target;
        control.bounds = bounds;
        control.minDistance = minDistance;
        control.zoomSpeed = zoomSpeed;
        control.maxDistance = maxDistance;
        control.rotateSpeed = rotateSpeed;
        control.isAutoRotate = isAutoRotate;
        control.startPosition = camera.transform.localPosition;
        control.startRotation = camera.transform.localRotation;
        return control;
    }

    void Update()
    {
        // Auto-rotation turns 3 degrees a second per unit of rotateSpeed; a drag 5 degrees per unit of Mouse X.
        float angle = isAutoRotate ? 3 * rotateSpeed * Time.deltaTime : 0;
        if (Input.GetMouseButton(0))
        {
            angle += 5 * rotateSpeed * Input.GetAxis("Mouse X");
        }
        float scroll = Input.GetAxis("Mouse ScrollWheel");
        if (angle == 0 && scroll == 0)
        {
            return;
        }
        transform.RotateAround(target.position, Vector3.up, angle);
        if (scroll != 0)
        {
            Vector3 offset = transform.position - target.position;
            float distance = Mathf.Clamp(offset.magnitude - 10 * zoomSpeed * scroll, minDistance, maxDistance);
            transform.position = target.position + offset.normalized * distance;
        }
        transform.position = bounds.ClosestPoint(transform.position);
    }

    /// <summary>
    /// 复位: back to the start pose, over 1 s when tween is true.
    /// </summary>
    public void revert(bool tween)
    {
        if (tween)
        {
            transform.DOLocalMove(startPosition, 1);
            transform.DOLocalRotate(startRotation.eulerAngles, 1);
        }
        else
        {
            transform.localPosition = startPosition;
            transform.localRotation = startRotation;
        }
    }
}
