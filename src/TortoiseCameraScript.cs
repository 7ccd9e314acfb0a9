/*
 * Turns the object carrying this script by two mouse-driven angles while the right button is held,
 * and eases it toward the target's position each physics step. The scroll wheel sets a distance
 * that places the tortoiseCamera object up and back in local space. Rotation is rebuilt in Update,
 * and position in FixedUpdate.
 */
using UnityEngine;

public class TortoiseCameraScript : MonoBehaviour {
    public GameObject target;

    public GameObject tortoiseCamera;

    private float cameraAngleY;

    public float turnSpeed = 0.2f;

    private float cameraAngleX = 180f;

    public float cameraDistance = 3.0f;

    public void Start() {

        Quaternion quaternion = Quaternion.identity;
        Vector3 euler = Vector3.zero;
        euler.y = (360.0f - cameraAngleY);
        euler.z = 0f;
        // With the starting angles 0 and 180 the euler is (360, 360, 0), which is no rotation at
        // all.
        euler.x = (180.0f + cameraAngleX);
        quaternion.eulerAngles = euler;

        transform.localRotation = quaternion;
    }


    private void Update() {

        if (Input.GetKey(KeyCode.Mouse1) == true) {

            cameraAngleY += Input.GetAxis("Mouse X") * turnSpeed;
            // Keeping this angle in 90..270 keeps euler.x in 270..450, which is pitch within plus
            // or minus 90 degrees.
            cameraAngleX = Mathf.Clamp(cameraAngleX + Input.GetAxis("Mouse Y") * turnSpeed, 90f, 270f);
        }

        CameraRotationX();
        CameraRotationY();

        if (Input.GetAxis("Mouse ScrollWheel") > 0.001f) {

            cameraDistance += Time.deltaTime;
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < -0.001f) {

            cameraDistance = Mathf.Max(cameraDistance - Time.deltaTime, 1f);
        }

        // The camera sits at height d and 2d behind, so a distance of 3 gives (0, 3, -6).
        tortoiseCamera.transform.localPosition = new Vector3(0.0f, cameraDistance, -2.0f * cameraDistance);
    }


    public void TargetSet(GameObject aTarget)  {
        target = aTarget;
    }

    public void CameraRotationX() {

        Quaternion quaternion = Quaternion.identity;
        Vector3 euler = Vector3.zero;
        euler.y = (360.0f - cameraAngleY);
        euler.z = (0f);
        euler.x = (180.0f + cameraAngleX);
        quaternion.eulerAngles = euler;

        transform.localRotation = quaternion;
    }

    public void CameraRotationY() {

        Quaternion quaternion = Quaternion.identity;
        Vector3 euler = Vector3.zero;
        euler.y = (360.0f - cameraAngleY);
        euler.z = (0f);
        euler.x = (180.0f + cameraAngleX);
        quaternion.eulerAngles = euler;

        transform.localRotation = quaternion;
    }


    private void FixedUpdate() {

        // Inside FixedUpdate, deltaTime is the fixed step, so a 0.02 step closes 20% of the
        // remaining gap each step.
        transform.position = (Vector3.Lerp(transform.position, target.transform.position, Time.deltaTime * 10f));
    }
}
